/*
 * Keeps the game's display texts in public static string fields and fills them all at once from
 * the language method. The fields start as null and this class gives them values only inside
 * language, so it has to run before anything reads them. Exactly "cn" picks the Chinese table;
 * every other code takes the second branch, which is mostly English but keeps many entries in
 * Chinese and skips a few fields. A later call overwrites whatever the chosen branch assigns and
 * leaves the rest as they were.
 */
using UnityEngine;

/// <summary>
/// Only static members, so there is one shared copy of every text; after language is called again,
/// any reader that looks a field up sees the new value.
/// </summary>
public class StringConfig {
	
	/// <summary>
	/// All twenty HomePage fields are set in both branches, so a language switch replaces every one
	/// of them, though some second-branch values are still Chinese.
	/// </summary>
	public static string HomePage_Start;
	public static string HomePage_QuickStart;
	public static string HomePage_Upgrade;
	public static string HomePage_Setting;
	public static string HomePage_Sound;
	public static string HomePage_SoundUp;
	public static string HomePage_SoundDown;
	public static string HomePage_Exit;
	public static string HomePage_BlackList;
	public static string HomePage_Racking;
	public static string HomePage_Recharge;
	public static string HomePage_Achievement;
	public static string HomePage_Popularize_Label; 
	/// <summary>
	/// The two URL fields get a different store link per branch, so the link held here depends only
	/// on the language code last passed in.
	/// </summary>
	public static string HomePage_tightropeUrl; 
	public static string HomePage_basketballUrl; 
	public static string HomePage_Help;
	public static string HomePage_Custom;
	public static string HomePage_CustomDesc;
	public static string HomePage_Exchange;
	public static string HomePage_PackageBuy;

	//选择摩托
	public static string ChooseMoto_BuyMoto;
	/// <summary>
	/// Stat captions for the bike screen; in cn the two-character captions, such as tank and
	/// durability, are padded with inner spaces, while the English ones are not.
	/// </summary>
	public static string ChooseMoto_speedProgress;
	public static string ChooseMoto_accProgress;
	public static string ChooseMoto_tankProgress;
	public static string ChooseMoto_durableProgress;
	public static string ChooseMoto_skillLabel;
	public static string ChooseMoto_lockLabel;

	//黑名单
	public static string BlackList_TitleTop;
	/// <summary>
	/// In cn the description is split over BlackList_Desc to Desc4. The second branch writes the
	/// whole sentence into BlackList_Desc and never assigns Desc2 to Desc4, so after a non-cn call
	/// they are null if cn never ran, or still hold the cn fragments if it did.
	/// </summary>
	public static string BlackList_Reward;
	public static string BlackList_Desc;
	public static string BlackList_Desc2;
	public static string BlackList_Desc3;
	public static string BlackList_Desc4;
	public static string BlackList_BountyNeed;
	public static string BlackList_GoldNeed;
	public static string BlackList_Win_Label;
	public static string BlackList_Challenge_Label;	

	//设置
	public static string Settings_Sound;
	/// <summary>
	/// Labels for the three quality levels Low, Medium and High; both branches set all three.
	/// </summary>
	public static string Settings_Low;
	public static string Settings_Medium;
	public static string Settings_High;

	//配置界面
	public static string Configure_Map_LockRequireLabel;
	public static string Configure_Map_LockLabel;
	public static string Configure_Props_Buy;	
	public static string Configure_Garage;
	public static string Configure_StartGame;	
	//礼包弹出界面
	public static string Configure_LiBao_Props;
	/// <summary>
	/// A unit word in cn; the second branch sets it to an empty string rather than leaving it null.
	/// </summary>
	public static string Configure_LiBao_Props_Unit;
	public static string Configure_LiBao_Status;
	public static string Configure_LiBao_Moto;
	public static string Configure_Aim;
	public static string Configure_Magnetic;
	public static string Configure_Phantom;
	public static string Configure_N2o;	
	public static string Configure_GoldAddition;
	public static string Configure_DistanceAddition;
	/// <summary>
	/// Bike names are numbered 2 to 8; there is no Configure_Moto1 field.
	/// </summary>
	public static string Configure_Moto2;
	public static string Configure_Moto3;
	public static string Configure_Moto4;
	public static string Configure_Moto5;
	public static string Configure_Moto6;
	public static string Configure_Moto7;
	public static string Configure_Moto8;
	/// <summary>
	/// Declared with the pop-up texts; the cn branch sets them in that block, the second branch
	/// near its very end, and both use the same Chinese text. The order does not matter because no
	/// assignment reads another field of this class.
	/// </summary>
	public static string Configure_Usegold;
	public static string Configure_UseReward;
	
	//成就
	public static string Achievement_Title_Label;
	public static string Achievement_Receive_Label;
	public static string Achievement_Receive_Button;
	public static string Achievement_Reward_Label;
	
	//充值
	public static string Recharge_Title_Label1;
	public static string Recharge_Title_Label2;
	public static string Recharge_Title_Label3;
	public static string Recharge_Gift_Label; 
	public static string Recharge_Restore;
	
	//任务
	public static string Date_Title_Label;
	public static string Date_Reward_Label;
	public static string Date_Complete_Label;
	public static string Date_NoComplete_Label;
	
	//弹窗
	public static string Dialog_Balance_Gold;
	/// <summary>
	/// Dialog_BossCondition is the one dialog text that stays Chinese in both branches; the other
	/// seven dialog fields get English in the second branch.
	/// </summary>
	public static string Dialog_Balance_Bounty;
	public static string Dialog_Balance_Diamond;

	public static string Dialog_UnLock_Success;
	public static string Dialog_Scene_Locked;
	public static string Dialog_NetWork_disconnect;
	public static string Dialog_Recharge_NetWork_Disconnect;
	public static string Dialog_BossCondition;
	
	//道具
	public static string PropsDialog_Num;
	
	//挑战界面
	public static string Challenge_PlayerName;
	/// <summary>
	/// Challenge_Success1 to 3 begin with a newline in cn; the second branch puts a "Challenge
	/// Success" line before the newline on 1 and 2, and keeps Success3 and the three item texts in
	/// Chinese with a heading line of their own.
	/// </summary>
	public static string Challenge_Success_Btn;
	public static string Challenge_Success1_Label;
	public static string Challenge_Success2_Label;
	public static string Challenge_Success3_Label;
			
	/// <summary>
	/// The cn item texts end with "X " including a space, the second-branch ones end right after
	/// the X, so anything joined after them is spaced differently.
	/// </summary>
	public static string Challenge_SuccessAim;
	public static string Challenge_SuccessMagnetic;
	public static string Challenge_SuccessPhantom;
	public static string Challenge_Fail_Btn;
	public static string Challenge_Fail_Label;
	
	//游戏结束
	public static string GameOver_Play_label;
	public static string GameOver_Distance_Label;
	public static string GameOver_Total_Label;
	public static string GameOver_Submit_Score;
	public static string GameOver_Submit_Bounty;
	public static string GameOver_Share_Label;
	
	//SaveMe
	public static string SaveMe_Label;
	public static string SaveMe_cannel;	
	
	//GamePlay
	public static string GamePlay_GasStation_Label;
	public static string GamePlay_Gain;
	public static string GamePlay_PayDialog_Buy;
	public static string GamePlay_PayDialog_LoadData;
	public static string GamePlay_PayDialog_Network;
	public static string GamePlay_PayDialog_Success;
	public static string GamePlay_PayDialog_Failed;
	public static string GamePlay_PayDialog_Init;
	/// <summary>
	/// GamePlay_Item_S is a seconds suffix, 秒 in cn and S otherwise; GamePlay_Gain stays Chinese in
	/// both branches.
	/// </summary>
	public static string GamePlay_Item_S;

	//新手礼包
	public static string NewPack_Top_Label;
	public static string NewPack_Gift_Label;	
	
	//评分
	public static string RateView_Title;         //标题
	public static string RateView_desc;   // 评价描述
	public static string Rate_button;     	  // 评价按钮名称
	
	//排行榜
	public static string Ranking_Title_Label; 
	public static string Ranking_Distance_Label;
	public static string Ranking_Bounty_Label;
	public static string Ranking_Network;
	public static string Ranking_Server_Error;
	
	//强化界面
	public static string Strongthen_OneClick;
	public static string Strongthen_OneClickDesc;
	/// <summary>
	/// The only text taken from outside this class; it is a snapshot made when language runs, see
	/// the assignment there.
	/// </summary>
	public static string Strongthen_OneClickDescNum;
	public static string Strongthen_OneClickDescLabel;
	public static string Strongthen_Pay;
	
	//道具名称
	public static string PlayItem_aim;
	/// <summary>
	/// PlayItem_aim carries its pack size in the text, x10 in cn and x5 in the second branch; the
	/// other three read x5 in both, all in Chinese.
	/// </summary>
	public static string PlayItem_xitie;
	public static string PlayItem_ghost;
	public static string PlayItem_n2o;
	
	//payment
	public static string PaymentSuccessForNewGift;
	/// <summary>
	/// Each payment text spells out its rewards, and the branches disagree on several: the oil gift
	/// reads x3 in cn and x5 otherwise, the aim gift x10 against x5, and the gold gift 15 against
	/// 10 per item. Keeping a text in step with a reward change means editing both branches.
	/// </summary>
	public static string PaymentSuccessForGoldGift;
	public static string PaymentSuccessForNormalGift;
	public static string PaymentSuccessForCoinsGift;
	public static string PaymentSuccessForAimGift;
	public static string PaymentSuccessForMagneticGift;
	public static string PaymentSuccessForGhostGift;	
	public static string PaymentSuccessForN2oGift;	
	public static string PaymentSuccessForOilGift;
	public static string PaymentSuccessForStrongthen;	
	
	/// <summary>
	/// Declared apart from the other SaveMe fields but set beside SaveMe_Label in both branches;
	/// its value holds a newline between two sentences.
	/// </summary>
	public static string SaveMe_description;
	
	//暂停界面
	public static string Stop_back;         //返回主界面
	/// <summary>
	/// Pause-menu texts; the cn branch sets them near the top, the second branch right after the
	/// SaveMe texts.
	/// </summary>
	public static string Stop_again;                //再来一次
	public static string Stop_resume;                //继续
	public static string Stop_sound;   //背景音乐开关
	
	/// <summary>
	/// Both branches assign the same Chinese text.
	/// </summary>
	public static string Reward_hit;   //赏金提示
	
	//电信
	public static string Dianxin_shengming;   
	/// <summary>
	/// Only the cn branch assigns these two; after a non-cn call they are null if cn never ran,
	/// otherwise they keep the cn text.
	/// </summary>
	public static string Dianxin_title;  

	//兑换码
	public static string HasExchangeCode;
	/// <summary>
	/// Results for redeeming an exchange code.
	/// </summary>
	public static string NoExchangeCode1;
	/// <summary>
	/// NoExchangeCode1 to 5 each list a fixed reward set, such as gold x3000 for 1 and 2 and x5000
	/// for 3, with the same amounts in both branches.
	/// </summary>
	public static string NoExchangeCode2;
	public static string NoExchangeCode3;
	public static string NoExchangeCode4;
	public static string NoExchangeCode5;
	public static string NoMatchExchangeCode;

	/// <summary>
	/// Branches on language.Equals("cn"), an ordinal, case-sensitive comparison: "cn" picks the
	/// first table, while "CN" or "zh" fall into the second. A null argument throws
	/// NullReferenceException before any field changes. Nothing is reset first, so a field the
	/// chosen branch skips keeps its earlier value; BlackList_Desc2 to Desc4 and the two Dianxin
	/// fields are the ones only the cn branch sets.
	/// </summary>
	public static void language(string language){
		if(language.Equals("cn")){			
			HomePage_Start="开始";
			HomePage_QuickStart="终极挑战";
			HomePage_Upgrade="强化升级";
			HomePage_Setting="设置";			
			HomePage_Sound="声 音";
			HomePage_SoundUp="声音  开";
			HomePage_SoundDown="声音  关";
			HomePage_Exit="退出";
			HomePage_BlackList="黑名单";
			HomePage_Racking="排行榜";
			HomePage_Recharge="充值";
			HomePage_Achievement="成就";			

			HomePage_Popularize_Label="更多精品游戏";
			HomePage_Help="帮 助";
			HomePage_Custom="客 服";
			// Three contact lines joined by \n; the second branch assigns the same text.
			HomePage_CustomDesc="客服电话：13800000000\nQQ交流群：100000000\n客服邮箱：service@mail.example";
			HomePage_Exchange="兑 换";
			HomePage_PackageBuy="立即获取";
			
			HomePage_tightropeUrl="http://www.wandoujia.com/apps/com.evletra.tightrope";
			HomePage_basketballUrl="http://www.wandoujia.com/apps/com.evletra.basketball";
			
			//暂停界面
			Stop_back="退出";         //返回主界面
			Stop_again="再来一次";                //再来一次
			Stop_resume="继续游戏";                //继续
			Stop_sound="音乐开关";  
			
			//摩托车购买
			ChooseMoto_BuyMoto="解锁";     
			//摩托车购买界面
			ChooseMoto_speedProgress="最高速度";
			ChooseMoto_accProgress="加速性能";
			ChooseMoto_tankProgress="油    箱";
			ChooseMoto_durableProgress="耐    久";	
			ChooseMoto_skillLabel="特 殊 技 能";
			ChooseMoto_lockLabel="解锁条件";
			//黑名单Top
			BlackList_TitleTop="悬赏黑名单 TOP5";
			BlackList_Reward="获得奖励：";
			BlackList_Desc="如果您挑战成功，";	
			BlackList_Desc2="必将获取道具";	
			BlackList_Desc3="，还有几率赢得大量";	
			BlackList_Desc4="金币，赏金，BOSS所拥有的战车！";	
			//黑名单赏金条件
			BlackList_BountyNeed="赏金条件";
			//黑名单金币条件
			BlackList_GoldNeed="消耗金币";
			//黑名单败北
			BlackList_Win_Label="败北";
			//黑名单挑战
			BlackList_Challenge_Label="挑战";
			//设置音效size
			Settings_Sound="声音开关";
			//设置画质size
			Settings_Low="流畅画质";
			Settings_Medium="高清画质";
			Settings_High="超清画质";
			//配置界面上解锁局数提示
			Configure_Map_LockRequireLabel="解锁条件";
			Configure_Map_LockLabel="解锁";
			//道具购买
			Configure_Props_Buy="购买";
			Configure_Garage="进入车库";
			//出发 -- 开始按钮
			Configure_StartGame="准备完毕 GO";
			//礼包弹出界面道具
			Configure_LiBao_Props="获得道具";
			Configure_LiBao_Props_Unit="个";
			//加成界面
			Configure_LiBao_Status="本局获得状态";
			//礼包弹出界面摩托车
			Configure_LiBao_Moto="本局使用摩托";
			//礼包弹出界面道具名称
			Configure_Aim="响尾蛇飞弹";
			Configure_Magnetic="磁力装置";
			Configure_Phantom="幻影系统";
			Configure_N2o="超级氮气";
			Configure_GoldAddition="金币加成";
			Configure_DistanceAddition="赏金加成";
			Configure_Usegold="消耗金币";
			Configure_UseReward="赏金达到";
			//礼包弹出界面摩托车名称
			Configure_Moto2="路霸";
			Configure_Moto3="怒火";
			Configure_Moto4="飓风";
			Configure_Moto5="烈焰";
			Configure_Moto6="犀牛";
			Configure_Moto7="闪灵";
			Configure_Moto8="雷霆";
			
			//成就
			Achievement_Title_Label="成  就";
			Achievement_Receive_Label="已领取";
			Achievement_Receive_Button="领取";
			Achievement_Reward_Label="每局";
			
			//充值
			Recharge_Title_Label1="首冲豪礼 奖励翻倍";
			Recharge_Title_Label2="首次充值任意金额均获双倍奖励";
			Recharge_Title_Label3="充值";
			Recharge_Gift_Label="赠";
			Recharge_Restore="恢复购买";
			//任务
			Date_Title_Label="任务";
			Date_Reward_Label="奖励";
			Date_Complete_Label="已完成";
			Date_NoComplete_Label="未完成";
			
			//弹窗
			Dialog_Balance_Gold="您的金币不足，请先到商城中购买";
			Dialog_Balance_Bounty="您的悬赏赏金太低";
			Dialog_Balance_Diamond="您的宝石不足,请先充值";
			Dialog_UnLock_Success="解锁成功";
			Dialog_Scene_Locked="该场景未解锁，请先解锁场景"; 			
			Dialog_NetWork_disconnect="未连接网络，无法提交成绩";
			Dialog_Recharge_NetWork_Disconnect="未连接网络，请先开启网络";
			Dialog_BossCondition="上一个BOSS未挑战成功，请先挑战";
			
			//道具标签
			PropsDialog_Num="数量";
			
			//挑战界面
			Challenge_PlayerName="玩家";
			Challenge_Success_Btn="挑战成功";
			Challenge_Success1_Label="\n获得boss专属摩托车";
			Challenge_Success2_Label="\n获得赏金奖励";
			Challenge_Success3_Label="\n获得金币奖励";
			Challenge_SuccessAim ="获得奖励响尾蛇飞弹 X ";
			Challenge_SuccessMagnetic ="获得奖励磁力装置 X ";
			Challenge_SuccessPhantom ="获得奖励幻影系统 X ";
			Challenge_Fail_Btn="挑战失败";
			Challenge_Fail_Label="没有获得奖励";

			//游戏结束
			GameOver_Play_label="油站加成";
			GameOver_Distance_Label="距离加成";
			GameOver_Total_Label="总计";
			GameOver_Submit_Score="提交分数";
			GameOver_Submit_Bounty="提交赏金";
			GameOver_Share_Label="炫耀";
			
			
			//SaveMe
			SaveMe_Label="使用";
			SaveMe_description="您好，请问是否使用油箱X1，继续行驶？\n使用油箱后，可以获得一个神秘道具的帮助";
			SaveMe_cannel="放 弃";
			
					
			//GamePlay
			GamePlay_GasStation_Label="加油站:";
			GamePlay_PayDialog_Buy="正在连接服务器，请稍后";
			GamePlay_PayDialog_LoadData="正在加载数据，请稍后";
			GamePlay_PayDialog_Network="请打开网络后再购买";
			GamePlay_PayDialog_Success="购买成功";
			GamePlay_PayDialog_Failed="购买失败";
			GamePlay_PayDialog_Init="初始化购买，稍后请重新点击";
			GamePlay_Item_S="秒";
			GamePlay_Gain="获取";
			
			//新手礼包
			NewPack_Top_Label="新手礼包";
			NewPack_Gift_Label="赠送：";
			
			//兑换码
			HasExchangeCode="您已兑换过同类兑换码！";
			NoExchangeCode1="获得金币x3000，响尾蛇飞弹x3，磁力装置x1，油箱x1！";
			NoExchangeCode2="获得金币x3000，响尾蛇飞弹x3，超级氮气x1，油箱x1！";
			NoExchangeCode3="获得金币x5000,响尾蛇飞弹x5,超级氮气x2,幻影系统x1,油箱x1！";
			NoExchangeCode4="获得赏金x300，响尾蛇飞弹x3，磁力装置x1，油箱x1！";
			NoExchangeCode5="获得赏金x500，响尾蛇飞弹x5，超级氮气x1，油箱x1！";
			NoMatchExchangeCode="请输入正确的兑换码！";
			
			//评分
			RateView_Title="谢谢您";
			RateView_desc="耽误您1分钟时间，给我们个5星好评，您的支持是对我们最大的鼓励.";
			Rate_button="去评价";

			//排行榜
			Ranking_Title_Label="排行榜";
			Ranking_Distance_Label="距离排行榜";
			Ranking_Bounty_Label="赏金排行榜";
			Ranking_Network="未连接网络";
			Ranking_Server_Error="服务器异常，请稍后再试";
			
			//强化界面
			Strongthen_OneClick="一键强化";
			Strongthen_OneClickDesc="所有项目满级强化，2折惊爆价仅需";
			// Concatenating with "" turns Config.strongthenMoney into text at the moment language
			// runs, so a later change to that value is not seen here until language is called
			// again; the second branch does the same.
			Strongthen_OneClickDescNum=Config.strongthenMoney+"";
			Strongthen_OneClickDescLabel="元";			
			Strongthen_Pay="消 耗";
			
			//道具名称
			PlayItem_aim="响尾蛇飞弹x10";
			PlayItem_xitie="磁力装置x5";
			PlayItem_ghost="幻影系统x5";
			PlayItem_n2o="超级氮气x5";
			
			//payment
			PaymentSuccessForNewGift="购买成功，终极挑战已经解锁，获得金币x3880,赏金x888,响尾蛇飞弹x3,磁力装置x1,幻影系统x1,超级氮气x1";
			PaymentSuccessForGoldGift="购买成功，获得金币x150000,响尾蛇飞弹x15,幻影系统x15,超级氮气x15,油箱x3";
			PaymentSuccessForNormalGift="购买成功，获得金币x58888,响尾蛇飞弹x8,幻影系统x8,超级氮气x8,油箱x1";
			PaymentSuccessForCoinsGift="购买成功，获得金币x10000";
			PaymentSuccessForAimGift="购买成功，获得响尾蛇飞弹x10";
			PaymentSuccessForMagneticGift="购买成功，获得磁力装置x5";
			PaymentSuccessForGhostGift="购买成功，获得幻影系统x5";
			PaymentSuccessForN2oGift="购买成功，获得超级氮气x5";
			PaymentSuccessForOilGift="购买成功，获得油箱x3";
			PaymentSuccessForStrongthen="全部强化完成";
			
			//赏金达到提示
			Reward_hit="赏金达到一定条件，可以开启新的地图区域、挑战Boss等多项用途";
						
			//电信
			Dianxin_title="免责声明：";
			Dianxin_shengming="本游戏版权归东霖柏鸿(北京)科技有限公司所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，炫彩公司(中国电信)对此不承担任何法律责任。"; 
					
		}else{
			// Reached for any code other than exactly "cn". Several values here are still Chinese,
			// for example HomePage_QuickStart and HomePage_Upgrade, and HomePage_Custom and
			// HomePage_Exchange lack the inner space of their cn versions.
			HomePage_Start="Play";
			HomePage_QuickStart="终极挑战";
			HomePage_Upgrade="强化升级";
			HomePage_Setting="Setting";			
			HomePage_Sound="Sound";
			HomePage_SoundUp="Sound  On";
			HomePage_SoundDown="Sound  Off";
			HomePage_Exit="Exit";
			HomePage_BlackList="BlackList";
			HomePage_Racking="Rank";
			HomePage_Recharge="Recharge";
			HomePage_Achievement="Achievement";			
			
			
			HomePage_Popularize_Label="Featured Game";
			HomePage_Help="Help";
			HomePage_Custom="客服";
			HomePage_CustomDesc="客服电话：13800000000\nQQ交流群：100000000\n客服邮箱：service@mail.example";
			HomePage_Exchange="兑换";
			HomePage_PackageBuy="立即获取";
			HomePage_tightropeUrl="http://market.android.com/details?id=com.evletra.tightrope";
			HomePage_basketballUrl="http://market.android.com/details?id=com.evletra.basketball";
			
			//摩托车购买
			ChooseMoto_BuyMoto="Buy";
			//摩托车购买界面
			ChooseMoto_speedProgress="Limit Speed";
			ChooseMoto_accProgress="Acceleration";
			ChooseMoto_tankProgress="Fuel Tank";
			ChooseMoto_durableProgress="Durability";			
			ChooseMoto_skillLabel="Skill";
			ChooseMoto_lockLabel="Unlock Condition";
			
			//黑名单Top
			BlackList_TitleTop="BlackList TOP 5";
			BlackList_Reward="获得奖励:";
			// The whole sentence goes into one field; Desc2 to Desc4 are not touched in this
			// branch.
			BlackList_Desc="如果您挑战成功，将有几率获得大量金币，赏金以及BOSS所拥有的战车！";
			//黑名单赏金条件
			BlackList_BountyNeed="Condition";
			//黑名单金币条件
			BlackList_GoldNeed="Cost";
			//黑名单败北
			BlackList_Win_Label="Defeat";
			//黑名单挑战
			BlackList_Challenge_Label="Racing";
			//设置音效size
			Settings_Sound="Sound";
			//设置画质size
			Settings_Low="Low Quality";
			Settings_Medium="Middle Quality";
			Settings_High="High Quality";
			//配置界面上解锁局数提示
			Configure_Map_LockRequireLabel="Unlock Condition";
			Configure_Map_LockLabel="Unlock";
			//道具购买
			Configure_Props_Buy="Buy";
			Configure_Garage="Garage";
			//出发 -- 开始按钮
			Configure_StartGame="Ready GO";
			//礼包弹出界面道具
			Configure_LiBao_Props="Get Items";
			// Set to an empty string, unlike the unit word of the cn branch.
			Configure_LiBao_Props_Unit="";
			//加成界面
			Configure_LiBao_Status="Addition for this time";
			//礼包弹出界面摩托车
			Configure_LiBao_Moto="Use moto for this time";
			//礼包弹出界面道具名称
			Configure_Aim="Missile";
			Configure_Magnetic="Magnetic System";
			Configure_Phantom="Phantom System";
			Configure_N2o="N2o System";
			Configure_GoldAddition="Coins Addition";
			Configure_DistanceAddition="Reward Addition";
			//礼包弹出界面摩托车名称
			Configure_Moto2="Lightning";
			Configure_Moto3="Fire";
			Configure_Moto4="Wind";
			Configure_Moto5="Flames";
			Configure_Moto6="Rhinoceros";
			Configure_Moto7="Ghost";
			Configure_Moto8="Thunderbolt";
	
			//成就
			Achievement_Title_Label="Achievement";
			Achievement_Receive_Label="Received";
			Achievement_Receive_Button="Receive";
			Achievement_Reward_Label="Every Round";
			
			//充值
			Recharge_Title_Label1="First Recharge,Double gifts";
			Recharge_Title_Label2="Given double reward for first recharge any amount";
			Recharge_Title_Label3="Recharge";
			Recharge_Gift_Label="Award";
			Recharge_Restore="ReStore";
			//任务
			Date_Title_Label="Mission";
			Date_Reward_Label="Award";
			Date_Complete_Label="Finished";
			Date_NoComplete_Label="UnFinished";
			
			//弹窗
			Dialog_Balance_Gold="Your coins is not enough, please recharge.";
			Dialog_Balance_Bounty="Your rewards too low";
			Dialog_Balance_Diamond="Your jewels is not enough, please recharge.";
			Dialog_UnLock_Success="Unlock Success";
			Dialog_Scene_Locked="The scene is locked!"; 
			Dialog_NetWork_disconnect="No network, unable to submit score";
			Dialog_Recharge_NetWork_Disconnect="No network，Please try again";
			Dialog_BossCondition="上一个BOSS未挑战成功，请先挑战";
			
			//道具标签
			PropsDialog_Num="Amount";
			
			//挑战界面
			Challenge_PlayerName="Player";
			Challenge_Success_Btn="Challenge Success";
			Challenge_Success1_Label="Challenge Success\nGet Boss Moto";
			Challenge_Success2_Label="Challenge Success\nGet Rewards";
			Challenge_Success3_Label="挑战成功\n获得金币奖励";
			Challenge_SuccessAim ="挑战成功\n获得奖励响尾蛇飞弹X";
			Challenge_SuccessMagnetic ="挑战成功\n获得奖励磁力装置X";
			Challenge_SuccessPhantom ="挑战成功\n获得奖励幻影系统X";
			Challenge_Fail_Btn="Challenge Fail";
			Challenge_Fail_Label="Challenge Fail\nNo Rewards";

			//游戏结束
			GameOver_Play_label="Gas Station Award";
			GameOver_Distance_Label="Distance Award";
			GameOver_Total_Label="Total";
			GameOver_Submit_Score="Submit HighScore";
			GameOver_Submit_Bounty="Submit Record";
			GameOver_Share_Label="Share";
			
			
			//SaveMe
			SaveMe_Label="SaveMe";
			SaveMe_description="Use a Fuel Tank X1 to ride on?\nThe Fuel Tank also brings a mystery item.";
			SaveMe_cannel="Give Up";
			
			//暂停界面
			Stop_back="Exit";
			Stop_again="Again";
			Stop_resume="Resume";
			Stop_sound="Music";
			
			//兑换码
			HasExchangeCode="A code of this kind was already redeemed!";
			NoExchangeCode1="Gold x3000, Missile x3, Magnetic System x1, Fuel Tank x1!";
			NoExchangeCode2="Gold x3000, Missile x3, N2o System x1, Fuel Tank x1!";
			NoExchangeCode3="Gold x5000, Missile x5, N2o System x2, Phantom System x1, Fuel Tank x1!";
			NoExchangeCode4="Reward x300, Missile x3, Magnetic System x1, Fuel Tank x1!";
			NoExchangeCode5="Reward x500, Missile x5, N2o System x1, Fuel Tank x1!";
			NoMatchExchangeCode="Please enter a correct exchange code!";
			
			
			//GamePlay
			GamePlay_GasStation_Label="Gas Station:";
			GamePlay_PayDialog_Buy="Now Connection Server,Please Wait";
			GamePlay_PayDialog_LoadData="Now Loading Data,Please Wait";
			GamePlay_PayDialog_Network="Please Check Network.";
			GamePlay_PayDialog_Success="Success!";
			GamePlay_PayDialog_Failed="Failed,Please try again.";
			GamePlay_PayDialog_Init="InitAlize purchase,Please close dialog try again";
			GamePlay_Item_S="S";
			
			//新手礼包
			NewPack_Top_Label="Freshman Gift";
			NewPack_Gift_Label="Give：";
			
			
			//评分
			RateView_Title="Thank you";
			RateView_desc="Can spare you 1 minutes ? Give us 5 stars praise, your support is our greatest encouragement";
			Rate_button="Try";
			
			//排行榜
			Ranking_Title_Label="Rank";
			Ranking_Distance_Label="Distance";
			Ranking_Bounty_Label="Reward";
			Ranking_Network="No Network!";
			Ranking_Server_Error="Service error , try a later";
			
			
			
			//强化界面
			Strongthen_OneClick="一键强化";
			Strongthen_OneClickDesc="所有项目满级强化，仅需";
			Strongthen_OneClickDescNum=Config.strongthenMoney+"";
			Strongthen_OneClickDescLabel="元";			
			Strongthen_Pay="消 耗";
			
	
			//道具名称
			PlayItem_aim="响尾蛇飞弹x5";
			PlayItem_xitie="磁力装置x5";
			PlayItem_ghost="幻影系统x5";
			PlayItem_n2o="超级氮气x5";
			
			//payment
			PaymentSuccessForNewGift="购买成功，终极挑战已经解锁，获得金币x3888,响尾蛇飞弹x1,幻影系统x1,超级氮气x1";
			PaymentSuccessForGoldGift="购买成功，获得金币x150000,响尾蛇飞弹x10,幻影系统x10,超级氮气x10,油箱x3";
			PaymentSuccessForNormalGift="购买成功，获得金币x58888,响尾蛇飞弹x8,幻影系统x8,油箱x1";
			PaymentSuccessForCoinsGift="购买成功，获得金币x10000";
			PaymentSuccessForAimGift="购买成功，获得响尾蛇飞弹x5";
			PaymentSuccessForMagneticGift="购买成功，获得磁力装置x5";
			PaymentSuccessForGhostGift="购买成功，获得幻影系统x5";
			PaymentSuccessForN2oGift="购买成功，获得超级氮气x5";
			PaymentSuccessForOilGift="购买成功，获得油箱x5";
			PaymentSuccessForStrongthen="全部强化完成";
			
			//道具标签
			Configure_Usegold="消耗金币";
			Configure_UseReward="赏金达到";
			GamePlay_Gain="获取";
			//赏金达到提示
			Reward_hit="赏金达到一定条件，可以开启新的地图区域、挑战Boss等多项用途";
			
			
			
		}
		
		
	}

}
