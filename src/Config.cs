/*
 * Holds game-wide settings and shared runtime state as static members of one class, so any code
 * can reach them without an instance. Const members are fixed at compile time. The other static
 * fields are mutable and shared by every reader and writer, so a change made in one place is seen
 * everywhere. Nothing here validates or synchronises writes.
 */
using UnityEngine;
public class Config {

	/**
	 * 背景过渡速度大小（普通模式）
	 */
	public const float commonSpeed = 7.9f;

	/**
	 * 背景过渡速度大小（出租车模式）
	 */
	public const float taxiSpeed = 15;

	/**
	 * 语言
	 */
	public static string language = "cn";

	/**
	 * 油量
	 */
	public static float oil = 0.4f;

	/**
	 * 加油站的距离（每个场景使用同一场景 ）
	 */
	public static float jiayouDistance = 1000;

	/*
	 * 是否处于加油道路
	 */
	public static bool isAddOilRoad = false;

	/*
	 * 是否为魔幻模式
	 */
	public static bool isMagic = false;

	/*
	 *和Boss模式终点冲突
	 */
	public static int isBossModeFinish = 0;

	/**
	 * 摩托车改装上限
	 */
	public static float maxSpeed = 70;
	/// <summary>
	/// These follow maxSpeed without comments of their own, and like it they are mutable statics,
	/// not const.
	/// </summary>
	public static float maxAcceleration = 5;
	public static float maxLife = 150;
	public static float maxTank = 150;
	/// <summary>
	/// Eight values read by position, so their order matters; the array is static and not readonly,
	/// so any code can replace its elements.
	/// </summary>
	public static int[] saveMe = { 1000, 2000, 5, 5, 10, 10, 20, 40 };

	/**
	 * 游戏币
	 */
	public static int goldCount = 0;
	/// <summary>
	/// These are fractions, 0.05 and 0.01, unlike the integer station amounts that follow.
	/// </summary>
	public static float addition_gold = 0.05f;
	public static float addition_bounty = 0.01f;
	public static int station_gold = 50;
	public static int station_bounty = 20;

	public static float speedUpOffset = 3.0f;

	/*
	 *某些技能的剰余冷却时间
	 */
	public static int skill3LastCD = 8;
	public static int skill4LastCD = 8;
	public static int skill5LastCD = 8;
	public static int skill6LastCD = 4;

	/*
	 *是否游戏回放状态
	 */
	public static bool playBack = false;

	/**
	 * 本地消息推送限制
     */
	public const string messageReward = "0#50#100#300#1500#2000#3000#6000#8000#12000#15000#20000#25000#30000#50000";

	/// <summary>
	/// Starts as string.Empty rather than null, so comparing or concatenating it needs no null
	/// check.
	/// </summary>
	public static string itemType = string.Empty;

	/**
	 * 充值金额
	 */
	public static float[] rechargeCoinsPercentage = { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f };

	/// <summary>
	/// A const string is copied into each place that uses it at build time.
	/// </summary>
	public const string UIITEM = "Achievement/Item";

	public static int ShowInterstitialAd = 2;

	/**
	 * 充 值 和 赠 送
	 */
	public static bool payDialogShow = false;

	/// <summary>
	/// Like itemType, these start empty, not null.
	/// </summary>
	public static string configure_LiBao_Props = string.Empty;
	public static string configure_LiBao_Status = string.Empty;
	public static string configure_LiBao_Moto = string.Empty;

	/// <summary>
	/// Both start at 1.0, the neutral value if they are used as multipliers.
	/// </summary>
	public static float goldAdditionStatus = 1.0f;
	public static float bountyAdditionStatus = 1.0f;
	public static bool isRetrograde = false;
	public static int unLuckBaoLong = 25000;

	/**
	 *  IAP 
	 */
	public static PaymentItemType paymentItemType;

	/**
	 * 界面
	 */
	public static bool showAd = false;
	public static bool settings_enter = false;
	public static bool messagePanel_enter = false;
	public static bool achievement_enter = false;
	public static bool recharge_enter = false;
	public static bool date_enter = false;
	public static bool strongthen_enter = false;
	public static int strongthenMoney = 18;
	public static bool rate_display = true;
	public static int achievementCount = 0;
	public static bool rechargeShow = false;
	public static bool ranking_enter = false;
	public static int hitCount =0;
	public static int goldExchange = 10000;
	public static int rewardExchange = 500;

	/**
	 *新手指导
	 */
	public static bool gameFirstLoad = true;
	public static bool enterFirst = true;
	public static bool showHelp = false;

	/* 
	 * 场景参数
	 */
	public static SceneMode currentMode = SceneMode.SplashMode;
	/// <summary>
	/// Reference fields without initializers stay null until some code assigns them, so readers
	/// must not dereference them earlier.
	/// </summary>
	public static MotorModel motorModel;
	public static BossModel bossModel;
	public static int magicIndex = 1;
	public static string sceneName;
	public static string gameMode;
	public static int simCard=0;
}
