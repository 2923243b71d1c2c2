/*
 * These tests play races end to end through the Play driver: Saved resets the save and stocks a
 * bike and items, Race then enters the race, and each test advances time with "wait", presses
 * buttons with "click", and fires collisions with "touch" or "leave". Results are read back from
 * HUD labels through Play.Label, and from ComponentFactory's managers, Config, GameData and
 * GameStatus. The helpers must run in order: the save is prepared before Play.ToRace, and any
 * extra save setting goes between the two, as the strengthened-items test does.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The race from the start (jobs C1-C12): bike, steering, road, pads, fuel, coins, magic road, diamonds, items, packages, skills, traffic.</summary>
public class RaceTests
{
	/// <summary>
	/// Clone name of bike 1, the default bike, used as the second party of every Touch that names
	/// no other object.
	/// </summary>
	const string Bike = "ManLeadAndMoto1(Clone)";
	/// <summary>
	/// Read through ComponentFactory on each use, so after Race is called again inside a loop these
	/// return the new race's objects.
	/// </summary>
	static MotoControl Moto { get { return ComponentFactory.motoManager.motoControl; } }
	static GamePlayModel Run { get { return ComponentFactory.gamePlayModel; } }

	/// <summary>A fresh save with the given bike owned and chosen, items in stock, then into a race.</summary>
	static void Race(int moto = 1, int items = 0)
	{
		// The save must be fully prepared before the race is entered.
		Saved(moto, items);
		Play.ToRace();
	}

	/// <summary>
	/// UnLockMoto takes moto - 1 while SetCurrentMoto takes moto itself, so bike 6 unlocks index 5
	/// and then chooses 6.
	/// </summary>
	static void Saved(int moto, int items = 0)
	{
		Play.Start();
		GameStatus.DataInit();
		GameStatus.UnLockMoto(moto - 1);
		GameStatus.SetCurrentMoto(moto);
		// The same count goes to each of the five item types, Gas included; the default of zero
		// leaves the item buttons empty.
		foreach (ItemType t in new[] { ItemType.Aim, ItemType.Magnetic, ItemType.Phantom, ItemType.N2o, ItemType.Gas }) GameStatus.AddItemNum(t, items);
		// The daily gold-pack offer (which pauses the race near a station) was already seen today.
		GameStatus.SetDate(System.DateTime.Now.ToShortDateString());
	}

	/// <summary>
	/// Play.Do returns an empty string when the touch succeeds, so any text it returns fails the
	/// test right here.
	/// </summary>
	static void Touch(string a, string b = Bike) { Assert.Equal("", Play.Do("touch " + a + " " + b)); }

	/// <summary>The name of a car on the road (traffic kinds are drawn at random).</summary>
	static string Car() { return Engine.Objects.First(o => o.tag == "Car" && o.activeInHierarchy).name; }

	[Fact]
	public void C1_TheRaceSpawnsTheChosenBikeWithItsStatsAndFindsTheManagers()
	{
		// Bike 6 spawns as ManLeadAndMoto6(Clone), and the camera must follow that object's
		// transform.
		Race(6);
		GameObject bike = Player.Active("ManLeadAndMoto6(Clone)");
		Assert.Equal("MotorControl", bike.tag);
		Assert.Same(bike.transform, ComponentFactory.cameraFollow.cameraObject);
		Assert.NotNull(ComponentFactory.roadManager);
		Assert.NotNull(ComponentFactory.carManager);
		Assert.NotNull(ComponentFactory.goldManager);
		// Bike 6's limit of 34 and N2O speed of 48 differ from the starter bike's limit of 25.25,
		// which other tests check.
		Assert.Equal(34f, Moto.limitSpeed);
		Assert.Equal(48f, Moto.n2oSpeed);
		Assert.Equal(8, Config.skill3LastCD);
		Assert.Contains("[Skill_05]", Player.Screen());
	}

	[Fact]
	public void C2_TheBikeSpeedsUpThroughTheGearsSteersAndSlowsOnTheRail()
	{
		Race();
		Play.Do("wait 1");
		// One second in the gear label reads 2. Thirty more seconds bring gear 5 at a displayed
		// 126.
		Assert.Equal("2", Play.Label("AT_Label"));
		Play.Do("wait 30");
		Assert.Equal("5", Play.Label("AT_Label"));
		Assert.Equal("126", Play.Label("KM_Label"));
		// Holding axis 1 for a second steers right past x 1, and axis 0 then releases the
		// steering.
		Play.Do("axis 1", "wait 1", "axis 0");
		Assert.True(Player.Active(Bike).transform.position.x > 1);
		// Hitting the left rail halves the displayed speed, 126 to 63, and the test expects
		// durable to read 5.
		Touch(Bike, "left");
		Assert.Equal("63", Play.Label("KM_Label"));
		Assert.Equal(5f, Run.durable);
	}

	[Fact]
	public void C3_PassingTheMoveRoadTriggerRecyclesTheRearSegmentAhead()
	{
		Race();
		// The segment that gets recycled is the parent of the MoveRoad trigger. It starts at z 0,
		// and one pass moves it 605.4 ahead, compared to three decimals.
		GameObject rear = Player.Active("MoveRoad").transform.parent.gameObject;
		Assert.Equal(0f, rear.transform.position.z);
		Touch("MoveRoad");
		Assert.Equal(605.4f, rear.transform.position.z, 3);
	}

	[Fact]
	public void C4_ASpeedUpPadRaisesTheLimitForAboutASecond()
	{
		Race();
		Play.Do("wait 22");
		Touch("SpeedUp");
		// The pad lifts the limit from 25.25 to 28.25. About 2.1 seconds later it is back at
		// 25.25, and no SpeedUp clone is left active.
		Assert.Equal(28.25f, Moto.limitSpeed);
		Play.Do("wait 0.9");
		Assert.True(int.Parse(Play.Label("KM_Label")) > 126);
		Play.Do("wait 1.2");
		Assert.Equal(25.25f, Moto.limitSpeed);
		Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("SpeedUp") && o.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void C5_FuelDrainsAndAGasStationRefillsAndMovesOnWithItsAchievement()
	{
		Race();
		Play.Do("wait 10");
		// After 10 seconds the fuel reads 81 and the station is 657 away.
		Assert.Equal("81", Play.Label("Gas_Label"));
		Assert.Equal("657", Play.Label("play_gas_distance/Label"));
		// "leave" fires when the bike exits the station's trigger. That refills the fuel to 100,
		// moves the station to z 1800 and sets the OneGasStation achievement.
		Play.Do("leave jiayou(Clone) " + Bike);
		Assert.Equal("100", Play.Label("Gas_Label"));
		Assert.Equal(1800f, Player.Active("jiayou(Clone)").transform.position.z);
		Assert.True(GameData.GetBool(AchievementType.OneGasStation.ToString()));
		Assert.Equal(2, Config.achievementCount);
	}

	[Fact]
	public void C6_CoinsCountAndTheMagnetPullsThemIn()
	{
		// Race(1, 1) stocks one of each item. A single coin raises both the gold count and the
		// magic progress by one.
		Race(1, 1);
		Touch("Coins(Clone)");
		Assert.Equal("1", Play.Label("Gold_Label"));
		Assert.Equal("1", Play.Label("magic_Progress/Num_Label"));
		// Item2 is the magnet here. It uses up the one stocked item, and three seconds is enough
		// for it to pull coins.
		Play.Do("wait 25", "click Item2_Button", "wait 3");
		Assert.Equal("0", Play.Label("playitem2/Label"));
		// A pulled coin leaves its lane.
		Assert.Contains(Engine.Objects, o => o.name == "Coins(Clone)" && o.activeInHierarchy && o.transform.position.x % 2.5f != 0);
	}

	[Fact]
	public void C7_AHundredCoinsOpenTheMagicRoadUntilItsExit()
	{
		Race();
		// One hundred coins switch on the magic road.
		for (int i = 0; i < 100; i++) Touch("Coins(Clone)");
		Assert.True(Config.isMagic);
		Play.Do("wait 0.5");
		Assert.NotNull(Player.Active("MagicRoad(Clone)"));
		string gas = Play.Label("Gas_Label");
		// The fuel label must not change during two seconds on the magic road.
		Play.Do("wait 2");
		Assert.Equal(gas, Play.Label("Gas_Label"));
		Touch("MagicExit");
		Assert.False(Config.isMagic);
		Assert.Null(Player.Active("MagicRoad(Clone)"));
	}

	[Fact]
	public void C8_ARetrogradeRaceLaysDiamondsThatCount()
	{
		// This test reaches the race through menu clicks instead of the Race helper, after
		// unlocking scene 3. Config.isRetrograde confirms the click path led to a retrograde race.
		Play.Start();
		GameStatus.DataInit();
		GameStatus.UnLockScene(3);
		Play.Do("wait 4", "click Start_Button", "wait 1", "click Map_Right_Button", "click Map_Right_Button", "click Map_Right_Button", "click Configure_Go_Button", "wait 1", "click GoBtn");
		Assert.True(Config.isRetrograde);
		Play.Do("wait 40");
		Touch("Diamond(Clone)");
		Assert.Equal("1", Play.Label("Diamond_Label"));
	}

	[Fact]
	public void C9_AMissileUsesAnItemAndWithNoneLeftTheGameOffersToBuy()
	{
		Race(1, 1);
		// The 0.02 second wait lets the missile spawn before its speed is measured. Its z velocity
		// must lie within 0.5 of the bike's speed plus 4.
		Play.Do("wait 10", "click Item3_Button", "wait 0.02");
		Assert.Equal("0", Play.Label("playitem3/Label"));
		// It first runs 4 faster than the bike, and launches only 5 ahead of where it appeared.
		Assert.InRange(Player.Active("daodan(Clone)").GetComponent<Rigidbody>().velocity.z, Moto.currentSpeed + 3.5f, Moto.currentSpeed + 4.5f);
		// With no missile left, the button pauses the game (timeScale 0) and opens the buy dialog.
		Play.Do("wait 10", "click Item3_Button");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Player.Active("dialog_scene"));
		// Buying records a payment call that starts with AimGift. Going back resumes at timeScale
		// 1, and the Aim stock stays at 0.
		Play.Do("click Dialog_Buy_Button", "click Dialog_Back_Button");
		Assert.StartsWith("payForUnity(PaymentCallback, 002, AimGift", Phone.Activity.Calls.Last());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, GameStatus.GetItemNum(ItemType.Aim));
	}

	[Fact]
	public void C10_APackageGivesAnEffectAndTheYellowGiftAStoredItem()
	{
		Race();
		Play.Do("wait 26");
		Touch("Package(Clone)");
		// A package raises exactly one of the four effect counters, missile, magnet, phantom or
		// N2O.
		Assert.Equal(1, Run.daodanCount + Run.xitieshiCount + Run.yinshenCount + Run.danqiCount);
		// Three station exits bring the yellow package, as the station test below checks.
		for (int i = 0; i < 3; i++) Play.Do("leave jiayou(Clone) " + Bike);
		Touch("Package_yellow(Clone)");
		Assert.NotNull(Player.Active("Gift"));
		Play.Do("wait 4");
		// Four seconds after the gift, the four HUD item labels sum to 1 and the saved stock of
		// the four item types also sums to 1.
		Assert.Equal(1, Enumerable.Range(1, 4).Sum(i => int.Parse(Play.Label("playitem" + i + "/Label"))));
		Assert.Equal(1, new[] { ItemType.Aim, ItemType.Magnetic, ItemType.Phantom, ItemType.N2o }.Sum(t => GameStatus.GetItemNum(t)));
	}

	[Fact]
	public void C11_TheRhinoRamSkillWrecksCarsForABounty()
	{
		Race(6);
		// The test waits 40 seconds before pressing the skill, and the press must set bike 6's ram
		// flag.
		Play.Do("wait 40", "click Skill_Button");
		Assert.True(Moto.isUsedBoss3Skill);
		// The car touches bike 6 while the ram is active.
		Touch(Car(), "ManLeadAndMoto6(Clone)");
		Assert.Equal(1, Run.destoryCar);
		Assert.NotEqual("0", Play.Label("Bounty_Label"));
	}

	[Fact]
	public void C12_TrafficSpawnsAheadAndAMissileWreckPaysBounty()
	{
		Race(1, 1);
		Play.Do("wait 10");
		// After 10 seconds at least four cars are on the road.
		Assert.True(Engine.Objects.Count(o => o.tag == "Car") >= 4);
		Play.Do("click Item3_Button");
		string car = Car();
		Touch("daodan(Clone)", car);
		Assert.Equal(1, Run.destoryCar);
		Assert.NotEqual("0", Play.Label("Bounty_Label"));
		// A second missile into the exploding wreck pays nothing more.
		string bounty = Play.Label("Bounty_Label");
		// StartDaoDan launches a second missile directly, so the item stock used earlier does not
		// matter.
		Moto.StartDaoDan();
		Touch("daodan(Clone)", car);
		Assert.Equal(1, Run.destoryCar);
		Assert.Equal(bounty, Play.Label("Bounty_Label"));
		// Reward labels stack down the screen and start again at the top once the column is full.
		RewardManger rewards = ComponentFactory.rewardManger;
		// Six reward labels are added, and the y of the newest child is recorded each time. The
		// label after the lowest one must sit above the first, which shows the column starting
		// again at the top.
		float[] rows = Enumerable.Range(0, 6).Select(i => { rewards.CrashObstacles("SmallCar", true); return rewards.transform.GetChild(rewards.transform.childCount - 1).localPosition.y; }).ToArray();
		int lowest = Array.IndexOf(rows, rows.Min());
		Assert.True(rows[lowest + 1] > rows[0], string.Join(" ", rows));
	}

	[Fact]
	public void TheRoadCyclesItsGroupsThroughTheTunnelWithoutEnd()
	{
		Race();
		// After sixty recycles exactly five Scene1_ groups are active, and all of them lie past z
		// 7000.
		for (int i = 0; i < 60; i++) Touch("MoveRoad");
		GameObject[] ahead = Engine.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith("Scene1_")).ToArray();
		Assert.Equal(5, ahead.Length);
		Assert.True(ahead.Min(o => o.transform.position.z) > 7000);
	}

	[Fact]
	public void StationsDrawFartherApartRefillFortyPercentAndEveryThirdLaysAYellowPackage()
	{
		Race();
		// A front hit on a car early in the race marks the run as having had a collision.
		// Twenty-five seconds later the fuel is at 52.
		Touch("FrontHit", Car());
		Play.Do("wait 25");
		Assert.Equal("52", Play.Label("Gas_Label"));
		string[] reached = new string[3];
		for (int i = 0; i < 3; i++)
		{
			Assert.Null(Player.Active("Package_yellow(Clone)"));
			Play.Do("leave jiayou(Clone) " + Bike);
			// Each record joins the station's new z, the fuel label and the no-collision flag with
			// spaces. The first refill gives 52 + 40 = 92.
			reached[i] = Player.Active("jiayou(Clone)").transform.position.z + " " + Play.Label("Gas_Label") + " " + GameData.GetBool(AchievementType.NoCollisionCar.ToString());
		}
		// A car hit before the first station withholds the no-collision achievement there.
		Assert.Equal(new[] { "1800 92 False", "3000 100 True", "4400 100 True" }, reached);
		// The third station lays the yellow package. That station sets ThreeGasStation but not
		// FiveGasStation.
		Assert.NotNull(Player.Active("Package_yellow(Clone)"));
		Assert.True(GameData.GetBool(AchievementType.ThreeGasStation.ToString()));
		Assert.False(GameData.GetBool(AchievementType.FiveGasStation.ToString()));
	}

	[Fact]
	public void ItemsWaitOutTheirCooldownAndEndAfterTheirStrengthenedDuration()
	{
		// The strengthen level must be saved between Saved and Play.ToRace for the race to use it.
		Saved(1, 2);
		GameStatus.SetStrongthenLevel(Strongthen.N2o, "2");
		Play.ToRace();
		// A double click uses only one of the two N2O items while the cooldown runs. The limit
		// goes to 39 and the cooldown label shows 7 seconds.
		Play.Do("wait 1", "click Item4_Button", "click Item4_Button");
		Assert.Equal("1", Play.Label("playitem4/Label"));
		Assert.Equal(39f, Moto.limitSpeed);
		Assert.Equal("7" + StringConfig.GamePlay_Item_S, Play.Label("item_cd/Item4/Child0"));
		// N2O is still on at 6.8 seconds and off by 7.2, with the limit back at 25.25.
		Play.Do("wait 6.8");
		Assert.True(Moto.isN2O);
		Play.Do("wait 0.4");
		Assert.False(Moto.isN2O);
		Assert.Equal(25.25f, Moto.limitSpeed);
		// Item1 makes every car's collider a trigger, and 8.5 seconds later no car's collider is.
		Play.Do("wait 4", "click Item1_Button");
		Assert.True(Engine.Objects.Where(o => o.tag == "Car").All(o => o.GetComponent<BoxCollider>().isTrigger));
		Play.Do("wait 8.5");
		Assert.DoesNotContain(Engine.Objects.Where(o => o.tag == "Car"), o => o.GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void EverySkillBikeWrecksCarsForABountyAndTheStarterHasNone()
	{
		// The starter bike shows no skill button label, and pressing Skill_Button sets none of the
		// boss skill flags.
		Race();
		Assert.DoesNotContain("[Skill_", Player.Screen());
		Play.Do("wait 40", "click Skill_Button");
		Assert.False(Moto.isUsedBoss2Skill || Moto.isUsedBoss3Skill || Moto.isUsedBoss4Skill || Moto.isUsedBoss5Skill || Moto.isUsedBoss6Skill);
		// Each tuple gives the bike number, the object that wrecks the car, and the seconds to
		// wait after the skill before that object touches a car.
		foreach (var (moto, weapon, flight) in new[] { (5, "Moto_Lieyan(Clone)", 4.5), (7, "Boss4_Ground(Clone)", 1), (8, "ManLeadAndMoto8(Clone)", 1), (9, "Boss6(Clone)", 1) })
		{
			Race(moto);
			Play.Do("wait 45", "click Skill_Button", "wait " + flight);
			Touch(weapon, Car());
			Assert.Equal(1, Run.destoryCar);
			Assert.True(Run.bounty > 0);
		}
		// The burning ground pays nothing for a car that a missile has already wrecked.
		Race(7);
		// On bike 7 a missile wrecks the car first, so the burning ground's touch must leave
		// destoryCar at 1.
		Play.Do("wait 45", "click Skill_Button", "wait 1");
		string car = Car();
		Moto.StartDaoDan();
		Touch("daodan(Clone)", car);
		Touch("Boss4_Ground(Clone)", car);
		Assert.Equal(1, Run.destoryCar);
	}

	[Fact]
	public void InRetrogradeTrafficComesTowardsTheBikeAndTheRoseRepairsItself()
	{
		// Bike 10 is raced on scene 3, which is both unlocked and chosen before entering, so the
		// race runs retrograde.
		Saved(10);
		GameStatus.UnLockScene(3);
		GameStatus.SetCurrentScene(3);
		Play.ToRace();
		Assert.True(Config.isRetrograde);
		Play.Do("wait 2");
		// Every car ahead of the bike must have a negative z velocity, which means it is moving
		// towards the bike.
		Assert.True(Engine.Objects.Where(o => o.tag == "Car" && o.transform.position.z > Moto.transform.position.z).All(o => o.GetComponent<Rigidbody>().velocity.z < 0));
		// One rail hit drops the tank to 96, and ten seconds later it is back at 100.
		Play.Do("touch WomanLeadAndMoto9(Clone) left", "leave WomanLeadAndMoto9(Clone) left");
		Assert.Equal("96", Play.Label("Play_Tank/Tank_Label"));
		Play.Do("wait 10");
		Assert.Equal("100", Play.Label("Play_Tank/Tank_Label"));
	}

	[Fact]
	public void TheMagicRoadClearsTrafficAndRoadCoinsLaysOneYellowPackageAndGivesThemBack()
	{
		Race();
		for (int i = 0; i < 100; i++) Touch("Coins(Clone)");
		// One second after the magic road opens, no car or road coin is active, and exactly one
		// yellow package exists.
		Play.Do("wait 1");
		Assert.DoesNotContain(Engine.Objects, o => o.activeInHierarchy && (o.tag == "Car" || o.name == "Coins(Clone)"));
		Assert.Single(Engine.Objects, o => o.name == "Package_yellow(Clone)");
		// A magic road coin raises the gold to 101 but resets the magic progress to 0.
		Touch("GoldGroup1/Coin0");
		Assert.Equal(101, Run.gold);
		Assert.Equal(0, Run.gold_process);
		// Leaving the magic road brings both the traffic and the road coins back within a second.
		Touch("MagicExit");
		Play.Do("wait 1");
		Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.tag == "Car");
		Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.name == "Coins(Clone)");
	}
}
