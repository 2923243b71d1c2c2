/*
 * Drives the configure and bike-choosing screens the way a player would, by clicking named UI
 * objects through Play and Player. Each test starts from Play.Start, seeds saved progress through
 * GameStatus, navigates, and then checks labels, sprites, saved state and the billing calls
 * recorded in Phone.Activity. ToConfigure and ToGarage chain the navigation steps, with waits
 * between them so that each screen is showing before the next click. Billing answers unpaid unless
 * a test says otherwise, so purchases that go through billing leave totals unchanged.
 */
using System.Globalization;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The configure and choose-moto screens (jobs B1-B6), from the start, clicked by name.</summary>
public class ConfigureTests
{
	/// <summary>
	/// The four-second wait covers the splash, which A1 in HomeTests shows handing over to the home
	/// page within that time. After the start click, the one-second wait lets the configure screen
	/// appear before the caller's steps run.
	/// </summary>
	static void ToConfigure(params string[] more) { Play.Do("wait 4", "click Start_Button", "wait 1"); Play.Do(more); }
	/// <summary>
	/// Builds on ToConfigure, so the caller's steps run on the choose-moto screen only after the
	/// garage button and its one-second wait.
	/// </summary>
	static void ToGarage(params string[] more) { ToConfigure("click Configure_Garage_Button", "wait 1"); Play.Do(more); }
	/// <summary>
	/// Reads the text of the pop-up dialog, which is how the game reports refusals and successes
	/// such as a lack of gold or bounty.
	/// </summary>
	static string Dialog() { return Play.Label("dialog/Child0/Child0"); }
	/// <summary>
	/// The shown map follows its index plus one: map 0 shows small_map1, and saved map 2 shows
	/// small_map3.
	/// </summary>
	static string MapSprite() { return Player.Active("Map_Bg").GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// Counts every billing request, whatever its answer.
	/// </summary>
	static int Payments() { return Phone.Activity.Calls.Count(c => c.StartsWith("payForUnity")); }

	[Fact]
	public void ConfigureScreenShowsBikeMapItemsAndBonus()
	{
		Play.Start();
		// Bike unlocks are zero-based and reads are one-based (see GameStatusTests), so this opens
		// bike 3, which the next line makes current.
		GameStatus.UnLockMoto(2);
		GameStatus.SetCurrentMoto(3);
		GameStatus.AddItemNum(ItemType.Gas, 2);
		GameStatus.ChangeCurrentReward(40, true);
		GameStatus.SetLiBaoStatus(ItemGift.GoldAddition.ToString());
		ToConfigure("wait 2");
		Assert.Equal("怒火", Play.Label("configure_scene/motoName_Label"));
		// The turntable shows the model for bike 3 under a zero-based name.
		Assert.NotNull(Player.Active("zhuantai/M_02"));
		Assert.Equal("40", Play.Label("title_scene/Bounty/Label"));
		// The gas count appears under the libao props box, and the aim count appears under the
		// daodan box.
		Assert.Equal("2", Play.Label("libao/Props_Box/Label"));
		Assert.Equal("0", Play.Label("daodan/Props_Box/Label"));
		Assert.Equal("small_map1", MapSprite());
		Assert.Equal("穿过大桥、山丘、城区和草原。", Play.Label("MapDesc_Label"));
		// With the gold-addition gift set, the label ends with the bonus text and its 120% figure.
		Assert.EndsWith(StringConfig.Configure_GoldAddition + "120%", Play.Label("libaoLabel"));
	}

	[Fact]
	public void UnlockingAMapNeedsBountyTakesGoldAndMakesItCurrent()
	{
		Play.Start();
		// The 300 bounty meets the map's bounty condition, and 4999 gold is one short of its
		// price.
		GameStatus.ChangeCurrentReward(300, true);
		GameStatus.ChangeCurrentGold(4999, true);
		ToConfigure("click Map_Right_Button", "click UnLock_Button");
		// The refusal leaves the map locked and does not change the gold.
		Assert.Equal(StringConfig.Dialog_Balance_Gold, Dialog());
		Assert.False(GameStatus.GetCurrentSceneStatus(1));
		// This brings the gold to 5000. The unlock then spends all of it, so map 1 costs 5000 gold
		// and no bounty, as the totals checked below show.
		GameStatus.ChangeCurrentGold(1, true);
		Play.Do("click UnLock_Button");
		Assert.Equal(StringConfig.Dialog_UnLock_Success, Dialog());
		Assert.Equal("0", Play.Label("title_scene/Gold/Label"));
		Assert.Equal(300, GameStatus.GetTotalReward());
		Assert.True(GameStatus.GetCurrentSceneStatus(1));
		Assert.Equal(1, GameStatus.GetCurrentScene());
		// Once the map is open, its unlock button is hidden.
		Assert.Null(Player.Active("UnLock_Button"));
	}

	[Fact]
	public void MapArrowsStopAtTheEndsAndOnlyUnlockedMapsBecomeCurrent()
	{
		Play.Start();
		// Only map 2 is opened, so map 1 stays locked between map 0 and map 2.
		GameStatus.UnLockScene(2);
		GameStatus.ChangeCurrentGold(50000, true);
		ToConfigure();
		// Map 0 is the first map, so the left arrow takes no clicks.
		Assert.Contains("does not take clicks", Play.Do("click Map_Left_Button"));
		Play.Do("click Map_Right_Button");
		// The arrow shows map 1, but a locked map never becomes current, so map 0 stays current.
		Assert.Equal(0, GameStatus.GetCurrentScene());
		Play.Do("click Map_Right_Button");
		Assert.Equal(2, GameStatus.GetCurrentScene());
		Play.Do("click Map_Right_Button");
		// Map 3 is shown (sprite 4) but stays locked, so the current map is still 2.
		Assert.Equal("small_map4", MapSprite());
		Assert.Equal(2, GameStatus.GetCurrentScene());
		// Map 3 is the last map, so the right arrow takes no clicks here.
		Assert.Contains("does not take clicks", Play.Do("click Map_Right_Button"));
		// The mistake: unlocking the retrograde map with no bounty.
		Play.Do("click UnLock_Button");
		// The bounty check comes before the gold check: 50000 gold is enough, but the refusal
		// names the bounty and no gold is taken.
		Assert.Equal(StringConfig.Dialog_Balance_Bounty, Dialog());
		Assert.Equal(50000, GameStatus.GetTotalGold());
		Assert.False(GameStatus.GetCurrentSceneStatus(3));
		// Coming back starts at the saved map, typing its own description.
		Play.Do("click Back_Button", "wait 1", "click Start_Button", "wait 2");
		// The saved current map 2 is shown on re-entry.
		Assert.Equal("small_map3", MapSprite());
		Assert.Equal("穿越峡谷、悬崖和小镇。", Play.Label("MapDesc_Label"));
	}

	[Fact]
	public void RaceItemsAreBoughtThroughBillingAndUnpaidAddNothing()
	{
		Play.Start();
		ToConfigure();
		// The aim count is added after the screen is open and is read back after the clicks below.
		GameStatus.AddItemNum(ItemType.Aim, 4);
		Play.Do("click Buy_Button1", "click Buy_Button2", "click Buy_Button3", "click Buy_Button4", "click Buy_Button5");
		// The third comma-separated argument of each billing call is the product name, and the
		// order follows buttons 1 to 5.
		Assert.Equal(new[] { "AimGift", "MagneticGift", "GhostGift", "N2oGift", "OilGift" },
			Phone.Activity.Calls.Where(c => c.StartsWith("payForUnity")).Select(c => c.Split(", ")[2]));
		// Unpaid billing adds nothing: aim stays at the 4 that was seeded, and gas stays at 0.
		Assert.Equal("4", Play.Label("daodan/Props_Box/Label"));
		Assert.Equal("0", Play.Label("libao/Props_Box/Label"));
		Assert.Equal(0, GameStatus.GetItemNum(ItemType.Gas));
	}

	[Fact]
	public void BrowsingOntoAnOwnedBikeMakesItCurrent()
	{
		Play.Start();
		GameStatus.UnLockMoto(2);
		// Where the decimal separator is a comma, the bike's stats read the same (25.25 × 5).
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Switched only for the navigation. The finally block restores the culture even if
		// navigation throws, so the switch cannot carry into the assertions or into later tests.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { ToGarage(); } finally { CultureInfo.CurrentCulture = culture; }
		Assert.Equal("126", Play.Label("SpeedValue"));
		// Bike 1 is the first bike, so the left arrow takes no clicks.
		Assert.Equal("Choose_Left_Button does not take clicks now\n", Play.Do("click Choose_Left_Button"));
		Play.Do("click Choose_Right_Button");
		Assert.Equal("路霸", Play.Label("title_Down/motoName_Label"));
		Assert.Equal("消耗20000金币解锁。", Play.Label("locked/Label2"));
		// Browsing onto locked bike 2 shows its gold price but leaves bike 1 current.
		Assert.Equal(1, GameStatus.GetCurrentMoto());
		Play.Do("wait 1", "click Choose_Right_Button");
		// Bike 3, owned through UnLockMoto(2), shows its stats with no buy panel, and it becomes
		// current just by being browsed onto.
		Assert.Equal("145", Play.Label("SpeedValue"));
		Assert.Null(Player.Active("chooseCar_scene/buyCar"));
		Assert.Equal(3, GameStatus.GetCurrentMoto());
		// Seven more clicks move from bike 3 to bike 10.
		for (int i = 4; i <= 10; i++) Play.Do("wait 1", "click Choose_Right_Button");
		// Bike 10 is the last bike, so the arrow takes no clicks here.
		Assert.Equal("Choose_Right_Button does not take clicks now\n", Play.Do("wait 1", "click Choose_Right_Button"));
		Assert.Equal("玫瑰", Play.Label("title_Down/motoName_Label"));
		Play.Do("click Back_Button", "wait 1");
		// The configure screen shows bike 3's name, the same name the first test shows for current
		// bike 3, even though bike 10 was shown last.
		Assert.Equal("怒火", Play.Label("configure_scene/motoName_Label"));
		Assert.Null(Player.Active("chooseCar_scene"));
	}

	[Fact]
	public void BuyingABikeWithGoldUnlocksAndSelectsIt()
	{
		Play.Start();
		GameStatus.ChangeCurrentGold(25000, true);
		// Bike 2 is locked, and the buy button pays for it in gold.
		ToGarage("click Choose_Right_Button", "click BuyCar_Button");
		// 25000 gold minus bike 2's price of 20000 (shown in its locked label) leaves 5000.
		Assert.Equal("5000", Play.Label("title_scene/Gold/Label"));
		Assert.True(GameStatus.GetCurrentMotoStatus(2));
		Assert.Equal(2, GameStatus.GetCurrentMoto());
		Assert.Null(Player.Active("chooseCar_scene/locked"));
		// Even a purchase paid with gold records a billing call for this bike.
		Assert.Contains("payForUnity(PaymentCallback, 010, LuBaMoto, False)", Phone.Activity.Calls);
	}

	[Fact]
	public void BikePricesTakeGoldFirstThenJewelsAndUnlockOneBelowTheBikeNumber()
	{
		Play.Start();
		GameStatus.ChangeCurrentJewel(150, true);
		// Bike 2 costs gold the player lacks: its billing answers unpaid, and it stays locked and not current.
		ToGarage("click Choose_Right_Button", "click BuyCar_Button");
		// With 150 jewels and no gold, bike 2's billing request is answered unpaid, so it stays
		// locked and bike 1 stays current.
		Assert.False(GameStatus.GetCurrentMotoStatus(2));
		Assert.Equal(1, GameStatus.GetCurrentMoto());
		Assert.NotNull(Player.Active("chooseCar_scene/buyCar"));
		// Two more right clicks reach bike 4, whose price is taken in jewels.
		Play.Do("wait 1", "click Choose_Right_Button", "wait 1", "click Choose_Right_Button", "click BuyCar_Button");
		// 150 jewels minus 100 leaves 50, so bike 4 costs 100 jewels.
		Assert.Equal("50", Play.Label("title_scene/Diamond/Label"));
		Assert.Equal(150 - 100, GameStatus.GetTotalJewel());
		Assert.True(GameStatus.GetCurrentMotoStatus(4));
		// Bike 3, which was passed over, stays locked.
		Assert.False(GameStatus.GetCurrentMotoStatus(3));
		Assert.Equal(4, GameStatus.GetCurrentMoto());
		// The one billing call is bike 2's, so the jewel purchase of bike 4 records no billing
		// call.
		Assert.Equal(1, Payments());
	}

	[Fact]
	public void GoRacesOnTheTrialBikeThenRestoresTheOwnBike()
	{
		Play.Start();
		// Sets bike 3 as the trial bike, which the configure label then names.
		GameStatus.SetLiBaoMoto("3");
		ToConfigure();
		Assert.Equal(StringConfig.Configure_LiBao_Moto + StringConfig.Configure_Moto3, Play.Label("libaoLabel"));
		Play.Do("click Configure_Go_Button", "wait 0.1");
		Assert.Equal("Scene1", Engine.LoadedLevel);
		// The race spawns the trial bike's model (bike 3), not the owned bike 1.
		Assert.NotNull(Player.Active("ManLeadAndMoto3(Clone)"));
		Assert.False(Config.isRetrograde);
		// The owned bike is kept as the before-moto ("1") and stays current, and the trial value
		// is cleared to empty, so the trial is used once.
		Assert.Equal("1", GameStatus.GetBeforeMoto());
		Assert.Equal(1, GameStatus.GetCurrentMoto());
		Assert.Equal("", GameStatus.GetLiBaoMoto());
	}

	[Fact]
	public void ALockedMapWontStartAndRetrogradeRidesAnUnlockedRoad()
	{
		Play.Start();
		GameStatus.UnLockScene(2);
		GameStatus.UnLockScene(3);
		// Maps 2 and 3 are open, so one right click lands on locked map 1, and Go there only shows
		// the locked dialog.
		ToConfigure("click Map_Right_Button", "click Configure_Go_Button");
		Assert.Equal(StringConfig.Dialog_Scene_Locked, Dialog());
		// The configure screen is part of the HomePage level, so refusing to start leaves that
		// level loaded.
		Assert.Equal("HomePage", Engine.LoadedLevel);
		// Two more clicks reach map 3, the retrograde map, which starts a race.
		Play.Do("click Map_Right_Button", "click Map_Right_Button", "click Configure_Go_Button", "wait 0.1");
		Assert.True(Config.isRetrograde);
		Assert.Contains(Engine.LoadedLevel, new[] { "Scene1", "Scene3" });
		// The retrograde race runs an unlocked road picked by RoadManager.roadIndex. The level
		// name is that index plus one; for example, roadIndex 2 loads Scene3.
		Assert.Equal("Scene" + (RoadManager.roadIndex + 1), Engine.LoadedLevel);
		Assert.Equal(GameMode.NormalMode.ToString(), Config.gameMode);
	}
}
