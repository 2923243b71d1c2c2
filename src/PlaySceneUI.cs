/*
 * Runs the HUD of a riding scene together with its pause, rescue, purchase, gift-package and
 * game-over panels, reading shared state from Config, GameStatus and the ComponentFactory
 * managers. Start chooses NormalMode or ChallengeMode setup, loads the four item models and
 * applies upgrade levels to their cooldowns and durations. Update then ticks badge countdowns once
 * a second, drains cooldown fills every 0.1 s, mirrors the gold, bounty and diamond totals, and
 * burns fuel, tracks durability or animates the challenge faces. UIActive switches on the clicked
 * GameObject's name to use items, pause, buy, rescue or change scene, and GameoverAnim banks the
 * run's earnings and rewrites two local top-five rank strings. Flags such as saveMeShow,
 * canUseProp and Time.timeScale are set in one path and read in another, so each pause or dialog
 * path has to restore them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlaySceneUI : MonoBehaviour 
{

	/// <summary>
	/// Speed bar segments in order; Update lights segment i when i is at most the current speed
	/// divided by one twenty-fifth of the bike's limit speed, so element order must match the
	/// on-screen order.
	/// </summary>
	public GameObject[] speed_Bg;//UI速度表里的内容
	public GameObject play_panel;//游戏中状态的UI
	public GameObject gameover_panel;//游戏结束界面的UI
	public GameObject saveMe;//救我界面的UI
	public GameObject item_cd;//游戏中的道具冷却时间
	public GameObject gas_Progress;//汽油量槽
	public GameObject playitem1;//道具1
	public GameObject playitem2;//道具2
	public GameObject playitem3;//道具3
	public GameObject playitem4;//道具4
	public GameObject distance;//里程图片
	public GameObject stop;//暂停里的气球
	public GameObject stop_Bg;//暂停里的背景
	public GameObject gift;
	public GameObject stop_sound;//暂停里的开关音效
	public GameObject item1_Progress;//道具按钮里的CD时间1
	public GameObject item2_Progress;//道具按钮里的CD时间2
	public GameObject item3_Progress;//道具按钮里的CD时间3
	public GameObject item4_Progress;//道具按钮里的CD时间4
	public GameObject skill_sprite;//战骑技能
	public GameObject skill_progress;//战骑CD时间
	public GameObject challenge_gameOver;//bossMode结束界面
	public GameObject item1_Disable_Bg;//道具1不能使用遮罩
	public GameObject item2_Disable_Bg;//道具2不能使用遮罩
	public GameObject item3_Disable_Bg;//道具3不能使用遮罩
	public GameObject item4_Disable_Bg;//道具4不能使用遮罩
	public GameObject magic_Progress;//limitMode中黄色进度条
	public GameObject tank_Progress;//耐久进度槽
	public GameObject gas_Lock_Bg;//油量不能下降遮罩
	public GameObject play_gas_distance;//距离油站
	public GameObject help;//新手引导
	public GameObject goldPackage;//钻石礼包
	public GameObject challengeHelp;//挑战关卡引导
	
	public UILabel M_Num_Label;//游戏结束界面的距离显示
	public UILabel Bounty_Label;//里程奖励
	public UILabel Gold_Label;//游戏中的金币显示
	public UILabel Diamond_Label;//游戏中的钻石显示
	public UILabel Gas_Label;//游戏中的油量数字显示
	public UILabel AT_Label;//游戏中的档位显示
	public UILabel KM_Label;//游戏中的速度显示
	
	public GameObject challenge_scene;//挑战中的常驻UI
	public GameObject dialog_scene;//进入商店弹出的购买UI对话框
	public GameObject dialog;//网络受限提示
	public GameObject challenge_Boss;//Boss的脸和名字
	public GameObject challenge_Player;//Player的脸和名字
	public GameObject challenge_Title;//挑战界面的进度条
	public GameObject distance_Label;//领先距离
	public GameObject magic_Bg;//切换magicMode闪烁效果
	
	/// <summary>
	/// Scaled time of the last one-second tick in Update. Because Time.time stops advancing while
	/// Time.timeScale is 0, badge countdowns freeze while a panel pauses the game.
	/// </summary>
	private float timeMission = 0f;//计算经过时间
	/// <summary>
	/// Scaled time of the last 0.1 s step, which drains cooldown fills and animates the refuel bar.
	/// </summary>
	private float cd_time = 0f;//记录计算冷却时间
	private bool gameover = false;//游戏结束标记
	/// <summary>
	/// Scaled time of the last 0.2 s fuel drain step in NormalMode fuel play.
	/// </summary>
	private float playTime = 0;//游戏计时
	/// <summary>
	/// True while the rescue panel or the daily gift package is up; the Stop_Button case does
	/// nothing while it is true, so the pause panel cannot be stacked on top of them.
	/// </summary>
	private bool saveMeShow = false;//询问界面标志
	/// <summary>
	/// Shared length in seconds for panel tweens and for the coroutines that wait for those tweens
	/// before hiding or restoring an object.
	/// </summary>
	private float time = 0.5f;//动画时间
	/// <summary>
	/// Current fuel in the same units as GetMotoLife. Start fills it to the bike's life, Update
	/// subtracts 0.2 every 0.2 s, and addOil adds a share capped at the life. With a life of 500
	/// and no refuels or magic the tank lasts about 500 scaled seconds.
	/// </summary>
	private float second = 500f;//火箭油量
	private int oil_bg = 16;//油量图片位置
	
	/// <summary>
	/// Item models used only in NormalMode; Start mutates these instances with upgrade levels, and
	/// Update divides by their item_cd and copies their item_duration into the badge countdowns.
	/// </summary>
	private ItemModel item1;//道具1数据
	private ItemModel item2;//道具2数据
	private ItemModel item3;//道具3数据
	private ItemModel item4;//道具4数据
	
	/// <summary>
	/// Seconds left on each active badge, decremented by the one-second tick and hidden at 0. The
	/// Aim item has no countdown, so there is no third field.
	/// </summary>
	private int item1_Duration;//道具1里显示的冷却时间
	private int item2_Duration;//道具2里显示的冷却时间
	private int item4_Duration;//道具4里显示的冷却时间
	private int skill_Duration;//战骑技能冷却时间
	/// <summary>
	/// Copied from the moto control's isUsedBoss3Skill to isUsedBoss6Skill when a skill starts;
	/// when it is false the one-second tick hides the skill badge and clears skill_Duration.
	/// </summary>
	private bool skill_use;//战骑技能状态
	/// <summary>
	/// Cleared while the purchase dialog is open; item and skill buttons check it, and
	/// UIStatusChange is the only place that changes it.
	/// </summary>
	private bool canUseProp = true;//是否可用
	private int countDownNum = 3;//人在马在倒数数字
	/// <summary>
	/// Set by addOil; Update then raises the gas fill by 0.1 each 0.1 s step until it reaches
	/// second divided by the bike's life, and clears it.
	/// </summary>
	private bool addOilBool = false;//是否自动加油动画
	private int addOilBg = 0;//自动加油动画
	/// <summary>
	/// One-shot latch so magic() runs on the first frame of a magic period only; Update sets it
	/// back to true on any frame where Config.isMagic is false.
	/// </summary>
	private bool intMagic = true;//magicMode初始化

	/// <summary>
	/// Name of the ItemType whose button was pressed with no stock; it chooses both the purchase
	/// dialog's contents and the payment item for Dialog_Buy_Button.
	/// </summary>
	private string buyProps;//购买类型
	
	private bool inputSelected = false;//弹出界面时是否可编辑状态
	
	/// <summary>
	/// Boss face sprite names picked in Start from BossManager.motorFlag; they stay empty if the
	/// flag is outside 1 to 5.
	/// </summary>
	private string bossSmileFace = string.Empty;
	private string bossSurpriseFace = string.Empty;
	private string bossHanFace = string.Empty;
	/// <summary>
	/// Scaled time of the last step of the face background sprite cycle in ChallengeMode.
	/// </summary>
	private float faceAnim = 0f;

	/// <summary>
	/// Upgrade definitions; each entry's node says which item, skill or gold bonus it scales by the
	/// player's stored level for that node.
	/// </summary>
	private List<StrongthenModel> strongthenModelList;

	void Awake()
	{
		// Hidden before the first frame so that Update's checks on saveMe.activeSelf start from
		// the closed state.
		saveMe.SetActive(false);
		saveMeShow = false;
	}

	// Use this for initialization
	void Start () 
	{
		// The bike model is loaded first because the skill icon, fuel capacity, skill cooldown and
		// durability reads below all go through Config.motorModel.
		Config.motorModel = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
		ComponentFactory.gamePlayModel.init();
		// The labels are seeded with the stored totals; Update later parses these texts as
		// integers and compares them with total plus run amount, so they must hold plain numbers.
		Bounty_Label.text = GameStatus.GetTotalReward().ToString();//显示总奖励
		Gold_Label.text = GameStatus.GetTotalGold().ToString();//显示总金币
		Diamond_Label.text = GameStatus.GetTotalJewel().ToString();//显示总钻石
		// The skill button is shown only when the current bike has a skill, with that skill's icon
		// as its sprite.
		if(Config.motorModel.IsSkill())
		{
			skill_sprite.SetActive(true);
			skill_sprite.GetComponent<UISprite>().spriteName = Config.motorModel.GetSkillIcon();//获取战骑技能图标
		}
		else
		{
			skill_sprite.SetActive(false);
		}
		#region normalMode
		//点击开始进入游戏
		if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))//NormalMode
		{
			// Both multipliers restart at 1 in NormalMode and then collect the retrograde bonus, a
			// purchased gift bonus and the Gold upgrade. For example, retrograde plus a
			// GoldAddition gift plus Gold level 2 gives 1 + 0.3 + 0.2 + 0.1 = 1.6 for gold.
			Config.goldAdditionStatus = 1f;
			Config.bountyAdditionStatus = 1f;
			// Not retrograde means fuel play: the durability gauge is hidden, the tick timers
			// start from now and the tank starts full.
			if(!Config.isRetrograde)
			{
				challenge_scene.SetActive(false);
				play_panel.transform.FindChild("Play_Tank").gameObject.SetActive(false);
				// Seeding these with Time.time measures the first fuel drain and first badge tick
				// from scene start; in other modes timeMission stays 0, so the first tick fires at
				// once.
				playTime = Time.time;
				timeMission = Time.time;
				second = (int)Config.motorModel.GetMotoLife();//初始化FastModel模式里的油量
				play_gas_distance.SetActive(true);
				if(Config.language.Equals("en"))
				{
					// English text is longer, so the distance label is moved to x 265 before the
					// localized text is set.
					play_gas_distance.transform.FindChild("Label").localPosition = new Vector3(265,0,0);
				}
				play_gas_distance.GetComponent<UILabel>().text = StringConfig.GamePlay_GasStation_Label;//距离油站
			}
			else
			{
				// Retrograde runs use durability instead of fuel: the gas gauge and its lock
				// overlay are hidden and both multipliers gain 0.3.
				challenge_scene.SetActive(false);
				play_panel.transform.FindChild("Play_gas").gameObject.SetActive(false);//隐藏油量测量表
				gas_Lock_Bg.SetActive(false);//隐藏油量加减显示
				Config.goldAdditionStatus += 0.3f;
				Config.bountyAdditionStatus += 0.3f;
			}
			// Items are loaded in both NormalMode branches; ChallengeMode leaves them null, which
			// is why the upgrade loop checks each one before use.
			item1 = DataManger.GetInstance().GetItemData(ItemType.Phantom);//游戏道具1数据
			item2 = DataManger.GetInstance().GetItemData(ItemType.Magnetic);//游戏道具2数据
			item3 = DataManger.GetInstance().GetItemData(ItemType.Aim);//游戏道具3数据
			item4 = DataManger.GetInstance().GetItemData(ItemType.N2o);//游戏道具4数据
			playitem1.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.Phantom).ToString();//获取道具1数量
			playitem2.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.Magnetic).ToString();//获取道具2数量
			playitem3.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.Aim).ToString();//获取道具3数量
			playitem4.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.N2o).ToString();//获取道具4数量
			item1_Disable_Bg.SetActive(false);
			item2_Disable_Bg.SetActive(false);
			item3_Disable_Bg.SetActive(false);
			item4_Disable_Bg.SetActive(false);
			second = (int)Config.motorModel.GetMotoLife();//初始化FastModel模式里的油量
			play_gas_distance.SetActive(true);
			if(Config.language.Equals("en"))
			{
				play_gas_distance.transform.FindChild("Label").localPosition = new Vector3(265,0,0);
			}
			play_gas_distance.GetComponent<UILabel>().text = StringConfig.GamePlay_GasStation_Label;//距离油站
			//如果是礼包摩托先回退到原摩托
			if(!GameStatus.GetLiBaoMoto().Equals(string.Empty))
			{
				// Config.motorModel was already loaded for the gift bike at the top of Start, so
				// this run still rides it; only the stored current bike reverts to the one chosen
				// before the gift, and the gift flag is cleared.
				GameStatus.SetCurrentMoto(int.Parse(GameStatus.GetBeforeMoto()));
				GameStatus.SetLiBaoMoto(string.Empty);
			}
			//购买礼包后对应修改状态
			if(!GameStatus.GetLiBaoStatus().Equals(string.Empty))
			{
				// A purchased gift bonus is applied to this run and then cleared from storage, so
				// it lasts one run.
				if(GameStatus.GetLiBaoStatus().Equals(ItemGift.DistanceAddition.ToString()))
				{
					Config.bountyAdditionStatus += 0.2f;
				}
				if(GameStatus.GetLiBaoStatus().Equals(ItemGift.GoldAddition.ToString()))
				{
					Config.goldAdditionStatus += 0.2f;
				}
				GameStatus.SetLiBaoStatus(string.Empty);
			}
			//礼包状态
			if(Config.goldAdditionStatus != 1f)
			{
				// Shown only when the multiplier differs from 1; 1.2 displays as ":120%". The Gold
				// upgrade bonus is added later in Start, after this text is written, so it is not
				// part of the percentage shown.
				play_panel.transform.FindChild("Play_GoldAddition").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_GoldAddition + ":" + Config.goldAdditionStatus * 100 + "%";
			}
			if(Config.bountyAdditionStatus != 1f)
			{
				play_panel.transform.FindChild("Play_BountyAddition").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_DistanceAddition + ":" + Config.bountyAdditionStatus * 100 + "%";
			}
		}
		#endregion
		#region bossMode
		// isBossModeFinish at 0 means the race is running; Update ends the challenge once it is
		// nonzero, with 1 choosing the failure panel and 2 the success panel.
		if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))//ChallengeMode
		{
			//隐藏游戏中的UI
			Config.isBossModeFinish = 0;
			challenge_scene.SetActive(true);
			gas_Lock_Bg.SetActive(false);
			// Lead label: a player ahead or level shows a white "+" gap, a player behind shows a
			// red negative gap. Player z 120 with boss z 100 gives "+20"; player 90 with boss 100
			// gives "-10".
			if(ComponentFactory.bossManager.bossMotorAI.transform.position.z <= ComponentFactory.motoManager.motoControl.GetCurPosition().z)
			{
				distance_Label.GetComponent<UILabel>().text = "+" + (int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z - ComponentFactory.bossManager.bossMotorAI.transform.position.z);
				distance_Label.GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				distance_Label.GetComponent<UILabel>().text = ((int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z - ComponentFactory.bossManager.bossMotorAI.transform.position.z)).ToString();
				distance_Label.GetComponent<UILabel>().color = Color.red;
			}
			//BOSS名字
			challenge_Title.transform.FindChild("Challenge_Title_Player").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_PlayerName;
			if(Config.language.Equals("cn"))
			{
				challenge_Title.transform.FindChild("Challenge_Title_Boss").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_cnName;
			}
			else
			{
				challenge_Title.transform.FindChild("Challenge_Title_Boss").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_name;
			}
			// The flag maps in reverse: flag 1 uses the no5 sprite set and flag 5 the no1 set.
			switch(BossManager.motorFlag)
			{
			case 1:
				bossSmileFace = "no5_smile";
				bossSurpriseFace = "no5_surprise";
				bossHanFace = "no5_han";
				break;
			case 2:
				bossSmileFace = "no4_smile";
				bossSurpriseFace = "no4_surprise";
				bossHanFace = "no4_han";
				break;
			case 3:
				bossSmileFace = "no3_smile";
				bossSurpriseFace = "no3_surprise";
				bossHanFace = "no3_han";
				break;
			case 4:
				bossSmileFace = "no2_smile";
				bossSurpriseFace = "no2_surprise";
				bossHanFace = "no2_han";
				break;
			case 5:
				bossSmileFace = "no1_smile";
				bossSurpriseFace = "no1_surprise";
				bossHanFace = "no1_han";
				break;
			}
			// The race opens with the boss face smiling and the player face surprised.
			challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = bossSmileFace;
			if(Config.language.Equals("cn"))
			{
				challenge_Boss.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_cnName;
			}
			else
			{
				challenge_Boss.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_name;
			}
			// Bike index 10 selects the player_women sprite set here and in every face choice in
			// Update.
			if(GameStatus.GetCurrentMoto() != 10)
			{
				challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = "player_surprise";
			}
			else
			{
				challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = "player_women_surprise";
			}
			challenge_Player.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_PlayerName;
			play_panel.transform.FindChild("Play_gas").gameObject.SetActive(false);//隐藏油量测量表
			magic_Progress.SetActive(false);
		}
		#endregion
		if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
		{
			//新手引导
			if(GameData.GetBool(GameDataKey.IsFirst.ToString(),true)) 
			{
				// The first NormalMode run freezes the game and shows the help with its Go button;
				// GameData reads IsFirst as true when the key is absent. While Config.showHelp is
				// true, UIActive ignores every button.
				Time.timeScale = 0;
				help.transform.FindChild("CloseBtn").gameObject.SetActive(false);
				help.transform.FindChild("GoBtn").gameObject.SetActive(true);
				help.SetActive(true);
				Config.showHelp = true;
			}
		}
		else
		{
			// IsChallenge counts challenge starts; the help is shown when the stored count is 0, 2
			// or 4, that is the first, third and fifth start.
			int isChallenge = GameData.GetInt(GameDataKey.IsChallenge.ToString());
			switch(isChallenge)
			{
			case 0://第一次点击第一个关卡
			case 2://第一次点击第一个关卡
			case 4://第一次点击第一个关卡
				Time.timeScale = 0;
				challengeHelp.SetActive(true);
				Config.showHelp = true;
				break;
			}
			// The count is raised and flushed on each start whether or not help was shown; a
			// stored 2 shows help and saves 3.
			isChallenge++;
			GameData.SetInt(GameDataKey.IsChallenge.ToString(),isChallenge);
			GameData.Flush();
		}
		//APP技能提升的修改
		strongthenModelList = DataManger.GetInstance().GetStrongthen();
		// Item entries are skipped in ChallengeMode because the item models are null there, but
		// Skill and Gold entries apply in both modes.
		for (int i = 0; i < strongthenModelList.Count; i++) 
		{
			switch(strongthenModelList[i].node)
			{
			case Strongthen.Phantom:
				if(item1 != null)
				{
					item1.item_cd -= 
						strongthenModelList[i].subCD * GameStatus.GetStrongthenLevel(Strongthen.Phantom);
					item1.item_duration += 
						strongthenModelList[i].addTime * GameStatus.GetStrongthenLevel(Strongthen.Phantom);
				}
				break;
			case Strongthen.Magnetic:
				if(item2 != null)
				{
					item2.item_cd -= 
						strongthenModelList[i].subCD * GameStatus.GetStrongthenLevel(Strongthen.Magnetic);
					item2.item_duration += 
						strongthenModelList[i].addTime * GameStatus.GetStrongthenLevel(Strongthen.Magnetic);
				}
				break;
			// Aim only gets a shorter cooldown; it has no duration to extend.
			case Strongthen.Aim:
				if(item3 != null)
				{
					item3.item_cd -= 
						strongthenModelList[i].subCD * GameStatus.GetStrongthenLevel(Strongthen.Aim);
				}
				break;
			case Strongthen.N2o:
				if(item4 != null)
				{
					item4.item_cd -= 
						strongthenModelList[i].subCD * GameStatus.GetStrongthenLevel(Strongthen.N2o);
					item4.item_duration += 
						strongthenModelList[i].addTime * GameStatus.GetStrongthenLevel(Strongthen.N2o);
				}
				break;
			// The skill cooldown lives on the shared bike model, so Update's skill fill drain uses
			// the reduced value.
			case Strongthen.Skill:
				Config.motorModel.SetSkillCD(
					Config.motorModel.GetSkillCD() - strongthenModelList[i].subCD * GameStatus.GetStrongthenLevel(Strongthen.Skill));
				break;
			// Each Gold level adds 5 percent to the gold multiplier used by GameoverAnim and
			// UIStatusChange.
			case Strongthen.Gold:
				Config.goldAdditionStatus += 
					0.05f * GameStatus.GetStrongthenLevel(Strongthen.Gold);
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//计时器
		if(Time.time - timeMission > 1)
		{
			// The enclosing block runs once more than one scaled second has passed and resets
			// timeMission at its end. A countdown of 5 shows 4, then from 3 down fades to 0.3
			// alpha while waitItemAlpha restores it after time, which blinks each second, and
			// hides at 0.
			if(item1_Duration >0 )
			{
				item1_Duration--;
				item_cd.transform.FindChild("Item1").GetChild(0).GetComponent<UILabel>().text = item1_Duration + StringConfig.GamePlay_Item_S;
				if(item1_Duration <= 3)
				{
					TweenAlpha.Begin(item_cd.transform.FindChild("Item1").gameObject,time,0.3f);
					StartCoroutine(waitItemAlpha(item_cd.transform.FindChild("Item1").gameObject));
				}
				if(item1_Duration == 0)
				{
					item_cd.transform.FindChild("Item1").gameObject.SetActive(false);
				}
			}
			// Once the car manager no longer reports the phantom effect, the badge is cleared on
			// this tick even if seconds were left.
			if(ComponentFactory.carManager.isHidden == false)
			{
				if(item_cd.transform.FindChild("Item1").gameObject)
				{
					item1_Duration = 0;
					item_cd.transform.FindChild("Item1").gameObject.SetActive(false);
				}
			}
			if(item2_Duration > 0)
			{
				item2_Duration--;
				item_cd.transform.FindChild("Item2").GetChild(0).GetComponent<UILabel>().text = item2_Duration + StringConfig.GamePlay_Item_S;
				if(item2_Duration <= 3)
				{
					TweenAlpha.Begin(item_cd.transform.FindChild("Item2").gameObject,time,0.3f);
					StartCoroutine(waitItemAlpha(item_cd.transform.FindChild("Item2").gameObject));
				}
				if(item2_Duration == 0)
				{
					item_cd.transform.FindChild("Item2").gameObject.SetActive(false);
				}
			}
			// The magnet badge is cleared as soon as the gold manager stops reporting the
			// lodestone effect.
			if(ComponentFactory.goldManager.isLodestone == false)
			{
				if(item_cd.transform.FindChild("Item2").gameObject.activeSelf)
				{
					item_cd.transform.FindChild("Item2").gameObject.SetActive(false);
					item2_Duration = 0;
				}
			}
			if(item4_Duration > 0)
			{
				item4_Duration--;
				item_cd.transform.FindChild("Item4").GetChild(0).GetComponent<UILabel>().text = item4_Duration + StringConfig.GamePlay_Item_S;
				if(item4_Duration <= 3)
				{
					TweenAlpha.Begin(item_cd.transform.FindChild("Item4").gameObject,time,0.3f);
					StartCoroutine(waitItemAlpha(item_cd.transform.FindChild("Item4").gameObject));
				}
				if(item4_Duration == 0)
				{
					item_cd.transform.FindChild("Item4").gameObject.SetActive(false);
				}
			}
			// The N2O badge is cleared once the moto control's N2O flag drops.
			if(ComponentFactory.motoManager.motoControl.isN2O == false)
			{
				if(item_cd.transform.FindChild("Item4").gameObject.activeSelf)
				{
					item_cd.transform.FindChild("Item4").gameObject.SetActive(false);
					item4_Duration = 0;
				}
			}
			if(skill_Duration > 0)
			{
				skill_Duration--;
				item_cd.transform.FindChild("Skill").GetChild(0).GetComponent<UILabel>().text = skill_Duration + StringConfig.GamePlay_Item_S;
				// The skill badge starts blinking below 3, one second later than the item badges,
				// which blink at 3.
				if(skill_Duration < 3)
				{
					TweenAlpha.Begin(item_cd.transform.FindChild("Skill").gameObject,time,0.3f);
					StartCoroutine(waitItemAlpha(item_cd.transform.FindChild("Skill").gameObject));
				}
				if(skill_Duration == 0)
				{
					item_cd.transform.FindChild("Skill").gameObject.SetActive(false);
				}
			}
			// skill_use is a copy taken when the skill started, so this clears the skill badge on
			// the next tick when that copy was false.
			if(skill_use == false)
			{
				if(item_cd.transform.FindChild("Skill").gameObject.activeSelf)
				{
					item_cd.transform.FindChild("Skill").gameObject.SetActive(false);
					skill_Duration = 0;
				}
			}
			timeMission = Time.time;
		}
		// Every 0.1 scaled seconds a fill drops by 0.1 divided by the cooldown, so a full fill of
		// 1 empties in item_cd seconds; with item_cd 10 it loses 0.01 a step over 100 steps.
		// Buttons act again once the fill reaches 0 or below.
		if(Time.time - cd_time >= 0.1)
		{
			// Item cooldowns pause while the rescue panel is shown; the skill cooldown below keeps
			// draining.
			if(saveMe.activeSelf == false)
			{
				if(item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount > 0)
				{
					item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount -= 0.1f/item1.item_cd;
				}
				if(item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount > 0)
				{
					item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount -= 0.1f/item2.item_cd;
				}	
				if(item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount > 0)
				{
					item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount -= 0.1f/item3.item_cd;
				}	
				if(item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount > 0)
				{
					item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount -= 0.1f/item4.item_cd;
				}		
			}
			if(skill_progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount > 0)
			{
				skill_progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount -= 0.1f/Config.motorModel.GetSkillCD();
			}
			// Refuel animation: the gauge climbs 0.1 a step, about one full gauge per second,
			// until it reaches the new fuel share.
			if(addOilBool == true)
			{
				if(gas_Progress.transform.FindChild("Foreground").GetComponent<UISprite>().fillAmount < (second / Config.motorModel.GetMotoLife())) 
				{
					gas_Progress.transform.FindChild("Foreground").GetComponent<UISprite>().fillAmount += 0.1f;
				}
				else
				{
					addOilBool = false;
				}
			}
			cd_time = Time.time;
		}
		//更新动态金币
		if(int.Parse(Gold_Label.GetComponent<UILabel>().text) !=
		   (GameStatus.GetTotalGold() + ComponentFactory.gamePlayModel.gold))
		{
			// The shown gold is the stored total plus the run's uncommitted gold, written only
			// when the parsed label text differs.
			Gold_Label.GetComponent<UILabel>().text = 
				(GameStatus.GetTotalGold() + ComponentFactory.gamePlayModel.gold).ToString();
		}
		//更新动态奖励
		if(int.Parse(Bounty_Label.GetComponent<UILabel>().text) !=
		   (GameStatus.GetTotalReward() + ComponentFactory.gamePlayModel.bounty))
		{
			// A negative run bounty can pull the sum below zero; the label then shows 0. Stored 50
			// with run bounty -80 shows "0".
			if((GameStatus.GetTotalReward() + ComponentFactory.gamePlayModel.bounty)>=0)
			{
				Bounty_Label.GetComponent<UILabel>().text = 
					(GameStatus.GetTotalReward() + ComponentFactory.gamePlayModel.bounty).ToString();

			}
			else
			{
				Bounty_Label.GetComponent<UILabel>().text = 
					"0";
			}
		}
		//更新动态钻石
		if(int.Parse(Diamond_Label.GetComponent<UILabel>().text) !=
		   (GameStatus.GetTotalJewel() + ComponentFactory.gamePlayModel.jewel))
		{
			Diamond_Label.GetComponent<UILabel>().text = 
				(GameStatus.GetTotalJewel() + ComponentFactory.gamePlayModel.jewel).ToString();
		}
		//获得魔法
		if(Config.isMagic == false)
		{
			// Outside magic the bar shows gold_process as a percent, so 45 gives a value of 0.45
			// and the text "45".
			gas_Lock_Bg.SetActive(false);
			//播放金币变化
			magic_Progress.GetComponent<UIProgressBar>().value = ComponentFactory.gamePlayModel.gold_process*1.0f/100;
			magic_Progress.transform.FindChild("Num_Label").GetComponent<UILabel>().text = 
				ComponentFactory.gamePlayModel.gold_process.ToString();
		}
		//使用魔法
		if(Config.isMagic == true)
		{
			// During magic the fuel lock overlay is shown and the bar drains 0.02 per frame, so a
			// full bar empties in 50 frames; magic() runs once at the start of each period.
			gas_Lock_Bg.SetActive(true);
			if(intMagic == true)
			{
				magic();
			}
			if(magic_Progress.GetComponent<UIProgressBar>().value > 0)
			{
				magic_Progress.GetComponent<UIProgressBar>().value -= 0.02f;
				magic_Progress.transform.FindChild("Num_Label").GetComponent<UILabel>().text =
					((int)(magic_Progress.GetComponent<UIProgressBar>().value*100)).ToString();
			}
		}
		else
		{
			intMagic = true;
		}
		//游戏结束界面改变
		if(!gameover)
		{
			// M_Num_Label keeps the whole-number distance while the run is live; GameoverAnim
			// parses this text for the distance rank.
			M_Num_Label.text = ((int)ComponentFactory.motoManager.motoControl.GetCurPosition().z).ToString();
			if(Config.language.Equals("cn"))
			{
				// Chinese shows the speed times 5 labelled KM/H, others the speed times 3.12
				// rounded and labelled MPH; a speed of 20 shows 100 or 62.
				KM_Label.text = ((int)(ComponentFactory.motoManager.motoControl.currentSpeed*5)).ToString();
				KM_Label.transform.FindChild("Label").GetComponent<UILabel>().text = "KM/H";
			}
			else
			{
				KM_Label.text = Mathf.RoundToInt(ComponentFactory.motoManager.motoControl.currentSpeed*3.12f).ToString();
				KM_Label.transform.FindChild("Label").GetComponent<UILabel>().text = "MPH";
			}
			// Gear 5 is drawn in red, every other gear in white.
			AT_Label.text = MotoControl.gear.ToString();
			if(MotoControl.gear == 5)
			{
				AT_Label.color = Color.red;
			}
			else
			{
				AT_Label.color = Color.white;
			}
			for(int i = 0;i < speed_Bg.Length ; i++)
			{
				// With a limit speed of 100, each segment covers 4; at speed 42 the quotient 10.5
				// truncates to 10, so segments 0 to 10 are lit.
				if(i > (int)(ComponentFactory.motoManager.motoControl.currentSpeed/(Config.motorModel.GetLimitSpeed()/25)))
				{
					speed_Bg[i].SetActive(false);
				}
				else
				{
					speed_Bg[i].SetActive(true);
				}
			}
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))//Model
			{
				if(!Config.isRetrograde)
				{
					// The label text comes from the road manager's station distance each frame.
					play_gas_distance.transform.FindChild("Label").GetComponent<UILabel>().text 
						= ComponentFactory.roadManager.JiaYouDistance()+string.Empty;
					// When the station distance text is exactly "30" and the stored date is not
					// today, the diamond package opens once that day, the game pauses and
					// saveMeShow blocks the pause button until the package closes.
					if(play_gas_distance.transform.FindChild("Label").GetComponent<UILabel>().text.Equals("30"))
					{
						string toDate = GameStatus.GetDate();
						if(!toDate.Equals(System.DateTime.Now.ToShortDateString()))
						{
							GameStatus.SetDate(System.DateTime.Now.ToShortDateString());
							goldPackage.SetActive(true);
							TweenScale.Begin(goldPackage,time,new Vector3(1,1,1));
							Time.timeScale = 0;
							saveMeShow = true;
							goldPackage.transform.FindChild("GoldBuy").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_PackageBuy;
						}
					}

					//火箭油量
					if(Time.time - playTime >=0.2)
					{
						// Fuel drops 0.2 per step, roughly one unit per scaled second, and not at
						// all during magic.
						playTime = Time.time;
						if(second > 0)//火箭耗油速度
						{
							if(!Config.isMagic)
							{
								second = second - 0.2f;
							}
						}
						// Fuel is shown as a whole percent of the bike's life; 250 of 500 shows
						// "50", and the gauge fill is the same fraction.
						Gas_Label.text = ((int)((second*100)/Config.motorModel.GetMotoLife())).ToString();
						gas_Progress.transform.FindChild("Foreground").GetComponent<UISprite>().fillAmount = 
							second / Config.motorModel.GetMotoLife();
					}
					//加油				
					if(Config.isAddOilRoad == true)
					{
						// The gas-station flag is consumed here; addOil also clears it.
						addOil();
						Config.isAddOilRoad = false;
					}
					// Requiring the panel to be hidden makes this run once per empty tank. It
					// records the first-out-of-fuel achievement once, fills the rescue panel's
					// shop texts and prices, shows it and starts the moto's rescue state.
					if(second <= 0 && saveMe.activeSelf == false)//油量消耗完界面
					{
						if(!GameData.GetBool(AchievementType.FirstBlood.ToString(),false))
						{
							GameData.SetBool(AchievementType.FirstBlood.ToString(),true);
							Config.achievementCount++;
							GameData.Flush();
						}
						saveMe.transform.FindChild("SaveMeDescription").GetComponent<UILabel>().text = StringConfig.SaveMe_description;
						saveMe.transform.FindChild("Cannel").FindChild("Label").GetComponent<UILabel>().text = StringConfig.SaveMe_cannel;
						saveMe.transform.FindChild("Gift").FindChild("DaodanGift").FindChild("DaodanBuy").FindChild("Num").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Aim).item_price;
						saveMe.transform.FindChild("Gift").FindChild("DaodanGift").FindChild("DaodanBuy").FindChild("Label").GetComponent<UILabel>().text = 
							StringConfig.Configure_Props_Buy;
						saveMe.transform.FindChild("Gift").FindChild("DaodanGift").FindChild("Desc").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Aim).item_cnName;
						saveMe.transform.FindChild("Gift").FindChild("XitieshiGift").FindChild("XitieshiBuy").FindChild("Num").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Magnetic).item_price;
						saveMe.transform.FindChild("Gift").FindChild("XitieshiGift").FindChild("XitieshiBuy").FindChild("Label").GetComponent<UILabel>().text = 
							StringConfig.Configure_Props_Buy;
						saveMe.transform.FindChild("Gift").FindChild("XitieshiGift").FindChild("Desc").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Magnetic).item_cnName;
						saveMe.transform.FindChild("Gift").FindChild("YinshenGift").FindChild("YinshenBuy").FindChild("Num").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Phantom).item_price;
						saveMe.transform.FindChild("Gift").FindChild("YinshenGift").FindChild("YinshenBuy").FindChild("Label").GetComponent<UILabel>().text = 
							StringConfig.Configure_Props_Buy;
						saveMe.transform.FindChild("Gift").FindChild("YinshenGift").FindChild("Desc").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Phantom).item_cnName;
						saveMe.transform.FindChild("Gift").FindChild("DanqiGift").FindChild("DanqiBuy").FindChild("Num").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.N2o).item_price;
						saveMe.transform.FindChild("Gift").FindChild("DanqiGift").FindChild("DanqiBuy").FindChild("Label").GetComponent<UILabel>().text = 
							StringConfig.Configure_Props_Buy;
						saveMe.transform.FindChild("Gift").FindChild("DanqiGift").FindChild("Desc").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.N2o).item_cnName;
						saveMe.transform.FindChild("Gift").FindChild("GasGift").FindChild("GasBuy").FindChild("Num").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Gas).item_price;
						saveMe.transform.FindChild("Gift").FindChild("GasGift").FindChild("GasBuy").FindChild("Label").GetComponent<UILabel>().text = 
							StringConfig.Configure_Props_Buy;
						saveMe.transform.FindChild("Gift").FindChild("GasGift").FindChild("Desc").GetComponent<UILabel>().text = 
							DataManger.GetInstance().GetItemData(ItemType.Gas).item_cnName;
						saveMe.SetActive(true);
						saveMeShow = true;
						// Item fills are set to 1 while the panel is up, which keeps the item
						// buttons locked; their drain is paused by the panel, and SaveMe_Button or
						// addOil sets them back to 0.
						item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						// The first two rescues are priced in gold and later ones in diamonds.
						// Config.saveMe is indexed by the rescue count; past its last entry the last
						// price holds.
						if(ComponentFactory.gamePlayModel.saveMe == 0 || ComponentFactory.gamePlayModel.saveMe == 1)
						{
							saveMe.transform.FindChild("SaveMe_Gold").GetComponent<UISprite>().spriteName = "play_gold";
						}
						else
						{
							saveMe.transform.FindChild("SaveMe_Gold").GetComponent<UISprite>().spriteName = "play_diamond";
						}
						saveMe.transform.FindChild("SaveMe_Gold").FindChild("Label").GetComponent<UILabel>().text = 
							Config.saveMe[Mathf.Min(ComponentFactory.gamePlayModel.saveMe, Config.saveMe.Length - 1)].ToString();
						saveMe.transform.FindChild("SaveMe_Button").FindChild("Label").GetComponent<UILabel>().text = 
							StringConfig.SaveMe_Label + "(" + GameStatus.GetItemNum(ItemType.Gas) + ")";
						ComponentFactory.motoManager.motoControl.StartSaveMe();
					}
				}
				else
				{
					// Durability play has no fuel station, so the station distance label is
					// hidden.
					if(play_gas_distance.activeSelf)
					{
						play_gas_distance.SetActive(false);
					}
					//更改耐久进度
					if(tank_Progress.transform.GetComponent<UIProgressBar>().value !=
					   (Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable)/Config.motorModel.GetMotoTank())
					{
						// Durability fraction is (tank - durable) / tank; a tank of 200 with 50
						// durable used gives 0.75 and the label "75".
						tank_Progress.transform.GetComponent<UIProgressBar>().value = 
							(Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable)/Config.motorModel.GetMotoTank();
						play_panel.transform.FindChild("Play_Tank").FindChild("Tank_Label").GetComponent<UILabel>().text = 
							((int)(tank_Progress.transform.GetComponent<UIProgressBar>().value*100)).ToString();
					}
					// Below 30 percent the moto control is told to start its wreck state each
					// frame, and above it to cancel it.
					if(tank_Progress.transform.GetComponent<UIProgressBar>().value < 0.3)
					{
						ComponentFactory.motoManager.motoControl.DestoryMoto();
					}
					else
					{
						ComponentFactory.motoManager.motoControl.CancelDestory();
					}
					//耐久值耗尽游戏结束
					if((Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable) <= 0)
					{

						// Durability exhausted ends the run without a rescue offer: earnings are
						// flushed before GameoverAnim adds its distance and station rewards, and
						// gameover stops this whole block from running again.
						gameover = true;
						saveMe.SetActive(false);
						play_gas_distance.SetActive(false);
						saveMeShow = false;
						flushModel();
						GameoverAnim();
						ComponentFactory.motoManager.motoControl.StartSaveMe();
						//禁用所有道具
						item_cd.transform.FindChild("Item1").gameObject.SetActive(false);
						item_cd.transform.FindChild("Item2").gameObject.SetActive(false);
						item_cd.transform.FindChild("Item4").gameObject.SetActive(false);
					}
				}
				// Config.itemType is a one-shot request naming an item started outside the
				// buttons; its cooldown fill restarts at 1 and, except for Aim, its badge
				// countdown restarts from the item's duration before the request is cleared.
				if(!Config.itemType.Equals(string.Empty))
				{
					switch(Config.itemType)
					{
					case "Aim":
						//停止道具三的CD显示
						item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						break;
					case "Magnetic":
						//停止道具二的CD显示
						item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						//显示倒计时
						item2_Duration = item2.item_duration;
						item_cd.transform.FindChild("Item2").GetChild(0).GetComponent<UILabel>().text = item2_Duration + StringConfig.GamePlay_Item_S;
						item_cd.transform.FindChild("Item2").gameObject.SetActive(true);
						break;
					case "Phantom":
						//停止道具一的CD显示
						item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						//显示倒计时
						item1_Duration = item1.item_duration;
						item_cd.transform.FindChild("Item1").GetChild(0).GetComponent<UILabel>().text = item1_Duration + StringConfig.GamePlay_Item_S;
						item_cd.transform.FindChild("Item1").gameObject.SetActive(true);
						break;
					case "N2o":
						//停止道具四的CD显示
						item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
						//显示倒计时
						item4_Duration = item4.item_duration;
						item_cd.transform.FindChild("Item4").GetChild(0).GetComponent<UILabel>().text = item4_Duration + StringConfig.GamePlay_Item_S;
						item_cd.transform.FindChild("Item4").gameObject.SetActive(true);
						break;
					}
					Config.itemType = string.Empty;
				}
			}
			else if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
			{
				//名称进度条
				if(ComponentFactory.bossManager.bossMotorAI.transform.position.z <= 
				   ComponentFactory.motoManager.motoControl.GetCurPosition().z)
				{
					// The lead label is recomputed every frame with the same sign and color rule
					// as in Start.
					distance_Label.GetComponent<UILabel>().text = "+" + (int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z - 
                                                                       ComponentFactory.bossManager.bossMotorAI.transform.position.z);
					distance_Label.GetComponent<UILabel>().color = Color.white;
				}
				else
				{
					distance_Label.GetComponent<UILabel>().text = ((int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z - 
                                                                   ComponentFactory.bossManager.bossMotorAI.transform.position.z)).ToString();
					distance_Label.GetComponent<UILabel>().color = Color.red;
				}
				// Track icons are placed at x = z / boss_distance * 626 - 320, keeping their y and
				// z; z 0 gives -320, half the distance gives -7 and the full distance gives 306.
				GameObject bossB = challenge_Title.transform.FindChild("Challenge_Title_Boss").gameObject;
				beforePosition(bossB, ComponentFactory.bossManager.bossMotorAI.transform.position.z / Config.bossModel.boss_distance*626-320, 
				               challenge_Title.transform.FindChild("Challenge_Title_Boss").localPosition.y, 
				               challenge_Title.transform.FindChild("Challenge_Title_Boss").localPosition.z);
				GameObject playerB = challenge_Title.transform.FindChild("Challenge_Title_Player").gameObject;
				beforePosition(playerB, ComponentFactory.motoManager.motoControl.GetCurPosition().z / Config.bossModel.boss_distance*626-320, 
				               challenge_Title.transform.FindChild("Challenge_Title_Player").localPosition.y,
				               challenge_Title.transform.FindChild("Challenge_Title_Player").localPosition.z);
				//角色表情
				if(ComponentFactory.bossManager.bossMotorAI.transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z >= 5f)
				{
					// The two face slots trade contents so the challenge_Boss slot holds the
					// leader. Here the boss leads by at least 5 while the boss slot still shows
					// the player's smile, so both cards tilt to 67 degrees and waitChallengeAnim
					// sets the boss smile and the player surprise after time. Gaps under 5 change
					// nothing.
					if(challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName.Equals(GameStatus.GetCurrentMoto() == 10 ? "player_women_smile" : "player_smile"))
					{
						TweenRotation.Begin(challenge_Boss.transform.FindChild("Challenge_Face_Bg").gameObject,0.1f,Quaternion.Euler(67,0,0));
						StartCoroutine(waitChallengeAnim(challenge_Boss.transform.FindChild("Challenge_Face_Bg").gameObject,bossSmileFace));
						TweenRotation.Begin(challenge_Player.transform.FindChild("Challenge_Face_Bg").gameObject,0.1f,Quaternion.Euler(67,0,0));
						StartCoroutine(waitChallengeAnim(challenge_Player.transform.FindChild("Challenge_Face_Bg").gameObject,GameStatus.GetCurrentMoto() == 10 ? "player_women_surprise" : "player_surprise"));
						if(Config.language.Equals("cn"))
						{
							challenge_Boss.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_cnName;
						}
						else
						{
							challenge_Boss.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_name;
						}
						challenge_Player.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_PlayerName;
					}
				}
				else if(ComponentFactory.motoManager.motoControl.GetCurPosition().z - ComponentFactory.bossManager.bossMotorAI.transform.position.z >= 5f)
				{
					// The player leads by at least 5 while the boss slot shows the boss smile: the
					// boss slot takes the player's smile and the player's name, and the player
					// slot takes the boss's surprise face and name.
					if(challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName.Equals(bossSmileFace))
					{
						TweenRotation.Begin(challenge_Boss.transform.FindChild("Challenge_Face_Bg").gameObject,0.1f,Quaternion.Euler(67,0,0));
						StartCoroutine(waitChallengeAnim(challenge_Boss.transform.FindChild("Challenge_Face_Bg").gameObject,GameStatus.GetCurrentMoto() == 10 ? "player_women_smile" : "player_smile"));
						TweenRotation.Begin(challenge_Player.transform.FindChild("Challenge_Face_Bg").gameObject,0.1f,Quaternion.Euler(67,0,0));
						StartCoroutine(waitChallengeAnim(challenge_Player.transform.FindChild("Challenge_Face_Bg").gameObject,bossSurpriseFace));
						if(Config.language.Equals("cn"))
						{
							challenge_Player.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_cnName;
						}
						else
						{
							challenge_Player.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = Config.bossModel.boss_name;
						}
						challenge_Boss.transform.FindChild("Sprite").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_PlayerName;

					}
				}
				// A leader 30 or more ahead turns the trailing face in the lower slot into its
				// sweating sprite; the player's when the boss leads.
				if(challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName.Equals(bossSmileFace))
				{
					if(ComponentFactory.bossManager.bossMotorAI.transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z >= 30f)
					{
						if(GameStatus.GetCurrentMoto() != 10)
						{
							challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = "player_han";
						}
						else
						{
							challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = "player_women_han";
						}
					}
				}
				// The mirror case: when the player leads by 30 or more, the lower slot shows the
				// boss's sweating face.
				if(challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName.Equals(GameStatus.GetCurrentMoto() == 10 ? "player_women_smile" : "player_smile"))
				{
					if(ComponentFactory.motoManager.motoControl.GetCurPosition().z - ComponentFactory.bossManager.bossMotorAI.transform.position.z >= 30f)
					{
						challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = bossHanFace;
					}
				}
				// Every 0.1 scaled seconds both face backgrounds step face_sprite1, face_sprite2,
				// face_sprite3 and back to 1; any other sprite name is left as it is.
				if(Time.time - faceAnim > 0.1f)
				{
					string name = string.Empty;
					name = challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName;
					switch(name)
					{
					case "face_sprite1":
						challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "face_sprite2";
						break;
					case "face_sprite2":
						challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "face_sprite3";
						break;
					case "face_sprite3":
						challenge_Boss.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "face_sprite1";
						break;
					}
					name = challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName;
					switch(name)
					{
					case "face_sprite1":
						challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "face_sprite2";
						break;
					case "face_sprite2":
						challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "face_sprite3";
						break;
					case "face_sprite3":
						challenge_Player.transform.FindChild("Challenge_Face_Bg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "face_sprite1";
						break;
					}
					faceAnim = Time.time;
				}
				//耐久进度
				if(tank_Progress.transform.GetComponent<UIProgressBar>().value !=
				   (Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable)/Config.motorModel.GetMotoTank())
				{
					// Challenge durability uses the same fraction and label as retrograde play;
					// reaching 0 marks the race lost instead of opening the game-over panel.
					tank_Progress.transform.GetComponent<UIProgressBar>().value = 
						(Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable)/Config.motorModel.GetMotoTank();
					play_panel.transform.FindChild("Play_Tank").FindChild("Tank_Label").GetComponent<UILabel>().text = 
						((int)(tank_Progress.transform.GetComponent<UIProgressBar>().value*100)).ToString();
				}
				//耐久值耗尽游戏失败
				if((Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable) <= 0)
				{
					// Setting 1 here makes the end block below run in this same frame.
					Config.isBossModeFinish = 1;
				}
				if(tank_Progress.transform.GetComponent<UIProgressBar>().value < 0.3)
				{
					ComponentFactory.motoManager.motoControl.DestoryMoto();
				}
				else
				{
					ComponentFactory.motoManager.motoControl.CancelDestory();
				}
				//游戏结束
				if(Config.isBossModeFinish != 0)
				{
					// Failure and success differ only in background texture, texts and rewards;
					// the shared steps follow the switch.
					switch(Config.isBossModeFinish)
					{
					case 1://挑战失败
						challenge_gameOver.transform.FindChild("Challenge_Bg").GetComponent<UITexture>().mainTexture = 
							(Texture2D)Resources.Load("Textures/GamePlay/challenge_fail",typeof(Texture2D));
						challenge_gameOver.transform.FindChild("Challenge_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_Fail_Btn;
						challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Title").GetComponent<UILabel>().text = StringConfig.Challenge_Fail_Btn;
						challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_Fail_Label;
						// The failure title is moved to the body label's x and z at a fixed world
						// y.
						challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Title").position =
							new Vector3(challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").position.x,-0.1716f
							           ,challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").position.z);
						break;
					case 2://挑战成功
						challenge_gameOver.transform.FindChild("Challenge_Bg").GetComponent<UITexture>().mainTexture = 
							(Texture2D)Resources.Load("Textures/GamePlay/challenge_success",typeof(Texture2D));
						challenge_gameOver.transform.FindChild("Challenge_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Challenge_Success_Btn;
						challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Title").GetComponent<UILabel>().text = StringConfig.Challenge_Success_Btn;
						// Random.Range with ints excludes the maximum, so (2,5) gives 2, 3 or 4,
						// choosing Aim, Magnetic or Phantom; the amount equals the flag, so flag 5
						// gives 5 items. gife then gets index 0 for flag 5 down to 3 for flag 2.
						switch(BossManager.motorFlag)
						{
						case 5:
							int random5 = Random.Range(2,5);
							if(random5 == 2)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessAim + 5;
								GameStatus.AddItemNum(ItemType.Aim,5);
							}
							else if(random5 == 3)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessMagnetic + 5;
								GameStatus.AddItemNum(ItemType.Magnetic,5);
							}
							else if(random5 == 4)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessPhantom + 5;
								GameStatus.AddItemNum(ItemType.Phantom,5);
							}
							gife(0);
							break;
						case 4:
							int random4 = Random.Range(2,5);
							if(random4 == 2)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessAim + 4;
								GameStatus.AddItemNum(ItemType.Aim,4);
							}
							else if(random4 == 3)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessMagnetic + 4;
								GameStatus.AddItemNum(ItemType.Magnetic,4);
							}
							else if(random4 == 4)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessPhantom + 4;
								GameStatus.AddItemNum(ItemType.Phantom,4);
							}
							gife(1);
							break;
						case 3:
							int random3 = Random.Range(2,5);
							if(random3 == 2)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessAim + 3;
								GameStatus.AddItemNum(ItemType.Aim,3);
							}
							else if(random3 == 3)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessMagnetic + 3;
								GameStatus.AddItemNum(ItemType.Magnetic,3);
							}
							else if(random3 == 4)
							{
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessPhantom +  3;
								GameStatus.AddItemNum(ItemType.Phantom,3);
							}
							gife(2);
							break;
						case 2:
							// Flag 2 draws from (2,4), so only Aim or Magnetic can be won.
							int random2 = Random.Range(2,4);
							if(random2 == 2)
							{
								GameStatus.AddItemNum(ItemType.Aim,2);
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessAim + 2;
							}
							else if(random2 == 3)
							{
								GameStatus.AddItemNum(ItemType.Magnetic,2);
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessMagnetic + 2;
							}
							gife(3);
							break;
						case 1:
							// With bike status 4 set, flag 1 gives one Aim and a gife(4) bonus.
							if(GameStatus.GetCurrentMotoStatus(4))
							{
								GameStatus.AddItemNum(ItemType.Aim,1);
								challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
									= StringConfig.Challenge_SuccessAim + 1;
								gife(4);
							}
							else
							{
								// Range(0,90) gives 0 to 89, so 31 of 90 draws unlock bike 3, show
								// its small icon and move blacklist entry 4 from 1 to 2, with no
								// gife bonus; the other 59 give one Aim and gife(4).
								int random = Random.Range(0,90);
								if(random <= 30)
								{
									GameStatus.AddItemNum(ItemType.Aim,1);
									challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
										= StringConfig.Challenge_SuccessAim + 1;
									challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
										+= StringConfig.Challenge_Success1_Label;
									challenge_gameOver.transform.FindChild("Moto_Small5").gameObject.SetActive(true);
									GameStatus.UnLockMoto(3);
									//修改白名单显示
									if(GameStatus.GetBlackListStatus(4) == 1)
									{
										GameStatus.ChangeBlackListStatus(4,2);
									}
								}
								else if(random > 30 && random <= 90)
								{
									GameStatus.AddItemNum(ItemType.Aim,1);
									challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>().text 
										= StringConfig.Challenge_SuccessAim + 1;
									gife(4);
								}
							}
							break;
						default:
							break;
						}
						break;
					}
					// Shared ending: the panel appears, run earnings are banked and the HUD pieces
					// slide off to fixed positions.
					challenge_gameOver.SetActive(true);
					flushModel();
					TweenScale.Begin(challenge_gameOver,time,new Vector3(1,1,1));
					TweenPosition.Begin(play_panel,time,new Vector3(0,-275,0));
					TweenPosition.Begin(distance,time,new Vector3(365,0,0));
					TweenPosition.Begin(stop,time,new Vector3(100,0,0));
					TweenPosition.Begin(challenge_Boss,time,new Vector3(-828.9f,386,0));
					TweenPosition.Begin(challenge_Player,time,new Vector3(-828.9f,220.4f,0));
					TweenPosition.Begin(challenge_Title,time,new Vector3(0,107,0));
					TweenPosition.Begin(distance_Label,time,new Vector3(-729,393.15f,0));

					// The skill badge is hidden so it does not stay on screen after the bike is
					// removed.
					ComponentFactory.motoManager.motoControl.StartSaveMe();
					//取消道具四防止销毁后摩托车道具还在屏幕上
					if(item_cd.transform.FindChild("Skill").gameObject.activeSelf)
					{
						item_cd.transform.FindChild("Skill").gameObject.SetActive(false);
						skill_Duration = 0;
					}
					// gameover stops this end block and the live HUD updates from repeating; the
					// screenshot is taken after the tweens finish.
					gameover = true;
					StartCoroutine(waitSharePhoto());
				}
			}
		}
    
	}

	/// <summary>
	/// Second half of a face flip: after time the card tilts back upright over 0.1 s and its sprite
	/// is swapped.
	/// </summary>
	private IEnumerator waitChallengeAnim(GameObject gameObject,string spriteName)
	{
		yield return new WaitForSeconds(time);
		TweenRotation.Begin(gameObject,0.1f,Quaternion.Euler(0,0,0));
		gameObject.transform.FindChild("Challenge_Face").GetComponent<UISprite>().spriteName = spriteName;
	}

	//游戏结束动画
	void GameoverAnim()
	{
		
		// NormalMode game-over: shows the whole-number distance, and the record background and
		// crown only when this distance is strictly above the stored best.
		gameover_panel.transform.FindChild("GameOver_Score_Label").GetComponent<UILabel>().text = 
			((int)ComponentFactory.motoManager.motoControl.GetCurPosition().z).ToString();
		if(GameStatus.GetBestMileage() >= (int)ComponentFactory.motoManager.motoControl.GetCurPosition().z)
		{
			gameover_panel.transform.FindChild("GameOver_Record_Bg").gameObject.SetActive(false);
			gameover_panel.transform.FindChild("GameOver_Crown").gameObject.SetActive(false);
			gameover_panel.transform.FindChild("Submit_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.GameOver_Submit_Bounty;
		}
		else
		{
			gameover_panel.transform.FindChild("GameOver_Record_Bg").gameObject.SetActive(true);
			gameover_panel.transform.FindChild("GameOver_Crown").gameObject.SetActive(true);
			gameover_panel.transform.FindChild("Submit_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.GameOver_Submit_Score;
		}

		gameover_panel.transform.FindChild("Play_Label").GetComponent<UILabel>().text = 
			StringConfig.GameOver_Play_label;
		// Station rewards are count times the per-station amount; 3 stations at 100 show "3 x
		// 100".
		gameover_panel.transform.FindChild("Play_Label").FindChild("Gold_Label").GetComponent<UILabel>().text = 
			ComponentFactory.gamePlayModel.jiayouCount + " x "  + Config.station_gold;
		gameover_panel.transform.FindChild("Play_Label").FindChild("Bounty_Label").GetComponent<UILabel>().text = 
			ComponentFactory.gamePlayModel.jiayouCount + " x "  + Config.station_bounty;
		// Station gold and bounty are banked here; distance rewards are banked below.
		GameStatus.ChangeCurrentGold(ComponentFactory.gamePlayModel.jiayouCount*Config.station_gold,true);
		GameStatus.ChangeCurrentReward(ComponentFactory.gamePlayModel.jiayouCount*Config.station_bounty,true);
		gameover_panel.transform.FindChild("Distance_Label").GetComponent<UILabel>().text = 
			StringConfig.GameOver_Distance_Label;
		// Distance rewards are the truncated z times the per-distance rate; z 1000 at 0.5 gives
		// 500.
		gameover_panel.transform.FindChild("Distance_Label").FindChild("Gold_Label").GetComponent<UILabel>().text = 
			((int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z
			       *Config.addition_gold)).ToString();
		gameover_panel.transform.FindChild("Distance_Label").FindChild("Bounty_Label").GetComponent<UILabel>().text = 
			((int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z
			       *Config.addition_bounty)).ToString();
		gameover_panel.transform.FindChild("Total_Label").GetComponent<UILabel>().text = 
			StringConfig.GameOver_Total_Label;
		// The run's distance is added to the stored mileage.
		GameStatus.AddCurrentMileage((int)ComponentFactory.motoManager.motoControl.GetCurPosition().z);
		GameStatus.ChangeCurrentReward((int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z*Config.addition_bounty),true);
		// With a bonus multiplier the total is shown green as base plus bonus, where bonus is
		// (station + distance reward) times (multiplier - 1). For 300 station plus 500 distance
		// bounty at 1.3 the label reads "800+240" and 240 more is banked.
		if(Config.bountyAdditionStatus != 1f)
		{
			gameover_panel.transform.FindChild("Total_Label").FindChild("Bounty_Label").GetComponent<UILabel>().color = Color.green;
			gameover_panel.transform.FindChild("Total_Label").FindChild("Bounty_Label").GetComponent<UILabel>().text = 
				(ComponentFactory.gamePlayModel.jiayouCount*Config.station_bounty
				 + (int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z * Config.addition_bounty)) + 
					"+" + (int)(((ComponentFactory.gamePlayModel.jiayouCount*Config.station_bounty) 
					            +ComponentFactory.motoManager.motoControl.GetCurPosition().z * Config.addition_bounty)*
					            (Config.bountyAdditionStatus - 1));
			GameStatus.ChangeCurrentReward((int)(((ComponentFactory.gamePlayModel.jiayouCount*Config.station_bounty) 
			                                      +ComponentFactory.motoManager.motoControl.GetCurPosition().z 
			                                      * Config.addition_bounty)* (Config.bountyAdditionStatus - 1)),true);
		}
		else
		{
			gameover_panel.transform.FindChild("Total_Label").FindChild("Bounty_Label").GetComponent<UILabel>().text = 
				(ComponentFactory.gamePlayModel.jiayouCount*Config.station_bounty
				 + (int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z * Config.addition_bounty)).ToString();
		}
		// Distance gold is banked before the bonus check, so the bonus below is the only extra.
		GameStatus.ChangeCurrentGold((int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z*Config.addition_gold),true);
		if(Config.goldAdditionStatus != 1f)
		{
			//加成文字
			gameover_panel.transform.FindChild("Total_Label").FindChild("Gold_Label").GetComponent<UILabel>().color = Color.green;
			gameover_panel.transform.FindChild("Total_Label").FindChild("Gold_Label").GetComponent<UILabel>().text = 
				(ComponentFactory.gamePlayModel.jiayouCount*Config.station_gold + (int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z
				                                                                                           * Config.addition_gold)) + "+" 
					+ (int)(((ComponentFactory.gamePlayModel.jiayouCount*Config.station_gold) 
					         +ComponentFactory.motoManager.motoControl.GetCurPosition().z * Config.addition_gold)*
					        (Config.goldAdditionStatus -1));
			GameStatus.ChangeCurrentGold((int)(((ComponentFactory.gamePlayModel.jiayouCount*Config.station_gold) 
			                                    +ComponentFactory.motoManager.motoControl.GetCurPosition().z * 
			                                    Config.addition_gold)*(Config.goldAdditionStatus -1)),true);
		}
		else
		{
			gameover_panel.transform.FindChild("Total_Label").FindChild("Gold_Label").GetComponent<UILabel>().text = 
				(ComponentFactory.gamePlayModel.jiayouCount*Config.station_gold + (int)(ComponentFactory.motoManager.motoControl.GetCurPosition().z
				                                                                        * Config.addition_gold)).ToString();
		}
		// The panel scales in while the HUD, distance, pause balloon and magic bar slide out.
		gameover_panel.SetActive(true);
		TweenScale.Begin(gameover_panel,time,new Vector3(1,1,1));
		TweenPosition.Begin(play_panel,time,new Vector3(0,-275,0));
		TweenPosition.Begin(distance,time,new Vector3(365,0,0));
		TweenPosition.Begin(stop,time,new Vector3(100,0,0));
		TweenPosition.Begin(magic_Progress,time,new Vector3(675,35.5f,0));

	  	// Share_Button later reads Screenshot.png from persistentDataPath.
	  	StartCoroutine(waitSharePhoto());

		// Minutes are zero-padded, so 7 becomes "07" in the timestamp stored in each rank's
		// playerName field.
		string nowDate = System.DateTime.Now.Minute.ToString();
		if(nowDate.Length==1)
		{
			nowDate = "0" + System.DateTime.Now.Minute;
		}
		//索引
		string toDate = GameStatus.GetDistanceRank();
		// With no stored distance rank a one-entry list is written in the brace format that
		// JsonParseRecord reads back.
		if(toDate.Equals(string.Empty))
		{
			toDate = "distance:" + M_Num_Label.text + ",moto:" + 
				GameStatus.GetCurrentMoto() + ",rank:1,playerName:"+
					System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + 
						System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ";" + nowDate;
			toDate = "[{" + toDate + "}]";
			GameStatus.SetDistanceRank(toDate);
		}
		else
		{
			// The new run is inserted before the first entry it ties or beats, or appended when
			// the list has fewer than five entries; stored 900 and 500 with a run of 700 become
			// 900, 700, 500.
			List<Hashtable> jsonList = GameStatus.JsonParseRecord(toDate);
			// With five or more entries that all beat this run, it is not inserted.
			for (int i = 0; i < 5; i++) 
			{
				if(i == jsonList.Count)
				{
					Hashtable has1 = Hashtable.Synchronized(new Hashtable());
					has1.Add("distance",M_Num_Label.text);
					has1.Add("moto",GameStatus.GetCurrentMoto());
					has1.Add("rank",(i + 1));
					has1.Add("playerName",System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + 
					         System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ";" + nowDate);
					jsonList.Add(has1);
					break;
				}
				int df = int.Parse(jsonList[i]["distance"].ToString());
				if(int.Parse(M_Num_Label.text) >= df)
				{
					Hashtable has = Hashtable.Synchronized(new Hashtable());
					has.Add("distance",M_Num_Label.text);
					has.Add("moto",GameStatus.GetCurrentMoto());
					has.Add("rank",(i + 1));
					has.Add("playerName",System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + 
					       System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ";" + nowDate);
					jsonList.Insert(i,has);
					break;
				}
			}
			// The list is rewritten with at most five entries and ranks renumbered from 1 in list
			// order.
			toDate = "[";
			for (int i = 0; i < 5; i++) 
			{
				if(i >= jsonList.Count)
				{
					break;
				}
				toDate += "{distance:" + jsonList[i]["distance"] +
					",moto:" + jsonList[i]["moto"] + ",playerName:" + jsonList[i]["playerName"] + ",rank:" + (i + 1)+"}";
			}
			toDate += "]";
			GameStatus.SetDistanceRank(toDate);
		}
		//奖励
		toDate = GameStatus.GetBountyRank();
		// The bounty rank works the same way but is keyed by GameStatus.GetTotalReward(), read
		// after the credits above have been banked.
		if(toDate.Equals(string.Empty))
		{
			toDate = "moto:" + GameStatus.GetCurrentMoto() + 
				",rank:1,reward:" + GameStatus.GetTotalReward() + ",playerName:"+
					System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + 
					System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ";" + nowDate;
			toDate = "[{" + toDate + "}]";
			GameStatus.SetBountyRank(toDate);
		}
		else
		{
			List<Hashtable> jsonList = GameStatus.JsonParseRecord(toDate);
			for (int i = 0; i < 5; i++) 
			{
				if(i == jsonList.Count)
				{
					Hashtable has1 = Hashtable.Synchronized(new Hashtable());
					has1.Add("moto",GameStatus.GetCurrentMoto());
					has1.Add("rank",(i + 1));
					has1.Add("reward",GameStatus.GetTotalReward());
					has1.Add("playerName",System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + 
					         System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ";" + nowDate);
					jsonList.Add(has1);
					break;
				}
				int df = int.Parse(jsonList[i]["reward"].ToString());
				if(GameStatus.GetTotalReward() >= df)
				{
					Hashtable has = Hashtable.Synchronized(new Hashtable());
					has.Add("moto",GameStatus.GetCurrentMoto());
					has.Add("rank",(i + 1));
					has.Add("reward",GameStatus.GetTotalReward());
					has.Add("playerName",System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + 
					        System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ";" + nowDate);
					jsonList.Insert(i,has);
					break;
				}
			}
			toDate = "[";
			for (int i = 0; i < 5; i++) 
			{
				if(i >= jsonList.Count)
				{
					break;
				}
				toDate += "{moto:" + jsonList[i]["moto"].ToString() +
					",rank:" + (i + 1) + ",reward:" + jsonList[i]["reward"].ToString() + ",playerName:" + jsonList[i]["playerName"] + "}";
			}
			toDate += "]";
			GameStatus.SetBountyRank(toDate);
		}
		// submit shows the offline notice when there is no network.
		submit();
	}

	/// <summary>
	/// Reverses the game-over layout: play_panel is snapped to y -275 and slides back to zero, and
	/// the game-over panel shrinks and is hidden after time.
	/// </summary>
	void StartAnim()
	{
		//收起
		TweenPosition.Begin(beforePosition(play_panel,0,-275,0),time,Vector3.zero);
		TweenPosition.Begin(distance,time,Vector3.zero);
		TweenPosition.Begin(stop,time,Vector3.zero);
		TweenScale.Begin(gameover_panel,time,Vector3.zero);
		StartCoroutine(waitAnim(gameover_panel));
	}

	/// <summary>
	/// Sets the local position and returns the same object, so the call can be passed straight into
	/// a tween.
	/// </summary>
	GameObject beforePosition(GameObject oj,float x,float y,float z)
	{
		oj.transform.localPosition = new Vector3(x,y,z);
		return oj;
	}

	/// <summary>
	/// Waits out a shrink tween of length time before deactivating the object.
	/// </summary>
	IEnumerator waitAnim(GameObject gameObject)
	{
		yield return new WaitForSeconds(time);
		gameObject.SetActive(false);
	}

	//回调函数
	void UIActive(GameObject menuButton)
	{
		// No button acts while the payment dialog or a help screen is up.
		if(Config.payDialogShow || Config.showHelp)
		{
			return;
		}
		//游戏道具1里模拟器里面的ghost按钮取值用的函数
		switch(menuButton.name)
		{
		case"Item1_Button":
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				// Item buttons act only in NormalMode, once the cooldown fill has reached 0 and
				// while no purchase dialog is open.
				if(item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount <= 0)
				{
					if(canUseProp)
					{
						// With stock, the effect starts, the badge countdown and full cooldown
						// fill are set, one item is consumed, the count label is refreshed and the
						// run counter rises.
						if(GameStatus.GetItemNum(ItemType.Phantom) > 0)
						{
							ComponentFactory.motoManager.motoControl.StartHidden();
							item_cd.transform.FindChild("Item1").gameObject.SetActive(true);
							item1_Duration = item1.item_duration;
							item_cd.transform.FindChild("Item1").GetChild(0).GetComponent<UILabel>().text = item1_Duration + StringConfig.GamePlay_Item_S;
							item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
							GameStatus.UseItem(ItemType.Phantom);
							playitem1.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.Phantom) + string.Empty;
							ComponentFactory.gamePlayModel.yinshenCount++;
							ComponentFactory.soundEffect.UsedGhost();
						}
						else
						{
							// With no stock, the game pauses and the purchase dialog opens for
							// this item; Dialog_Back_Button or Rechargeback_Button resume it.
							Time.timeScale = 0;
							buyProps = ItemType.Phantom.ToString();
							UIStatusChange(true,false);
						}
					}
				}
			}
			break;
			//游戏道具2里磁铁按钮取值用的函数
		case "Item2_Button":
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				if(item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount <= 0)
				{
					if(canUseProp)
					{
						if(GameStatus.GetItemNum(ItemType.Magnetic) > 0)
						{
							ComponentFactory.motoManager.motoControl.StartXitieshi();
							item_cd.transform.FindChild("Item2").gameObject.SetActive(true);
							item2_Duration = item2.item_duration;
							item_cd.transform.FindChild("Item2").GetChild(0).GetComponent<UILabel>().text = item2_Duration + StringConfig.GamePlay_Item_S;
							item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
							GameStatus.UseItem(ItemType.Magnetic);
							playitem2.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.Magnetic) + string.Empty;
							ComponentFactory.gamePlayModel.xitieshiCount++;
							ComponentFactory.soundEffect.UsedMagnet();
						}
						else
						{
							Time.timeScale = 0;
							buyProps = ItemType.Magnetic.ToString();
							UIStatusChange(true,false);
						}
					}
				}
			}
			//游戏道具3里模拟器里导弹按钮取值用的函数
			break;
		case "Item3_Button":
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				if(item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount <= 0)
				{
					if(canUseProp)
					{
						if(GameStatus.GetItemNum(ItemType.Aim) > 0)
						{
							ComponentFactory.motoManager.motoControl.StartDaoDan();
							item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
							GameStatus.UseItem(ItemType.Aim);
							playitem3.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.Aim) + string.Empty;
							ComponentFactory.soundEffect.LunchMissile();
							ComponentFactory.gamePlayModel.daodanCount++;
							// The per-run missile count is written to the achievement key on each
							// launch.
							GameData.SetInt(AchievementType.Use5DaoDan.ToString(),ComponentFactory.gamePlayModel.daodanCount);
						}
						else
						{
							Time.timeScale = 0;
							buyProps = ItemType.Aim.ToString();
							UIStatusChange(true,false);
						}
					}
				}
			}
			//游戏道具4里模拟器里单器按钮取值用的函数
			break;
		case "Item4_Button":
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				if(item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount <= 0)
				{
					if(canUseProp)
					{
						if(GameStatus.GetItemNum(ItemType.N2o) > 0)
						{
							ComponentFactory.motoManager.motoControl.StartN2O();
							item_cd.transform.FindChild("Item4").gameObject.SetActive(true);
							item4_Duration = item4.item_duration;
							item_cd.transform.FindChild("Item4").GetChild(0).GetComponent<UILabel>().text = item4_Duration + StringConfig.GamePlay_Item_S;
							item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
							GameStatus.UseItem(ItemType.N2o);
							playitem4.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetItemNum(ItemType.N2o) + string.Empty;
							ComponentFactory.soundEffect.UsedN2o();
							ComponentFactory.gamePlayModel.danqiCount += 1;
						}
						else
						{
							Time.timeScale = 0;
							buyProps = ItemType.N2o.ToString();
							UIStatusChange(true,false);
						}
					}
				}
			}
			break;
		// Ignored while the rescue panel or gift package is shown. The pause panel's shop texts
		// and prices are refilled on each open, then the game is frozen.
		case"Stop_Button":
			if(saveMeShow == false)
			{
				//暂停界面文本
				stop_Bg.transform.FindChild("Stop_back_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Stop_back;
				stop_Bg.transform.FindChild("Stop_Again_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Stop_again;
				stop_Bg.transform.FindChild("Stop_GoOn_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Stop_resume;
				stop_Bg.transform.FindChild("Stop_Sound_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Stop_sound;
				stop.transform.FindChild("Gift").FindChild("DaodanGift").FindChild("DaodanBuy").FindChild("Num").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Aim).item_price;
				stop.transform.FindChild("Gift").FindChild("DaodanGift").FindChild("DaodanBuy").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_Props_Buy;
				stop.transform.FindChild("Gift").FindChild("DaodanGift").FindChild("Desc").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Aim).item_cnName;
				stop.transform.FindChild("Gift").FindChild("XitieshiGift").FindChild("XitieshiBuy").FindChild("Num").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Magnetic).item_price;
				stop.transform.FindChild("Gift").FindChild("XitieshiGift").FindChild("XitieshiBuy").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_Props_Buy;
				stop.transform.FindChild("Gift").FindChild("XitieshiGift").FindChild("Desc").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Magnetic).item_cnName;
				stop.transform.FindChild("Gift").FindChild("YinshenGift").FindChild("YinshenBuy").FindChild("Num").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Phantom).item_price;
				stop.transform.FindChild("Gift").FindChild("YinshenGift").FindChild("YinshenBuy").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_Props_Buy;
				stop.transform.FindChild("Gift").FindChild("YinshenGift").FindChild("Desc").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Phantom).item_cnName;
				stop.transform.FindChild("Gift").FindChild("DanqiGift").FindChild("DanqiBuy").FindChild("Num").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.N2o).item_price;
				stop.transform.FindChild("Gift").FindChild("DanqiGift").FindChild("DanqiBuy").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_Props_Buy;
				stop.transform.FindChild("Gift").FindChild("DanqiGift").FindChild("Desc").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.N2o).item_cnName;
				stop.transform.FindChild("Gift").FindChild("GasGift").FindChild("GasBuy").FindChild("Num").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Gas).item_price;
				stop.transform.FindChild("Gift").FindChild("GasGift").FindChild("GasBuy").FindChild("Label").GetComponent<UILabel>().text = 
					StringConfig.Configure_Props_Buy;
				stop.transform.FindChild("Gift").FindChild("GasGift").FindChild("Desc").GetComponent<UILabel>().text = 
					DataManger.GetInstance().GetItemData(ItemType.Gas).item_cnName;
				//推出暂停界面
				stop_Bg.SetActive(true);
				gift.SetActive(true);
				Time.timeScale = 0;
				TweenScale.Begin(stop_Bg,time,new Vector3(1,1,1));
				if(GameStatus.GetSoundStatus())
				{
					stop_sound.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "stop_sound_on";
				}
				else
				{
					stop_sound.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "stop_sound_off";
				}
				// The Again button's child sprite is hidden in NormalMode and shown in
				// ChallengeMode; the button itself only acts in NormalMode.
				if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
				{
					stop_Bg.transform.FindChild("Stop_Again_Button").FindChild("Sprite").gameObject.SetActive(false);
				}
				else if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
				{
					stop_Bg.transform.FindChild("Stop_Again_Button").FindChild("Sprite").gameObject.SetActive(true);
				}
			}
			break;
		// The skill button has no mode check and needs the skill fill at 0, a bike with a skill
		// and no open purchase dialog.
		case "Skill_Button"://模拟器战骑技能
			if(skill_progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount <= 0)//Model
			{
				if(Config.motorModel.IsSkill())
				{
					if(canUseProp)
					{
						// Skill_04 starts without a badge; Skill_05 to Skill_08 show a badge
						// counting down the bike's skill duration. Every icon, including Skill_09
						// and unlisted ones, starts the cooldown fill.
						switch(Config.motorModel.GetSkillIcon())
						{
						case "Skill_04":
							ComponentFactory.motoManager.motoControl.StartBoss2Skill();
							break;
						case "Skill_05":
							ComponentFactory.motoManager.motoControl.StartBoss3Skill();
							item_cd.transform.FindChild("Skill").GetComponent<UISprite>().spriteName = "Skill_05";
							skill_use = ComponentFactory.motoManager.motoControl.isUsedBoss3Skill;
							skill_Duration = Config.motorModel.GetSkillDuration();
							item_cd.transform.FindChild("Skill").gameObject.SetActive(true);
							item_cd.transform.FindChild("Skill").GetChild(0).GetComponent<UILabel>().text = skill_Duration + StringConfig.GamePlay_Item_S;
							break;
						case "Skill_06":
							ComponentFactory.motoManager.motoControl.StartBoss4Skill();
							item_cd.transform.FindChild("Skill").GetComponent<UISprite>().spriteName = "Skill_06";
							skill_use = ComponentFactory.motoManager.motoControl.isUsedBoss4Skill;
							skill_Duration = Config.motorModel.GetSkillDuration();
							item_cd.transform.FindChild("Skill").gameObject.SetActive(true);
							item_cd.transform.FindChild("Skill").GetChild(0).GetComponent<UILabel>().text = skill_Duration + StringConfig.GamePlay_Item_S;
							break;
						case "Skill_07":
							ComponentFactory.motoManager.motoControl.StartBoss5Skill();
							item_cd.transform.FindChild("Skill").GetComponent<UISprite>().spriteName = "Skill_07";
							skill_use = ComponentFactory.motoManager.motoControl.isUsedBoss5Skill;
							skill_Duration = Config.motorModel.GetSkillDuration();
							item_cd.transform.FindChild("Skill").gameObject.SetActive(true);
							item_cd.transform.FindChild("Skill").GetChild(0).GetComponent<UILabel>().text = skill_Duration + StringConfig.GamePlay_Item_S;
							break;
						case "Skill_08":
							ComponentFactory.motoManager.motoControl.StartBoss6Skill();
							item_cd.transform.FindChild("Skill").GetComponent<UISprite>().spriteName = "Skill_08";
							skill_use = ComponentFactory.motoManager.motoControl.isUsedBoss6Skill;
							skill_Duration = Config.motorModel.GetSkillDuration();
							item_cd.transform.FindChild("Skill").gameObject.SetActive(true);
							item_cd.transform.FindChild("Skill").GetChild(0).GetComponent<UILabel>().text = skill_Duration + StringConfig.GamePlay_Item_S;
							break;
						case "Skill_09":
							break;
						}
						skill_progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 1;
					}
				}
			}
			break;
			//保存游戏结束状态
		case "GameOver_Back_Button":
			// playBack is set true only when leaving from NormalMode.
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				Config.playBack = true;
			}
			else if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
			{
				Config.playBack = false;
			}
			// The Loading scene is requested first, and the target scene name and mode are written
			// to Config in the same call.
			Application.LoadLevel("Loading");
			Config.rate_display = false;
			Config.sceneName = "HomePage";
			Config.currentMode = SceneMode.HomePageMode;	
			break;
		// Retry reloads the scene that matches the stored scene index; 0, 1 and 2 map to Scene1 to
		// Scene3 and to road index 0 to 2, and any other value leaves sceneName as it was.
		case "GameOver_GoOn_Button":
			StartAnim();
			Application.LoadLevel("Loading");
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				int currentScene = GameStatus.GetCurrentScene();
				switch(currentScene)
				{
				case 0:
					Config.sceneName = "Scene1";
					RoadManager.roadIndex  = 0;
					break;
				case 1:
					Config.sceneName = "Scene2";
					RoadManager.roadIndex  = 1;
					break;
				case 2:
					Config.sceneName = "Scene3";
					RoadManager.roadIndex  = 2;
					break;
				}
				Config.currentMode = SceneMode.GamePlayMode;
			}
			break;
		// Toggling sound also closes the pause panel and resumes the game.
		case "Stop_Sound_Button":
			gift.SetActive(false);
			if(GameStatus.GetSoundStatus())
			{
				stop_sound.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "stop_sound_off";
				GameStatus.SetSoundStatus(false);
			}
			else
			{
				stop_sound.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "stop_sound_on";
				GameStatus.SetSoundStatus(true);
			}
			TweenScale.Begin(stop_Bg,time,new Vector3(1,0,1));
			StartCoroutine(waitStopAnim(stop_Bg));
			Time.timeScale = 1;
			break;
		case "Stop_GoOn_Button":
			gift.SetActive(false);
			TweenScale.Begin(stop_Bg,time,new Vector3(1,0,1));
			StartCoroutine(waitStopAnim(stop_Bg));
			Time.timeScale = 1;
			break;
		// Restart is offered only in NormalMode; earnings so far are banked before the scene
		// reloads.
		case"Stop_Again_Button":
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				TweenScale.Begin(stop_Bg,time,new Vector3(1,0,1));
				StartCoroutine(waitStopAnim(stop_Bg));
				Time.timeScale = 1;
				flushModel();
				Application.LoadLevel("Loading");
				int currentScene = GameStatus.GetCurrentScene();
				switch(currentScene)
				{
				case 0:
					Config.sceneName = "Scene1";
					RoadManager.roadIndex  = 0;
					break;
				case 1:
					Config.sceneName = "Scene2";
					RoadManager.roadIndex  = 1;
					break;
				case 2:
					Config.sceneName = "Scene3";
					RoadManager.roadIndex  = 2;
					break;
				}
				Config.currentMode = SceneMode.GamePlayMode;
			}
			break;
		// Leaving through pause unfreezes time, banks earnings and returns to the home page.
		case"Stop_back_Button":
			Time.timeScale = 1;
			stop_Bg.SetActive(false);
			gift.SetActive(false);
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				Config.playBack = true;
			}
			else if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
			{
				Config.playBack = false;
			}
			flushModel();
			Config.rate_display = false;
			Application.LoadLevel("Loading");//清空关卡和背景
			Config.sceneName = "HomePage";
			Config.currentMode = SceneMode.HomePageMode;
			break;
		case "SaveMe_Button":
			bool danqiBuy = true;
			// With no Gas items the rescue panel stays open and an oil gift purchase starts
			// instead.
			if(GameStatus.GetItemNum(ItemType.Gas) <= 0)
			{
				PaymentManger.GetInstance().StorePayment(PaymentItemType.OilGift);
			}
			else if(danqiBuy == true)
			{
				if(!GameData.GetBool(AchievementType.FirstUseGas.ToString(),false))
				{
					GameData.SetBool(AchievementType.FirstUseGas.ToString(),true);
					Config.achievementCount++;
				}
				addOil();
				saveMe.SetActive(false);
				saveMeShow = false;
				// The rescue count rises before the next outage, so the next panel shows the next
				// price from Config.saveMe.
				ComponentFactory.gamePlayModel.saveMe++;
				//判断原来道具有没有动画，有则打开新动画
				item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
				item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
				item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
				item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
				// Reviving clears the item locks, ends the moto's rescue state, consumes one Gas
				// item and starts an N2O boost that is counted like a used N2O.
				ComponentFactory.motoManager.motoControl.StopSaveMe();
				GameStatus.UseSaveMe();
				GameStatus.UseItem(ItemType.Gas);
				ComponentFactory.motoManager.motoControl.StartN2O();
				ComponentFactory.soundEffect.UsedN2o();
				ComponentFactory.gamePlayModel.danqiCount += 1;
			}
			break;
		// Declining the rescue ends the run like exhausted durability, banking earnings before
		// GameoverAnim; the moto's rescue state was already started when the panel opened.
		case "Cannel":
			if(saveMe.activeSelf == true)//保存游戏结束状态
			{
				gameover = true;
				saveMe.SetActive(false);
				play_gas_distance.SetActive(false);
				saveMeShow = false;
				flushModel();
				GameoverAnim();
				item_cd.transform.FindChild("Item1").gameObject.SetActive(false);
				item_cd.transform.FindChild("Item2").gameObject.SetActive(false);
				item_cd.transform.FindChild("Item4").gameObject.SetActive(false);
			}
			break;
		case "Dialog_Back_Button":
			UIStatusChange(false,false);
			Time.timeScale = 1;
			break;
		// Quantity stays within 1 to 99 by text comparison; the gold figure turns red when it
		// exceeds the stored gold, but its value is not changed here.
		case"Dialog_Left_Button":
			if(dialog_scene.transform.FindChild("Input").GetComponent<UIInput>().value.ToString() != "1")
			{
				dialog_scene.transform.FindChild("Input").GetComponent<UIInput>().value = 
					(int.Parse(dialog_scene.transform.FindChild("Input").GetComponent<UIInput>().value.ToString()) - 1).ToString();
			}
			if(int.Parse(dialog_scene.transform.FindChild("Dialog_Gold_Num").GetComponent<UILabel>().text) >
			   GameStatus.GetTotalGold())
			{
				dialog_scene.transform.FindChild("Dialog_Gold_Num").GetComponent<UILabel>().color = Color.red;
			}
			else
			{
				dialog_scene.transform.FindChild("Dialog_Gold_Num").GetComponent<UILabel>().color = Color.white;
			}
			break;
		case"Dialog_Right_Button":
			if(dialog_scene.transform.FindChild("Input").GetComponent<UIInput>().value.ToString() != "99")
			{
				dialog_scene.transform.FindChild("Input").GetComponent<UIInput>().value = (int.Parse(dialog_scene.transform.FindChild("Input").GetComponent<UIInput>().value.ToString()) + 1).ToString();
			}
			if(int.Parse(dialog_scene.transform.FindChild("Dialog_Gold_Num").GetComponent<UILabel>().text) >
			   GameStatus.GetTotalGold())
			{
				dialog_scene.transform.FindChild("Dialog_Gold_Num").GetComponent<UILabel>().color = Color.red;
			}
			else
			{
				dialog_scene.transform.FindChild("Dialog_Gold_Num").GetComponent<UILabel>().color = Color.white;
			}
			break;
		// buyProps picks the payment item; Phantom maps to GhostGift.
		case"Dialog_Buy_Button":
			switch(buyProps)
			{
			case"Aim":
				PaymentManger.GetInstance().StorePayment(PaymentItemType.AimGift);
				break;
			case"Magnetic":
				PaymentManger.GetInstance().StorePayment(PaymentItemType.MagneticGift);
				break;
			case"Phantom":
				PaymentManger.GetInstance().StorePayment(PaymentItemType.GhostGift);
				break;
			case"N2o":
				PaymentManger.GetInstance().StorePayment(PaymentItemType.N2oGift);
				break;
			}
			break;
		case"Rechargeback_Button":
			UIStatusChange(false,false);
			Time.timeScale = 1;
			break;
		case"Challenge_Button":
			if(Config.gameMode.Equals(GameMode.NormalMode.ToString()))
			{
				Config.playBack = true;
			}
			else if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
			{
				Config.playBack = false;
			}
			Application.LoadLevel("Loading");
			Config.sceneName = "HomePage";
			Config.currentMode = SceneMode.HomePageMode;
			break;
		// After submitting, the Submit button under the GameOver child is hidden.
		case "Submit_Button":
			submit();
			transform.FindChild("GameOver").FindChild("Submit_Button").gameObject.SetActive(false);
			break;
		// Sharing runs only for Chinese, through an Android Java call on the current activity with
		// the saved screenshot path.
		case"Share_Button":
			if(Config.language.Equals("cn"))
			{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("ShareWXFriend", Application.persistentDataPath + "/Screenshot.png");
			}
			break;
		case"DaodanBuy":
			PaymentManger.GetInstance().StorePayment(PaymentItemType.AimGift);
			break;
		case"XitieshiBuy":
			PaymentManger.GetInstance().StorePayment(PaymentItemType.MagneticGift);
			break;
		case"YinshenBuy":
			PaymentManger.GetInstance().StorePayment(PaymentItemType.GhostGift);
			break;
		case"DanqiBuy":
			PaymentManger.GetInstance().StorePayment(PaymentItemType.N2oGift);
			break;
		case"GasBuy":
			PaymentManger.GetInstance().StorePayment(PaymentItemType.OilGift);
			break;
		// Closing the package shrinks it first; waitAnimGoldPackage unpauses and hides it.
		case"CloseGoldPackage":
			TweenScale.Begin(goldPackage,time,new Vector3(0,0,0));
			StartCoroutine(waitAnimGoldPackage());
			break;
		case"GoldBuy":
			PaymentManger.GetInstance().StorePayment(PaymentItemType.GoldGift);
			break;
		}
	}



	/// <summary>
	/// Rewrites the four item counts and the rescue button's Gas count from the stored numbers, so
	/// changes to GameStatus item counts show once it runs.
	/// </summary>
	void RefreshItemNum()
	{
		playitem3.transform.FindChild("Label").GetComponent<UILabel>().text 
		= GameStatus.GetItemNum(ItemType.Aim) + string.Empty;
		playitem2.transform.FindChild("Label").GetComponent<UILabel>().text 
		= GameStatus.GetItemNum(ItemType.Magnetic) + string.Empty;
		playitem1.transform.FindChild("Label").GetComponent<UILabel>().text 
		= GameStatus.GetItemNum(ItemType.Phantom) + string.Empty;
		playitem4.transform.FindChild("Label").GetComponent<UILabel>().text 
		= GameStatus.GetItemNum(ItemType.N2o) + string.Empty;
		saveMe.transform.FindChild("SaveMe_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.SaveMe_Label + "(" + GameStatus.GetItemNum(ItemType.Gas) + ")";
	}

	/// <summary>
	/// Both flags false closes any dialog and re-enables items; otherwise items are locked, sound
	/// pauses and dialog_scene is hidden before being rebuilt when Dialog is true.
	/// </summary>
	void UIStatusChange(bool Dialog,bool Recharge)
	{
		if(Dialog == false && Recharge == false)
		{
			canUseProp = true;
			ComponentFactory.soundEffect.ReplaySound();
		}
		else
		{
			canUseProp = false;
			ComponentFactory.soundEffect.PauseSound();
			dialog_scene.SetActive(false);
		}
		//购买界面启动
		if(Dialog == true)
		{
			if(dialog_scene.activeSelf == false)
			{
				// Opening the dialog banks the run's gold times the gold multiplier and zeroes run
				// gold; a run gold of 100 at 1.2 adds 120.
				GameStatus.ChangeCurrentGold((int)(ComponentFactory.gamePlayModel.gold
				                                   *Config.goldAdditionStatus),true);
				ComponentFactory.gamePlayModel.gold = 0;

				switch(buyProps)
				{
				case "Aim":
					dialog_scene.transform.FindChild("Title").GetComponent<UILabel>().text = StringConfig.PlayItem_aim;
					dialog_scene.transform.FindChild("Dialog_Props").GetComponent<UISprite>().spriteName = "stroe_aim";
					ItemModel item = DataManger.GetInstance().GetItemData(ItemType.Aim);
					dialog_scene.transform.FindChild("Description").GetComponent<UILabel>().text = item.item_cnDesc;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.GamePlay_Gain;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("price").GetComponent<UILabel>().text = item.item_price;
					break;
				case "Magnetic":
					dialog_scene.transform.FindChild("Title").GetComponent<UILabel>().text = StringConfig.PlayItem_xitie;
					dialog_scene.transform.FindChild("Dialog_Props").GetComponent<UISprite>().spriteName = "stroe_xitie";
					ItemModel item2 = DataManger.GetInstance().GetItemData(ItemType.Magnetic);
					dialog_scene.transform.FindChild("Description").GetComponent<UILabel>().text = item2.item_cnDesc;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.GamePlay_Gain;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("price").GetComponent<UILabel>().text = item2.item_price;
					break;
				case "Phantom":
					dialog_scene.transform.FindChild("Title").GetComponent<UILabel>().text = StringConfig.PlayItem_ghost;
					dialog_scene.transform.FindChild("Dialog_Props").GetComponent<UISprite>().spriteName = "stroe_ghost";
					ItemModel item3 = DataManger.GetInstance().GetItemData(ItemType.Phantom);
					dialog_scene.transform.FindChild("Description").GetComponent<UILabel>().text = item3.item_cnDesc;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.GamePlay_Gain;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("price").GetComponent<UILabel>().text = item3.item_price;
					break;
				case "N2o":
					dialog_scene.transform.FindChild("Title").GetComponent<UILabel>().text = StringConfig.PlayItem_n2o;
					dialog_scene.transform.FindChild("Dialog_Props").GetComponent<UISprite>().spriteName = "stroe_n2o";
					ItemModel item4 = DataManger.GetInstance().GetItemData(ItemType.N2o);
					dialog_scene.transform.FindChild("Description").GetComponent<UILabel>().text = item4.item_cnDesc;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.GamePlay_Gain;
					dialog_scene.transform.FindChild("Dialog_Buy_Button").FindChild("price").GetComponent<UILabel>().text = item4.item_price;
					break;
				}
				// The dialog is filled for buyProps, then shown and scaled in; an unknown buyProps
				// shows it with its old contents.
				dialog_scene.SetActive(true);
				TweenScale.Begin(dialog_scene,time,new Vector3(1,1,1));
			}
		}
		else
		{
			// Closing shrinks the dialog and deactivates it after time.
			if(dialog_scene.activeSelf == true)
			{
				TweenScale.Begin(dialog_scene,time,new Vector3(0,0,0));
				StartCoroutine(waitAnim(dialog_scene));
			}
		}
	}

	/// <summary>
	/// Deactivates the pause panel once its shrink tween has played.
	/// </summary>
	IEnumerator waitStopAnim(GameObject gameObject)
	{
		yield return new WaitForSeconds(time);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the network notice two seconds after submit shows it.
	/// </summary>
	IEnumerator waitDialog()
	{
		yield return new WaitForSeconds(2f);
		dialog.SetActive(false);
	}

	/// <summary>
	/// Sets the local rotation and returns the same object, so the call can be passed straight into
	/// a tween.
	/// </summary>
	GameObject beforeRotation(GameObject oj,float x,float y,float z)
	{
		oj.transform.localRotation = Quaternion.Euler(x,y,z);
		return oj;
	}

	/// <summary>
	/// Restores full alpha after time, completing one blink started by the one-second tick.
	/// </summary>
	IEnumerator waitItemAlpha(GameObject gameObject)
	{
		yield return new WaitForSeconds(time);
		TweenAlpha.Begin(gameObject,time,1);
	}

	/// <summary>
	/// Waits for the panel tweens so the screenshot shows the finished game-over layout.
	/// </summary>
	IEnumerator waitSharePhoto()
	{
		yield return new WaitForSeconds(time);
		Application.CaptureScreenshot("Screenshot.png");
	}

	void addOil()
	{
		// Refuelling closes the rescue panel if it is open, clears the item locks, ends the moto's
		// rescue state and clears saveMeShow.
		saveMe.transform.FindChild("Progress Bar").FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
		//加油界面关闭
		if(saveMe.activeSelf == true)
		{
			saveMe.SetActive(false);
			item1_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
			item2_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
			item3_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
			item4_Progress.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
		}
		saveMeShow = false;
		ComponentFactory.motoManager.motoControl.StopSaveMe();
		// Adds a Config.oil share of the life, capped at the life; with a life of 500 and oil 0.3,
		// fuel 420 becomes 570, then 500.
		second = second + (int)(Config.motorModel.GetMotoLife() * Config.oil);
		if(second > Config.motorModel.GetMotoLife())
		{
			second = (int)Config.motorModel.GetMotoLife();
		}
		Gas_Label.text = ((int)(second * 100 / Config.motorModel.GetMotoLife())).ToString();
		// The gauge is animated up by Update instead of jumping to the new value.
		addOilBool = true;
		Config.isAddOilRoad = false;
	}

	/// <summary>
	/// Starts a magic period once: gold_process is reset and magic_Bg flashes to 0.85 alpha over
	/// 0.3 s.
	/// </summary>
	void magic()
	{
		intMagic = false;
		ComponentFactory.gamePlayModel.gold_process = 0;
		TweenColor.Begin(magic_Bg,0.3f,new Color(1,1,1,0.85f));
		StartCoroutine(waitMagic());
	}
	//闪烁
	IEnumerator waitMagic()
	{
		// After the flash it fades back and the road manager starts the magic road.
		yield return new WaitForSeconds(0.3f);
		TweenColor.Begin(magic_Bg,0.3f,new Color(1,1,1,0));
		ComponentFactory.roadManager.StartMagicRoad();
	}

	/// <summary>
	/// Banks the run's gold, bounty and diamonds into storage and zeroes them, so the HUD sum is
	/// unchanged and a second call adds nothing for those three; wrecked cars are added to the
	/// stored count.
	/// </summary>
	void flushModel()
	{
		GameStatus.ChangeCurrentGold(ComponentFactory.gamePlayModel.gold,true);
		ComponentFactory.gamePlayModel.gold = 0;
		GameStatus.ChangeCurrentReward(ComponentFactory.gamePlayModel.bounty,true);
		ComponentFactory.gamePlayModel.bounty = 0;
		GameStatus.ChangeCurrentJewel(ComponentFactory.gamePlayModel.jewel,true);
		ComponentFactory.gamePlayModel.jewel = 0;
		GameStatus.AddCurrentCrashCar(ComponentFactory.gamePlayModel.destoryCar);
	}

	/// <summary>
	/// With a network nothing further happens here; without one the disconnect notice shows for two
	/// seconds.
	/// </summary>
	void submit()
	{
		if(GameStatus.NetWorkStatus())
		{
		}
		else
		{
			dialog.SetActive(true);
			dialog.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.Dialog_NetWork_disconnect;
			StartCoroutine(waitDialog());
		}
	}

	//判断礼物
	int bossChallengeNum()
	{
		// Returns the first index from 0 to 4 whose blacklist status is 2, or 5 when none is.
		for (int i = 0; i < 5; i++) 
		{
			if(GameStatus.GetBlackListStatus(i) == 2)
			{
				return i;
			}
		}
		return 5;
	}

	/// <summary>
	/// Marks blacklist entry index as 2 if it was 1, then adds a scaled bonus to the challenge
	/// result text.
	/// </summary>
	void gife(int index)
	{
		int random = Random.Range(3,7);
		int randomJB = Random.Range(0,10);
		// random is 3 to 6 and randomJB 0 to 9; values 7, 8 or 9, three in ten, pay bounty and the
		// rest pay gold.
		if(GameStatus.GetBlackListStatus(index) == 1)
		{
			GameStatus.ChangeBlackListStatus(index,2);
		}
		//更改文本,boss有钱金币奖励增加总数
		if(randomJB > 6)
		{
			// The payout is the boss amount times (1 + random/10), so 1.3 to 1.6 times; a boss
			// gold of 1000 with random 4 pays 1400.
			random = (int)(Config.bossModel.boss_winReward * (1+random/10f));
			UILabel jiangli = challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>();
			jiangli.text += StringConfig.Challenge_Success2_Label + random;
			GameStatus.ChangeCurrentReward(random,true);
		}
		else
		{
			random = (int)(Config.bossModel.boss_gold * (1+random/10f));
			UILabel jiangli = challenge_gameOver.transform.FindChild("Challenge_Bg").FindChild("Label").GetComponent<UILabel>();
			jiangli.text += StringConfig.Challenge_Success3_Label + random;
			GameStatus.ChangeCurrentGold(random,true);
		}
	}

	/// <summary>
	/// Time is unfrozen before waiting, because WaitForSeconds runs on scaled time and would never
	/// finish while timeScale is 0.
	/// </summary>
	IEnumerator waitAnimGoldPackage()
	{
		Time.timeScale = 1;
		yield return new WaitForSeconds(time);
		goldPackage.SetActive(false);
		saveMeShow = false;
	}
}
