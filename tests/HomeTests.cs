/*
 * Drives the home page through clicks, covering splash, totals, sound, exit, gift packs, the boss
 * list, ranking, store, recharge, achievements, upgrades, help, contact, rating, exchange codes,
 * the daily mission, the inbox and settings. It then checks the rules behind them: boss unlock
 * order, boss entry conditions, exchange-code tiers, achievement payouts and upgrade prices.
 * Billing answers unpaid by default, so purchase tests check the recorded billing calls and
 * unchanged totals. ToHome passes the first-entry popups, and Reenter reruns the home page's entry
 * refresh.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The home page jobs (jobs.md A1-A23), then the rules they rest on.</summary>
public class HomeTests
{
	/// <summary>
	/// The component is looked up afresh on each use, from the UI Root that is active at the time.
	/// </summary>
	static HomepageUI Home { get { return Player.Active("UI Root").GetComponent<HomepageUI>(); } }
	static string Dialog { get { return Play.Label("dialog/Child0/Child0"); } }
	static int Gold { get { return GameStatus.GetTotalGold(); } }
	/// <summary>
	/// Player.Active yields null for an object that is not showing, which is what this checks.
	/// </summary>
	static bool Shown(string name) { return Player.Active(name) != null; }
	static string Sprite(string name) { return Player.Active(name).GetComponent<UISprite>().spriteName; }

	/// <summary>From a fresh save with the given gold and bounty to the home page, past the first-entry popup and its achievements.</summary>
	static void ToHome(int gold = 0, int reward = 0, bool newGift = false)
	{
		Play.Start();
		GameStatus.ChangeCurrentGold(gold, true);
		GameStatus.ChangeCurrentReward(reward, true);
		GameData.SetBool("NewGift", newGift);
		// With NewGift set, the first popup is the gold package; otherwise it is the novice
		// package. The closing click has to match that popup.
		Play.Do("wait 4", newGift ? "click CloseGoldPackage" : "click CloseNovicePackage", "wait 1", "click Achievement_Back_Button", "wait 1");
	}

	[Fact]
	public void A1_SplashCyclesLoadingDotsOverTheChineseLogo()
	{
		Play.Start();
		Play.Do("wait 0.3");
		// At 0.3 seconds one loading dot shows, and 0.26 seconds later two dots show.
		Assert.Equal("Loading.", Play.Label("Splash/Label"));
		Play.Do("wait 0.26");
		Assert.Equal("Loading..", Play.Label("Splash/Label"));
		Assert.Equal("logo_cn_bg", Player.Active("Logo_Bg").GetComponent<UITexture>().mainTexture.name);
		Play.Do("wait 3");
		// About 3.5 seconds in, the game is in home page mode with the splash hidden.
		Assert.Equal(SceneMode.HomePageMode, Config.currentMode);
		Assert.False(Shown("Splash"));
		Assert.Contains("UI Root/bounty/Label: 0", Player.Screen());
	}

	[Fact]
	public void A2_LoadingSceneHandsTheBossRaceOn()
	{
		// The boss race needs gold and bounty, and NewGift opens the boss list.
		ToHome(2000, 2000, true);
		Play.Do("click Blacklist_Button", "wait 1", "click Challenge1_Button");
		Assert.Equal("Loading", Engine.LoadedLevel);
		Play.Do("wait 0.02");
		// The boss race goes through the Loading level, whose wait object holds the target scene
		// and mode before Scene1 loads.
		Assert.Equal("Scene1", LoadingUI.wait.SceneName);
		Assert.Equal(SceneMode.GamePlayMode, LoadingUI.wait.currentMode);
		Assert.Equal("Scene1", Engine.LoadedLevel);
	}

	[Fact]
	public void A3_HomeShowsTotalsDateAndOpensTheNextBoss()
	{
		Play.Start();
		GameStatus.ChangeCurrentReward(6500, true);
		GameStatus.ChangeCurrentGold(700, true);
		GameStatus.ChangeCurrentJewel(9, true);
		GameStatus.ChangeBlackListStatus(4, 2);
		Play.Do("wait 4");
		Assert.Equal(new[] { "6500", "700", "9" }, new[] { "bounty/Label", "gold/Label", "diamond/Label" }.Select(Play.Label));
		Assert.Equal(DateTime.Now.Year + "\n" + DateTime.Now.Month + "/" + DateTime.Now.Day, Play.Label("LabelDate"));
		// Entry opens the boss after a beaten boss: with boss 4 beaten, boss 3 becomes 1. Each
		// digit is a boss, from index 0 on the left.
		Assert.Equal("00012", GameData.GetString("BlackListStatus"));
	}

	[Fact]
	public void A4_SoundButtonFlipsSpriteAndSavedSetting()
	{
		ToHome();
		Play.Do("click Setting_Button");
		Assert.Equal("sound_off.PNG", Sprite("Setting_Button"));
		Assert.False(GameStatus.GetSoundStatus());
		Play.Do("click Setting_Button");
		Assert.Equal("sound_on.PNG", Sprite("Setting_Button"));
	}

	[Fact]
	public void A5_ExitQuits()
	{
		ToHome();
		Play.Do("click Exit_Button");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void A6_GiftPacksGoToBillingAndUnpaidGrantNothing()
	{
		Play.Start();
		Play.Do("wait 4", "click FirstBuy", "wait 1");
		// Unpaid, the novice pack closes, and the message screen still offers it.
		Assert.Contains("payForUnity(PaymentCallback, 001, NewGift, False)", Phone.Activity.Calls);
		Assert.False(Shown("novicePackage"));
		Play.Do("click Message_Button", "wait 1");
		Assert.Equal("立即获取", Play.Label("FirstBuy/Label"));
		// ToHome restarts the save, this time with NewGift set, so the gold package button is
		// reachable.
		ToHome(0, 0, true);
		Play.Do("click GiftPackage_Button", "wait 1", "click GoldBuy", "wait 1");
		Assert.Contains("payForUnity(PaymentCallback, 009, GoldGift, True)", Phone.Activity.Calls);
		Assert.False(Shown("goldPackage"));
		// Neither unpaid pack grants anything.
		Assert.Equal(0, Gold + GameStatus.GetTotalReward() + GameStatus.GetItemNum(ItemType.Aim) + GameStatus.GetItemNum(ItemType.Gas));
	}

	[Fact]
	public void A7_BlackListOpensOnlyAfterTheNovicePack()
	{
		ToHome();
		Play.Do("click Blacklist_Button", "wait 1");
		// Without NewGift, the boss button shows the novice package instead of the list.
		Assert.True(Shown("novicePackage"));
		Assert.False(Shown("blackList"));
		GameData.SetBool("NewGift", true);
		GameStatus.ChangeBlackListStatus(4, 2);
		// Opened while another panel is open, the list waits for it to close and then shows in full.
		Play.Do("click CloseNovicePackage", "wait 1", "click Strongthen_Button", "wait 1", "click Blacklist_Button", "wait 1");
		Assert.Equal("飓风车手", Play.Label("List1_Bg/BossName_Label"));
		Assert.Equal(StringConfig.BlackList_Desc2, Play.Label("BlackList_DescTitle/Desc_Label2"));
		Assert.Equal("30000", Play.Label("List5_Bg/BountyNum_Label"));
		// List1 holds boss index 4, so beating that boss shows its win marker, while List2 (boss
		// 3) shows none.
		Assert.True(Shown("List1_Bg/Win_Bg"));
		Assert.False(Shown("List2_Bg/Win_Bg"));
		Play.Do("click BlackListBack_Button", "wait 1");
		Assert.False(Shown("blackList"));
	}

	[Fact]
	public void A8_BeatenBossCanBeRacedAgainForItsGold()
	{
		ToHome(5000, 0, true);
		GameStatus.ChangeBlackListStatus(3, 2);
		Play.Do("click Blacklist_Button", "wait 1", "click Challenge2_Button");
		// Challenge2 is boss 3. Racing a beaten boss again costs gold, here 5000 down to 1000.
		Assert.Equal(1000, Gold);
		Assert.Equal(2, BossManager.motorFlag);
		Assert.Equal(GameMode.ChallengeMode.ToString(), Config.gameMode);
		Assert.Equal("Loading", Engine.LoadedLevel);
	}

	[Fact]
	public void A9_ExchangeTurnsGoldIntoBountyAndOpensABoss()
	{
		ToHome(12000, 1600, true);
		Play.Do("click Blacklist_Button", "wait 1", "click Exchange_Button");
		// The exchange turns 10000 gold into 500 bounty: 12000 becomes 2000, and 1600 becomes
		// 2100.
		Assert.Equal("2000", Play.Label("gold/Label"));
		Assert.Equal("2100", Play.Label("bounty/Label"));
		// Reaching 2100 bounty opens boss 4, which shows its challenge button.
		Assert.Equal(1, GameStatus.GetBlackListStatus(4));
		Assert.True(Shown("Challenge1_Button"));
		Play.Do("click Exchange_Button", "wait 1");
		Assert.Contains("payForUnity(PaymentCallback, 007, CoinsGift, True)", Phone.Activity.Calls);
		// With 2000 gold, the second exchange cannot pay and goes to unpaid billing, so the gold
		// stays the same.
		Assert.Equal(2000, Gold);
	}

	[Fact]
	public void A10_RankingListsBountyRecordsAndCloses()
	{
		ToHome();
		GameStatus.SetBountyRank("[{moto:2,rank:1,reward:880,playerName:2026-1-2 8;30}{moto:1,rank:2,reward:40,playerName:2026-1-1 7;00}]");
		Play.Do("click Ranking_Button", "wait 1");
		// Rows read "rank. name amount", and the semicolon in the stored time is shown as a colon.
		Assert.Equal("2. 2026-1-1 7:00  40", Play.Label("Bounty/Rank2/Label"));
		Assert.True(Config.ranking_enter);
		Play.Do("click Ranking_Back_Button", "wait 1");
		Assert.False(Shown("ranking_scene"));
	}

	[Fact]
	public void A11_EveryStoreItemGoesToBillingUnpaid()
	{
		ToHome();
		Play.Do("click Gold_Add_Button", "wait 1");
		// The store shows by scale, 1 open and 0 closed, rather than by activation.
		Assert.Equal(1, Home.storeUI.transform.localScale.x);
		GameStatus.ChangeCurrentGold(77, true);
		string[] items = { "chaozhi", "gold", "coins", "aim", "ghost", "xitie", "n2o", "oil" };
		foreach (string item in items) Play.Do("click Item_buy_" + item);
		// The eight buttons send their products to billing in click order.
		Assert.Equal(new[] { "NormalGift", "GoldGift", "CoinsGift", "AimGift", "GhostGift", "MagneticGift", "N2oGift", "OilGift" },
			Phone.Activity.Calls.Where(c => c.StartsWith("payForUnity")).Select(c => c.Split(", ")[2]));
		Play.Do("wait 1", "click Store_back", "wait 1");
		Assert.Equal(0, Home.storeUI.transform.localScale.x);
		Assert.Equal("77", Play.Label("UI Root/gold/Label"));
		// The 77 gold set while the store was open stays, and no item was added.
		Assert.Equal(77, Gold + Enum.GetValues<ItemType>().Sum(t => GameStatus.GetItemNum(t)));
	}

	[Fact]
	public void A12_RechargeUnpaidShowsPayFailedAndNoGold()
	{
		ToHome();
		Play.Do("click Recharge_Button", "wait 1");
		Assert.Equal("10000", Play.Label("GoldButton0/RedSprite/GiftNum_Label"));
		Assert.Equal("2元", Play.Label("GoldButton0/Money_Label"));
		foreach (string button in new[] { "Gold1_Button", "Diamond2_Button" })
		{
			Play.Do("click " + button, "wait 0.1");
			// Each unpaid recharge shows the failure dialog, which is gone within two seconds.
			Assert.Equal("Payment failed", Play.Label("pay_dialog/Label"));
			Play.Do("wait 2");
			Assert.Null(Player.Active("pay_dialog"));
		}
		Assert.Contains("buyCoinsForAlipay(2, 10000, 0)", Phone.Activity.Calls);
		Assert.Equal(0, Gold + GameStatus.GetTotalJewel());
		// No recharge went through, so the first-recharge status stays false.
		Assert.False(GameStatus.GetFirstRechargeStatus());
	}

	[Fact]
	public void A13_FinishedAchievementIsClaimedOnce()
	{
		Play.Start();
		GameData.SetBool("NewGift", true);
		Play.Do("wait 4", "click CloseGoldPackage", "wait 1");
		// With NewGift set, the NewGift achievement is finished, which the badge counts as 1.
		Assert.Equal("1", Play.Label("Number/Child0"));
		Assert.Equal("NewGift", Play.Label("Item0/Name"));
		Play.Do("click Item0/Receive_Button1");
		Assert.Equal(1000, Gold);
		Assert.Equal("获得金币x1000", Dialog);
		// A claimed reward takes no second click and pays nothing more.
		Assert.EndsWith("does not take clicks now\n", Play.Do("click Item0/Receive_Button1"));
		Assert.Equal(1000, Gold);
		Assert.False(Shown("Number"));
		// The claimed flag is written to the save file as a tab-separated entry.
		Assert.Contains("NewGiftisReceive\t1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void A14_StrengthenRowBuysTheNextLevelWithGold()
	{
		ToHome(5000);
		Play.Do("click Strongthen_Button", "wait 1");
		Assert.Equal("2000", Play.Label("StrongthenItem0/Sprite_GoldBg/Label_Num"));
		Play.Do("click Button_Strongthen0");
		// Row 0's first level costs 2000, so 5000 gold becomes 3000, and the next price shows
		// 4000.
		Assert.Equal(3000, Gold);
		Assert.Equal(1, GameStatus.GetStrongthenLevel(Strongthen.Gold));
		Assert.Equal("4000", Play.Label("StrongthenItem0/Sprite_GoldBg/Label_Num"));
		Assert.Equal("金币收益增加5%", Play.Label("StrongthenItem0/Label_Desc"));
		Assert.True(GameData.GetBool("FirstStrengthen"));
		// Opened while another panel is open, the upgrade panel waits for it to close, then shows.
		Play.Do("click Achievement_Button", "wait 1", "click Strongthen_Button", "wait 1");
		Assert.True(Shown("strongthen_scene"));
	}

	[Fact]
	public void A15_HelpBlocksTheMenuUntilClosed()
	{
		ToHome();
		Play.Do("click Help_Button", "click Setting_Button");
		// While help is open, the sound button is blocked (sound stays on), and the help panel's
		// GoBtn is hidden.
		Assert.True(Shown("helpUI/CloseBtn") && !Shown("GoBtn"));
		Assert.True(GameStatus.GetSoundStatus());
		Play.Do("click CloseBtn");
		Assert.False(Shown("helpUI") || Config.showHelp);
	}

	[Fact]
	public void A16_ContactAndDateButtonsShowTheContactPanel()
	{
		ToHome();
		Play.Do("click Custom_Button", "wait 1");
		Assert.StartsWith("客服电话", Play.Label("newPack/Desc_Label"));
		Play.Do("click CloseCustom_Button", "wait 1");
		Assert.False(Shown("newPack"));
		Play.Do("click Date_Button", "wait 1");
		// The date button opens the same contact panel as the contact button.
		Assert.Equal("客 服", Play.Label("newPack/Title_Label"));
	}

	[Fact]
	public void A17_RateSavesTheFlagAndOpensTheStorePage()
	{
		ToHome();
		var log = new StringWriter();
		Engine.Log = log;
		Play.Do("click Review_Go_Button", "click Review_Button");
		// The engine log records the store page that was opened, and the rate flag is saved to
		// disk.
		Assert.Contains("[OpenURL] http://market.android.com/details?id=com.example.crazymoto", log.ToString());
		Assert.Contains("rateStatus\t1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void A18_TypedExchangeCodeGrantsItsTier()
	{
		ToHome();
		// The tier number follows EXCHANGE_CODE_, so this code redeems tier 3.
		Play.Do("click Duihuanma", "wait 1", "type Name_Input EXCHANGE_CODE_3_05", "click Submit_Button");
		Assert.Equal("5000", Play.Label("gold/Label"));
		// The item counts are in ItemType order, and tier 3 gives 5000 gold and these items.
		Assert.Equal(new[] { 5, 0, 1, 2, 1 }, Enum.GetValues<ItemType>().Take(5).Select(GameStatus.GetItemNum));
		Assert.Equal(StringConfig.NoExchangeCode3, Dialog);
		Play.Do("wait 1");
		// One second after a valid code, the dialog is scaled shut.
		Assert.Equal(0, Home.DuihuanDialog.transform.localScale.x);
	}

	[Fact]
	public void A19_MoreGamesAsksTheCarrierPortal()
	{
		ToHome();
		var log = new StringWriter();
		Engine.Log = log;
		Play.Do("click MoreGame");
		Assert.Contains("[billing] would open the carrier's more-games page", log.ToString());
	}

	[Fact]
	public void A20_GoldBarBuysCoinsUnpaidAndBountyButtonExplains()
	{
		ToHome();
		Play.Do("click Gold_Total_Bg", "wait 1");
		Assert.Contains("payForUnity(PaymentCallback, 007, CoinsGift, True)", Phone.Activity.Calls);
		Assert.Equal("0", Play.Label("gold/Label"));
		Play.Do("click Bounty_Button");
		Assert.StartsWith("赏金达到一定条件", Dialog);
	}

	[Fact]
	public void A21_DailyMissionPanelShowsProgressAndClaimsOnce()
	{
		ToHome();
		MissionModel today = GameStatus.GetToDayMission(DataManger.GetInstance());
		// Every counter is set to 100000, so whichever mission is today's reads as done.
		foreach (DailyMissionKey key in Enum.GetValues<DailyMissionKey>()) GameData.SetInt(key.ToString(), 100000);
		Config.date_enter = true;
		// The mission panel is opened directly through its flag and object.
		Home.date_scene.SetActive(true);
		Play.Do("wait 0.1");
		Assert.Equal(today.cn_desc, Play.Label("desc_Label"));
		Assert.Equal("100%", Play.Label("progress_Label"));
		Play.Do("click Receive_Button", "wait 0.1");
		// The claim adds that mission's bounty and jewel rewards.
		Assert.Equal(today.rewardReward + today.rewardJewel, GameStatus.GetTotalReward() + GameStatus.GetTotalJewel());
		Assert.True(GameStatus.GetTodayMissionStatus());
		Assert.Equal("0%", Play.Label("progress_Label"));
		// Once claimed, the progress reads 0% and the receive button is gone.
		Assert.Equal("Receive_Button is not on screen\n", Play.Do("click Receive_Button"));
	}

	[Fact]
	public void A22_InboxListsReachedMessagesNewestFirstAndMarksRead()
	{
		// With 120 bounty, the reached messages include the one for 100 bounty.
		ToHome(0, 120);
		GameStatus.ChangeMessageToUnRead();
		Config.messagePanel_enter = true;
		Home.message_scene.SetActive(true);
		Play.Do("wait 1");
		// Messages are listed newest first, so the one for 100 bounty comes before the welcome
		// message.
		Assert.Equal("赏金达到100", Play.Label("item0/Label"));
		Assert.Equal("欢迎", Play.Label("item2/Label"));
		Assert.Equal("unread", Sprite("item0/Read_Sprite"));
		Play.Do("click Sprite0");
		Assert.Equal("read", Sprite("item0/Read_Sprite"));
		// Clicking item 0 marks it read, which leaves 2 unread.
		Assert.Equal("2", Play.Label("message_label"));
		Assert.Equal("112", GameData.GetString("MessageStatus"));
	}

	[Fact]
	public void A23_SettingsPanelSetsQualityAndSound()
	{
		ToHome();
		Config.settings_enter = true;
		Home.settings_scene.SetActive(true);
		Play.Do("wait 0.1");
		// Saved quality starts high, so its marker shows.
		Assert.True(Shown("settings_high/Sprite") && !Shown("settings_low/Sprite"));
		Play.Do("click Settings_Low_Button", "click Settings_Sound_Button", "wait 0.1");
		Assert.Equal((int)GameQuality.Low, GameStatus.GetCurrentQualityStatus());
		Assert.True(Shown("settings_low/Sprite") && !Shown("settings_high/Sprite"));
		Assert.False(GameStatus.GetSoundStatus());
		// Sound off also hides the sound marker.
		Assert.False(Shown("settings_sound/Sprite"));
	}

	/// <summary>Leaves the home page for the configure screen and comes back, which runs the entry refresh again.</summary>
	static void Reenter() { Play.Do("click Start_Button", "wait 1", "click Back_Button", "wait 1"); }

	[Fact]
	public void BossesUnlockInOrder4To0EachWithItsBountyAndTheNextBeaten()
	{
		ToHome(0, 10000, true);
		// Fresh entry with 10000 bounty opens only boss 4.
		Assert.Equal("00001", GameData.GetString("BlackListStatus"));
		GameStatus.ChangeBlackListStatus(4, 2);
		Reenter();
		// Beating boss 4 opens boss 3 on the next entry.
		Assert.Equal("00012", GameData.GetString("BlackListStatus"));
		GameStatus.ChangeBlackListStatus(3, 2);
		Reenter();
		// Beating boss 3 does not open boss 2, because 10000 bounty is short of its condition.
		Assert.Equal("00022", GameData.GetString("BlackListStatus"));
		GameStatus.ChangeCurrentReward(20000, true);
		Reenter();
		// At 30000 bounty, boss 2 opens.
		Assert.Equal("00122", GameData.GetString("BlackListStatus"));
		GameStatus.ChangeBlackListStatus(2, 2);
		GameStatus.ChangeBlackListStatus(0, 2);
		Reenter();
		// Beating boss 2 opens boss 1. Boss 0 was set to beaten directly and keeps its 2.
		Assert.Equal("21222", GameData.GetString("BlackListStatus"));
	}

	[Fact]
	public void LockedBossesOnlyExplainAndTooLittleGoldOpensTheStore()
	{
		ToHome(1500, 1000, true);
		Play.Do("click Blacklist_Button", "wait 1", "click Challenge1_Button");
		// Challenge1 (boss 4) first needs more bounty than 1000.
		Assert.Equal(StringConfig.Dialog_Balance_Bounty, Dialog);
		Play.Do("click Challenge2_Button");
		// Boss 3 needs boss 4 beaten, and the dialog names that boss.
		Assert.Equal(StringConfig.Dialog_BossCondition + "飓风车手", Dialog);
		GameStatus.ChangeBlackListStatus(4, 2);
		Play.Do("click Challenge2_Button");
		Assert.Equal(StringConfig.Dialog_Balance_Bounty, Dialog);
		Play.Do("click Challenge1_Button", "wait 1.5");
		// The rematch of beaten boss 4 needs gold that 1500 does not cover. The gold stays, the
		// level stays HomePage, and the store opens after the dialog.
		Assert.Equal(StringConfig.Dialog_Balance_Gold, Dialog);
		Assert.Equal(1500, Gold);
		Assert.Equal("HomePage", Engine.LoadedLevel);
		Assert.Equal(1, Home.storeUI.transform.localScale.x);
	}

	[Fact]
	public void ExchangeCodesRedeemOncePerTierAndAWrongCodeKeepsTheDialogOpen()
	{
		ToHome();
		Play.Do("click Duihuanma", "wait 1", "type Name_Input EXCHANGE_CODE_6_01", "click Submit_Button", "wait 1");
		Assert.Equal(StringConfig.NoMatchExchangeCode, Dialog);
		// An unknown code keeps the dialog at full scale so another code can be typed.
		Assert.Equal(1, Home.DuihuanDialog.transform.localScale.x);
		string[] said = { StringConfig.NoExchangeCode1, StringConfig.NoExchangeCode2, StringConfig.NoExchangeCode3, StringConfig.NoExchangeCode4, StringConfig.NoExchangeCode5 };
		for (int tier = 1; tier <= 5; tier++)
		{
			Play.Do("click Duihuanma", "wait 1", "type Name_Input EXCHANGE_CODE_" + tier + "_0" + tier, "click Submit_Button");
			Assert.Equal(said[tier - 1], Dialog);
		}
		Play.Do("click Duihuanma", "wait 1", "type Name_Input EXCHANGE_CODE_4_09", "click Submit_Button");
		// Tier 4 was already redeemed, so another tier 4 code is refused.
		Assert.Equal(StringConfig.HasExchangeCode, Dialog);
		// Tier 3 gives 5000, so the other four tiers together give 6000 gold.
		Assert.Equal(11000, Gold);
		Assert.Equal("800", Play.Label("bounty/Label"));
		Assert.Equal(new[] { 19, 2, 1, 4, 5 }, Enum.GetValues<ItemType>().Take(5).Select(GameStatus.GetItemNum));
	}

	/// <summary>The achievement list item that shows this achievement.</summary>
	static string Item(string name) { return Player.Screen().Split('\n').First(l => l.EndsWith("/Name: " + name)).Split('/')[3]; }

	[Fact]
	public void AchievementsFinishByFlagOrCountAndPayByType()
	{
		Play.Start();
		GameData.SetInt("StrengthenNum2", 3);
		GameData.SetInt("Use5DaoDan", 5);
		GameData.SetBool("NoCollisionCar", true);
		GameData.SetBool("StrengthenAll", true);
		GameStatus.AddCurrentCrashCar(10);
		Play.Do("wait 4", "click CloseNovicePackage", "wait 1");
		// The four seeded finished achievements are counted, but StrengthenNum2 at 3 is not.
		Assert.Equal("4", Play.Label("Number/Child0"));
		// 3 of the 5 upgrade levels gives 60%, and no receive button shows.
		Assert.Equal("60%", Play.Label(Item("StrengthenNum2") + "/Percentage_Label"));
		Assert.False(Shown(Item("StrengthenNum2") + "/Receive_Button1"));
		foreach (string done in new[] { "NoCollisionCar", "Use5DaoDan", "Destory10Car", "StrengthenAll" })
			Play.Do("click " + Item(done) + "/Receive_Button1");
		// The four claims pay 200 gold in total, plus these items in ItemType order.
		Assert.Equal(200, Gold);
		Assert.Equal(new[] { 10, 7, 5, 5, 0 }, Enum.GetValues<ItemType>().Take(5).Select(GameStatus.GetItemNum));
		Assert.False(Shown("Number"));
		Play.Do("click Achievement_Back_Button", "wait 1", "click Achievement_Button", "wait 1");
		// After reopening, a claimed achievement shows the received label and takes no clicks.
		Assert.Equal(StringConfig.Achievement_Receive_Label, Play.Label(Item("Destory10Car") + "/Receive_Button1/Child0"));
		Assert.EndsWith("does not take clicks now\n", Play.Do("click " + Item("Destory10Car") + "/Receive_Button1"));
		Assert.Equal(200, Gold);
	}

	[Fact]
	public void StrengthenCostsEachLevelsPriceUpToFiveAndUnpaidOneClickChangesNothing()
	{
		ToHome(100000);
		Play.Do("click Strongthen_Button", "wait 1");
		foreach (int price in new[] { 1000, 2000, 4000, 8000, 15000 })
		{
			// Row 1 costs 1000, 2000, 4000, 8000 and 15000, which totals 30000, so 100000 leaves
			// 70000.
			Assert.Equal(price.ToString(), Play.Label("StrongthenItem1/Sprite_GoldBg/Label_Num"));
			Play.Do("click Button_Strongthen1");
		}
		Assert.Equal(70000, Gold);
		Assert.Equal(5, GameData.GetInt("StrengthenNum2"));
		// At level 5, the row's buy button and price are hidden.
		Assert.False(Shown("Button_Strongthen1") || Shown("StrongthenItem1/Sprite_GoldBg"));
		Play.Do("click strongthen_scene/Strongthen_Button", "wait 0.1");
		Assert.Contains("payForUnity(PaymentCallback, 011, Strongthen, False)", Phone.Activity.Calls);
		// The unpaid upgrade-all request changes no level and sets no StrengthenAll flag.
		Assert.Equal(0, GameStatus.GetStrongthenLevel(Strongthen.Gold));
		Assert.False(GameData.GetBool("StrengthenAll"));
		// Spending 69500 leaves 500, which is short of row 0's price of 2000.
		GameStatus.ChangeCurrentGold(69500, false);
		Play.Do("click Button_Strongthen0", "wait 0.1");
		Assert.Equal("payForUnity(PaymentCallback, 007, CoinsGift, True)", Phone.Activity.Calls.Last());
		// Lacking gold, the upgrade asks billing for coins, and the gold and price stay the same.
		Assert.Equal(500, Gold);
		Assert.Equal("2000", Play.Label("StrongthenItem0/Sprite_GoldBg/Label_Num"));
	}
}
