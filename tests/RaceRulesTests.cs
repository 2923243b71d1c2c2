/*
 * Plays whole races through Play and the engine host, and uses reflection to force the game's
 * random rolls or read its private state. Race starts a normal race with today's date stored so
 * the daily gold pack is not offered. Special zeroes a pair of private car manager fields so a
 * special vehicle appears. Until steps game time until a condition holds, Hit feeds one contact,
 * and Crash waits for a hittable car. Tests then check labels, saved data and the calls the phone
 * stub recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Race jobs C13-C16 and C19-C25 from the start: police, turret, crashes, durability, save-me,
/// pause, results, share, gold pack, tutorials and achievements; then the rules they rest on.
/// </summary>
public class RaceRulesTests
{
	/// <summary>
	/// The rider-and-bike clone used as one side of touch and leave commands.
	/// </summary>
	const string Bike = "ManLeadAndMoto1(Clone)";

	/// <summary>A normal race past the first-race help; the day's gold pack counts as already offered.</summary>
	static void Race()
	{
		// Storing today's date counts the daily gold pack as already offered; C23 skips this and
		// so sees the pack.
		GameStatus.SetDate(DateTime.Now.ToShortDateString());
		Play.ToRace();
	}

	/// <summary>The traffic mix draws from Guid, so the special car's roll is not repeatable: pass its threshold now and win the roll.</summary>
	static void Special(string distance, string chance, string trigger)
	{
		foreach (string name in new[] { distance, chance })
		{
			// Both fields are private instance fields; Convert.ChangeType makes the same zero fit
			// an int or a float field.
			FieldInfo field = typeof(CarManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
			field.SetValue(ComponentFactory.carManager, Convert.ChangeType(0, field.FieldType));
		}
		Until(() => Player.Active(trigger) != null, 0.1f);
	}

	static void Until(Func<bool> done, float step = 1)
	{
		for (int i = 0; !done(); i++)
		{
			// Fails after 2000 steps, so the limit is 2000 s of game time at the default step and
			// 200 s at 0.1 s.
			Assert.True(i < 2000, "timed out");
			Play.Do("wait " + step);
		}
	}

	/// <summary>What the host's touch and leave do, on one given object (traffic shares names).</summary>
	static void Hit(string part, GameObject other)
	{
		// Contact begins and ends, then one frame runs so the game's reaction shows before the
		// caller reads labels.
		Engine.BeginContact(Player.Active(part), other);
		Engine.EndContact(Player.Active(part), other);
		Engine.Frame();
	}

	/// <summary>A crash into the first car that can still be hit, once one is on the road.</summary>
	static void Crash(string part)
	{
		Until(() => Cars().Length > 0, 0.1f);
		Hit(part, Cars()[0]);
	}

	static GameObject[] Cars()
	{
		// A car whose collider a crash has switched off is skipped, so a second crash never lands
		// on the same car.
		return Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "Car" && o.GetComponent<Collider>().enabled).ToArray();
	}

	/// <summary>
	/// Trims before parsing; throws if the label holds no number.
	/// </summary>
	static int Num(string label) { return int.Parse(Play.Label(label).Trim()); }

	/// <summary>
	/// True once any payment request for the item was sent, whether or not it was answered paid.
	/// </summary>
	static bool Paid(string item) { return Phone.Activity.Calls.Any(c => c.StartsWith("payForUnity") && c.Contains(item)); }

	/// <summary>Boss 4 open and its fee in hand: the black list's first challenge, past its help.</summary>
	static void BossRace()
	{
		// Opens black list entry 4 and adds 2000 gold so the challenge fee can be paid.
		GameStatus.ChangeBlackListStatus(4, 1);
		GameStatus.ChangeCurrentGold(2000, true);
		Play.Do("wait 4", "click Challenge1_Button", "wait 1", "click GoBtn");
	}

	/// <summary>Retrograde (map slot 3) until six car crashes use up the 60 tank of bike 1.</summary>
	static void RetrogradeWreck(Action beforeLastHit = null)
	{
		GameStatus.UnLockScene(3);
		GameStatus.SetCurrentScene(3);
		Race();
		// Crashes until GameOver shows rather than a fixed count; each crash costs 10 of the 60,
		// so the tank label goes 83, 66, 50, 33, 16 and then 0.
		for (int hits = 0; Player.Active("GameOver") == null; hits++)
		{
			// Runs just before the sixth crash, while the tank label still reads 16.
			if (hits == 5) beforeLastHit?.Invoke();
			Crash("FrontHit");
		}
	}

	[Fact]
	public void C13PoliceChaseStopsTrafficAndAPlainRoadblockCrashCostsFourTimesTheBounty()
	{
		Play.Start();
		GameStatus.ChangeCurrentReward(1000, true);
		Race();
		Special("randomDistance", "randomValue", "Copcar");
		Assert.Equal("警车出现，小心路障！", Play.Label("GameTips/Child0/Child0"));
		GameStatus.SetSoundStatus(false);
		Play.Do("wait 0.1");
		// Switching sound off mutes the police car's audio within 0.1 s.
		Assert.Equal(0, Player.Active("Copcar(Clone)").GetComponent<AudioSource>().volume);
		Play.Do("touch Copcar " + Bike);
		// Touching the police car pauses traffic and puts five roadblock obstacles on the road.
		Assert.True(ComponentFactory.carManager.isPause);
		Assert.Equal(5, Engine.Objects.Count(o => o.activeInHierarchy && o.name.StartsWith("PolicecObstacle")));
		Play.Do("touch luzhang " + Bike);
		int fine = Num("Rewards/Reward(Clone)/Label");
		// A multiple of four from -80 to -40, i.e. four times a roadblock bounty of 10 to 20, the
		// range the missile test sees.
		Assert.True(fine % 4 == 0 && fine <= -40 && fine >= -80, fine.ToString());
		Assert.Equal(1000 + fine, Num("Bounty_Label"));
		// The exit trigger resumes traffic and removes the roadblock.
		Play.Do("touch PoliceObstacleExit(Clone) " + Bike);
		Assert.False(ComponentFactory.carManager.isPause);
		Assert.Null(Player.Active("luzhang"));
	}

	[Fact]
	public void C14ArmouredCarTurretHalvesTheSpeedAndWearsTheBikeWhileItAims()
	{
		Play.Start();
		BossRace();
		// The armoured car uses its own pair of fields; zeroing them brings the turret trigger.
		Special("randomYunChaoDistance", "randomYunChaoValue", "PaotaiTrigger");
		Assert.Equal("装甲车出现，小心激光！", Play.Label("GameTips/Child0/Child0"));
		int before = Num("KM_Label");
		Play.Do("touch PaotaiTrigger " + Bike);
		// Speed halves, allowing one either way for rounding: 120 becomes 59 to 61.
		Assert.InRange(Num("KM_Label"), before / 2 - 1, before / 2 + 1);
		// Entering the trigger drops the tank label to 91, 0.72 s of aiming takes it to 83, and
		// once the bike leaves it stays at 83.
		Assert.Equal("91", Play.Label("Tank_Label"));
		Play.Do("wait 0.72");
		Assert.Equal("83", Play.Label("Tank_Label"));
		Play.Do("leave PaotaiTrigger " + Bike, "wait 1");
		Assert.Equal("83", Play.Label("Tank_Label"));
	}

	[Fact]
	public void C15CarCrashesCutTheSpeedByWhereTheyHit()
	{
		Play.Start();
		Race();
		Play.Do("wait 3");
		Hit("FrontHit", Cars()[0]);
		// A front crash leaves 14 to 15; after three more seconds of speeding up a back crash
		// leaves 64 to 65, and both count in hitCount.
		Assert.InRange(Num("KM_Label"), 14, 15);
		Play.Do("wait 3");
		Hit("BackHit", Cars()[1]);
		Assert.InRange(Num("KM_Label"), 64, 65);
		Assert.Equal(2, Config.hitCount);
		// Static obstacles come every 15 to 30 s (ObstacleConfig): each gap is drawn anew.
		StaticGen obstacles = Engine.Objects.First(o => o.name == "StaticGen").GetComponent<StaticGen>();
		// currentTime changes at each spawn; waiting for two changes checks two newly drawn gaps,
		// each an int from 15 up to 29.
		FieldInfo spawned = typeof(StaticGen).GetField("currentTime", BindingFlags.NonPublic | BindingFlags.Instance);
		for (int i = 0; i < 2; i++)
		{
			object last = spawned.GetValue(obstacles);
			Until(() => !spawned.GetValue(obstacles).Equals(last), 0.5f);
			Assert.InRange((int)typeof(StaticGen).GetField("refrashTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obstacles), 15, 29);
		}
	}

	/// <summary>A car of that prefab on the road at x, z, held in the traffic cache under its category, with its AI if one is given.</summary>
	static GameObject Put(string prefab, string category, float x, float z, Type ai = null)
	{
		// Spawned at y 0 facing back along the road; adding the AI sets its carTag to the
		// category.
		GameObject car = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Cars/" + prefab), new Vector3(x, 0, z), Quaternion.Euler(0, 180, 0));
		if (ai != null) ai.GetField("carTag").SetValue(car.AddComponent(ai), category);
		var cache = (Dictionary<int, GameObjectConfig>)typeof(CarManager).GetField("carCacheDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ComponentFactory.carManager);
		// Marked used in the private cache so the manager's lane checks see this car.
		cache.Add(car.GetInstanceID(), new GameObjectConfig { gameObject = car, isUsed = true, category = category });
		return car;
	}

	[Fact]
	public void TrafficSpacesAndTurnsAroundABusAndAnOverruledCarGoesStraight()
	{
		Play.Start();
		Race();
		CarManager cars = ComponentFactory.carManager;
		// Placed 3000 ahead of the bike so no placed car reaches the rider during the test.
		float z = ComponentFactory.motoManager.motoControl.GetCurPosition().z + 3000;
		GameObject bus = Put("Bus", "Bus", 2.5f, z, typeof(BusAI));
		// The next car is spaced a long vehicle's gap behind a bus that was spawned last.
		int[] gap = (int[])typeof(CarManager).GetField("carLength", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cars);
		Vector3 next = (Vector3)typeof(CarManager).GetMethod("GetCarVector", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cars, new object[] { "SmallCar", 0f, bus });
		// Expected z is the bus's z plus gap[2] plus half of gap[0].
		Assert.Equal(z + gap[2] + gap[0] * 0.5f, next.z);
		// A car beside the bus turns away from it; from the outer lane, with the bus inside, it may not turn at all.
		Assert.Equal(1, cars.FindIsRepeatForCommon(z - 2, z + 1, 0, "SmallCar", 0));
		Assert.Equal(-1, cars.FindIsRepeatForCommon(z - 2, z + 1, 5, "SmallCar", 0));
		// Recording the bus as heading to x 2.5 makes the next-lane check for a car moving from x
		// 0 to 2 report a clash.
		cars.nextCacheDictionary[bus.GetInstanceID()] = 2.5f;
		Assert.True(cars.FindIsPepeatForCommonNext(z - 2, z + 1, 0, 2, "SmallCar", 0));
		// A taxi in the outer lane must turn inward, but another taxi already heads there: it goes straight, and that turn is done.
		cars.nextCacheDictionary[Put("TaxiCar", "Taxi", 5, z + 500).GetInstanceID()] = 2.5f;
		TaxiAI taxi = Put("TaxiCar", "Taxi", 5, z + 501, typeof(TaxiAI)).GetComponent<TaxiAI>();
		Play.Do("wait 0.1");
		Assert.True(taxi.turnCompleted);
		Assert.Equal(5f, taxi.transform.position.x);
	}

	[Fact]
	public void C16RetrogradeDurabilityFallsWithEachCrashAndEndsTheRunAtZero()
	{
		Play.Start();
		string low = null;
		RetrogradeWreck(() => low = Play.Label("Tank_Label"));
		// The tank read 16 before the last crash and 0 after; the score equals the meters run and
		// the retrograde bounty bonus shows.
		Assert.Equal("16", low);
		Assert.Equal("0", Play.Label("Tank_Label"));
		Assert.Equal(Play.Label("M_Num_Label"), Play.Label("GameOver_Score_Label"));
		Assert.Equal("赏金加成:130%", Play.Label("Play_BountyAddition/Label"));
		Assert.Null(Player.Active("play_gas_distance"));
	}

	[Fact]
	public void C19OutOfFuelTheRescueOffersGasForSaleThenUsesIt()
	{
		Play.Start();
		Race();
		// Runs until the fuel is gone and the rescue appears; with no gas in stock it shows a
		// count of 0 and a 1000 price.
		Until(() => Player.Active("SaveMe_Button") != null);
		Assert.Equal("使用(0)", Play.Label("SaveMe_Button/Label"));
		Assert.Equal("1000", Play.Label("SaveMe_Gold/Label"));
		// Clicking the rescue while paused closes the pause and, with no gas, sends an unpaid
		// OilGift request; the count stays 0.
		Play.Do("click Stop_Button", "click SaveMe_Button");
		Assert.Null(Player.Active("stop_Bg"));
		Assert.True(Paid("OilGift"));
		Assert.Equal("使用(0)", Play.Label("SaveMe_Button/Label"));
		Phone.Activity.AnswerPaid(true);
		Play.Do("click SaveMe_Button");
		// A paid OilGift gives three gas; using one refills the tank to about 40, leaves two and
		// turns N2O on.
		Assert.Equal("使用(3)", Play.Label("SaveMe_Button/Label"));
		Play.Do("click SaveMe_Button");
		Assert.Null(Player.Active("saveMe"));
		Assert.InRange(Num("Gas_Label"), 39, 40);
		Assert.Equal(2, GameStatus.GetItemNum(ItemType.Gas));
		Assert.True(ComponentFactory.motoManager.motoControl.isN2O);
		Assert.True(GameData.GetBool("FirstUseGas") && GameData.GetBool("FirstBlood"));
	}

	[Fact]
	public void C20PauseFreezesTheRaceOffersItemsAndResumes()
	{
		Play.Start();
		Race();
		Play.Do("wait 2", "click Stop_Button", "wait 1");
		string m = Play.Label("M_Num_Label");
		Assert.Equal("继续游戏", Play.Label("Stop_GoOn_Button/Label"));
		Assert.Equal("油箱", Play.Label("GasGift/Desc"));
		// GasBuy sends an OilGift request, and the meters stay frozen until Stop_GoOn_Button
		// resumes the race.
		Play.Do("click GasBuy", "wait 1");
		Assert.True(Paid("OilGift"));
		Assert.Equal(m, Play.Label("M_Num_Label"));
		Play.Do("click Stop_GoOn_Button", "wait 1");
		Assert.NotEqual(m, Play.Label("M_Num_Label"));
		Assert.Null(Player.Active("stop_Bg"));
		Assert.Null(Player.Active("GasGift"));
		// In English the pause buttons are labelled too; the sound switch shows the new state.
		Play.Start();
		Config.language = "en";
		StringConfig.language(Config.language);
		Race();
		Play.Do("wait 2", "click Stop_Button", "wait 1");
		Assert.Equal("Resume", Play.Label("Stop_GoOn_Button/Label"));
		Assert.Equal("Music", Play.Label("Stop_Sound_Button/Label"));
		Play.Do("click Stop_Sound_Button");
		Assert.Equal("stop_sound_off", Player.Active("Stop_Sound_Button/Background").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void C21GivingUpShowsAndBanksTheResultsAndRanksTheRun()
	{
		Play.Start();
		Race();
		// Cannel is the give-up button on the rescue screen once the fuel runs out.
		Until(() => Player.Active("Cannel") != null);
		Play.Do("click Cannel", "wait 1");
		int m = Num("GameOver_Score_Label");
		Assert.Equal(m, Num("M_Num_Label"));
		// Gold is about one per 20 meters: 2000 m gives 99 to 101; gold and bounty shown are what
		// the save banks.
		Assert.InRange(Num("Distance_Label/Gold_Label"), m / 20 - 1, m / 20 + 1);
		Assert.Equal(Num("Distance_Label/Gold_Label"), GameStatus.GetTotalGold());
		Assert.Equal(Num("Distance_Label/Bounty_Label"), GameStatus.GetTotalReward());
		Assert.Equal(m, GameStatus.GetBestMileage());
		// The run becomes rank 1 of both lists on bike 1.
		Assert.StartsWith("[{distance:" + m + ",moto:1,rank:1,playerName:", GameStatus.GetDistanceRank());
		Assert.StartsWith("[{moto:1,rank:1,reward:" + GameStatus.GetTotalReward() + ",", GameStatus.GetBountyRank());
		Play.Do("click Submit_Button");
		// Submitting with no network shows the disconnect dialog and removes the submit button.
		Assert.Equal(StringConfig.Dialog_NetWork_disconnect, Play.Label("dialog/Label"));
		Assert.Null(Player.Active("Submit_Button"));
	}

	[Fact]
	public void C22ShareSendsTheGameOverScreenshot()
	{
		string save = Play.Start();
		RetrogradeWreck();
		Play.Do("wait 1", "click Share_Button");
		// The screenshot lands in the save folder and its path is passed to the share call.
		string shot = Path.Combine(save, "Screenshot.png");
		Assert.True(File.Exists(shot));
		Assert.Contains("ShareWXFriend(" + shot + ")", Phone.Activity.Calls);
	}

	[Fact]
	public void C23DailyGoldPackPausesTheRaceThirtyBeforeTheStation()
	{
		Play.Start();
		// Play.ToRace directly, without Race's date, so the day's gold pack is still due.
		Play.ToRace();
		Until(() => Player.Active("goldPackage") != null);
		// The pack stops the run 30 before the station and stores today's date; the distance stays
		// at 30 until it is closed.
		Assert.Equal("30", Play.Label("play_gas_distance/Label"));
		Assert.Equal("立即获取", Play.Label("GoldBuy/Label"));
		Assert.Equal(DateTime.Now.ToShortDateString(), GameStatus.GetDate());
		Play.Do("click GoldBuy", "wait 1");
		Assert.True(Paid("GoldGift"));
		Assert.Equal("30", Play.Label("play_gas_distance/Label"));
		Play.Do("click CloseGoldPackage", "wait 1");
		Assert.Null(Player.Active("goldPackage"));
		Assert.NotEqual("30", Play.Label("play_gas_distance/Label"));
	}

	[Fact]
	public void C24FirstRaceHelpStopsTimeUntilGoOnce()
	{
		Play.Start();
		Play.Do("wait 4", "click Start_Button", "wait 1", "click Configure_Go_Button", "wait 2");
		Assert.NotNull(Player.Active("help/GoBtn"));
		// The meter stays at 0 while the help is up; GoBtn, even after Stop, resumes the run.
		Assert.Equal("0", Play.Label("M_Num_Label"));
		Play.Do("click Stop_Button", "click GoBtn", "wait 1");
		Assert.Null(Player.Active("stop_Bg"));
		Assert.NotEqual("0", Play.Label("M_Num_Label"));
		// Restarting from pause brings the race back without the help and clears IsFirst.
		Play.Do("click Stop_Button", "click Stop_Again_Button", "wait 2");
		Assert.Null(Player.Active("help"));
		Assert.False(GameData.GetBool("IsFirst", true));
	}

	[Fact]
	public void C25AchievementsWonInARaceShowOnTheHomeBadge()
	{
		Play.Start();
		Race();
		// Passing a station with no car crash earns OneGasStation and NoCollisionCar, two
		// achievements.
		Play.Do("touch " + Bike + " jiayou(Clone)", "leave " + Bike + " jiayou(Clone)");
		Assert.Equal(2, Config.achievementCount);
		Play.Do("click Stop_Button", "click Stop_back_Button", "wait 2");
		Assert.Equal("2", Play.Label("achievement/Child0/Number/Child0"));
		Assert.True(GameData.GetBool("OneGasStation") && GameData.GetBool("NoCollisionCar"));
	}

	[Fact]
	public void RoadblocksPayWhenHitByAMissileOrRammedUnderN2oAndLetAPhantomThrough()
	{
		Play.Start();
		// One each of Aim, N2o and Phantom, used below from Item3, Item4 and Item1.
		foreach (ItemType item in new[] { ItemType.Aim, ItemType.N2o, ItemType.Phantom }) GameStatus.AddItemNum(item, 1);
		Race();
		Special("randomDistance", "randomValue", "Copcar");
		// The missile fired from Item3 hits the first roadblock, pays 10 to 20 bounty and is
		// removed.
		Play.Do("touch Copcar " + Bike, "click Item3_Button", "wait 0.5", "touch PolicecObstacle1(Clone)/luzhang daodan(Clone)");
		int bounty = Num("Bounty_Label");
		Assert.InRange(bounty, 10, 20);
		Assert.Null(Player.Active("daodan(Clone)"));
		// Ramming the second roadblock under N2O pays another 10 to 20.
		Play.Do("click Item4_Button", "touch PolicecObstacle2(Clone)/luzhang " + Bike);
		Assert.InRange(Num("Bounty_Label") - bounty, 10, 20);
		bounty = Num("Bounty_Label");
		Until(() => !ComponentFactory.motoManager.motoControl.isN2O);
		// With the phantom on, the third roadblock pays nothing and its collider becomes a
		// trigger.
		Play.Do("click Item1_Button", "touch PolicecObstacle3(Clone)/luzhang " + Bike, "wait 0.1");
		Assert.Equal(bounty, Num("Bounty_Label"));
		Assert.True(Player.Active("PolicecObstacle3(Clone)/luzhang").GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void CrashesAreIgnoredUnderN2oAndACrashCostsTheNextStationsCleanRideAchievement()
	{
		Play.Start();
		GameStatus.AddItemNum(ItemType.N2o, 1);
		Race();
		Play.Do("wait 3", "click Item4_Button", "wait 0.5");
		int fast = Num("KM_Label");
		Hit("FrontHit", Cars()[0]);
		// Under N2O a front crash does not lower the speed.
		Assert.True(Num("KM_Label") >= fast);
		Until(() => !ComponentFactory.motoManager.motoControl.isN2O && !ComponentFactory.motoManager.motoControl.isN2OSpeed);
		// After N2O and its speed end, a side crash cuts the speed to 14 to 15.
		Hit("LeftHit", Cars()[0]);
		Assert.InRange(Num("KM_Label"), 14, 15);
		string station = Bike + " jiayou(Clone)";
		Play.Do("touch " + station, "leave " + station);
		Assert.True(GameData.GetBool("OneGasStation"));
		// The first station is passed after a crash, so NoCollisionCar is earned only at the
		// second, with no crash in between.
		Assert.False(GameData.GetBool("NoCollisionCar"));
		Play.Do("touch " + station, "leave " + station);
		Assert.True(GameData.GetBool("NoCollisionCar"));
		Assert.Equal(2, ComponentFactory.gamePlayModel.jiayouCount);
	}

	[Fact]
	public void RetrogradeCrashesSwitchOffTheCarAndTheSmokeStartsBelowThirtyPercent()
	{
		Play.Start();
		GameStatus.UnLockScene(3);
		GameStatus.SetCurrentScene(3);
		Race();
		Until(() => Cars().Length > 0, 0.1f);
		GameObject car = Cars()[0];
		// The back hit on the same car does not count, since the first hit switched its collider
		// off: only one crash, 50 of 60, shows 83.
		Hit("FrontHit", car);
		Hit("BackHit", car);
		Assert.Equal("83", Play.Label("Tank_Label"));
		Assert.False(car.GetComponent<Collider>().enabled);
		ParticleEmitter smoke = Player.Active(Bike).transform.FindChild("DestoryFront").GetChild(0).GetComponent<ParticleEmitter>();
		// Three more crashes make four, 20 of 60, shown as 33, with no smoke yet.
		for (int hits = 1; hits < 4; hits++) Crash("FrontHit");
		Assert.Equal("33", Play.Label("Tank_Label"));
		Assert.False(smoke.emit);
		// The fifth crash leaves 10 of 60, shown as 16 and below 30 percent, so the smoke starts.
		Crash("FrontHit");
		Assert.Equal("16", Play.Label("Tank_Label"));
		Assert.True(smoke.emit);
	}

	[Fact]
	public void TheRescuePriceRisesWithEachRescueOfTheRun()
	{
		Play.Start();
		GameStatus.AddItemNum(ItemType.Gas, 9);
		Race();
		// The early click on Cannel does not end the run.
		Play.Do("click Cannel");
		Assert.Null(Player.Active("GameOver"));
		// Price and currency sprite for each of the nine rescues in one run: gold twice, then
		// rising diamond prices.
		foreach (string price in new[] { "1000 play_gold", "2000 play_gold", "5 play_diamond", "5 play_diamond", "10 play_diamond",
			"10 play_diamond", "20 play_diamond", "40 play_diamond", "40 play_diamond" })
		{
			Until(() => Player.Active("SaveMe_Button") != null);
			Assert.Equal(price, Play.Label("SaveMe_Gold/Label") + " " + Player.Active("SaveMe_Gold").GetComponent<UISprite>().spriteName);
			Play.Do("click SaveMe_Button");
		}
		// Nine rescues are counted and all nine gas are used.
		Assert.Equal(9, GameData.GetInt("SaveMe"));
		Assert.Equal(0, GameStatus.GetItemNum(ItemType.Gas));
	}

	[Fact]
	public void ResultsAddStationAndRetrogradeBonusesAndKeepTheBestFiveRuns()
	{
		Play.Start();
		// Five stored distance runs, the last at 0, so a new run that ranks displaces it.
		GameStatus.SetDistanceRank("[{distance:100000,moto:2,rank:1,playerName:a},{distance:50000,moto:2,rank:2,playerName:b},"
			+ "{distance:1,moto:2,rank:3,playerName:c},{distance:1,moto:2,rank:4,playerName:d},{distance:0,moto:2,rank:5,playerName:e}]");
		GameStatus.SetBountyRank("[{moto:2,rank:1,reward:9000,playerName:a}{moto:2,rank:2,reward:8000,playerName:b}]");
		RetrogradeWreck(() => Play.Do("touch " + Bike + " jiayou(Clone)", "leave " + Bike + " jiayou(Clone)"));
		int m = Num("GameOver_Score_Label");
		// The station passed before the last crash pays a flat 50 gold.
		Assert.Equal("1 x 50", Play.Label("Play_Label/Gold_Label"));
		string[] gold = Play.Label("Total_Label/Gold_Label").Split('+');
		Assert.Equal(50 + Num("Distance_Label/Gold_Label"), int.Parse(gold[0]));
		// The retrograde bonus is 30 percent of the base gold, truncated: a base of 150 adds 45.
		Assert.Equal((int)(int.Parse(gold[0]) * 0.3f), int.Parse(gold[1]));
		Assert.Equal(int.Parse(gold[0]) + int.Parse(gold[1]), GameStatus.GetTotalGold());
		var ranks = GameStatus.JsonParseRecord(GameStatus.GetDistanceRank());
		// The new run enters third, the 0 entry drops out and the ranks are renumbered 1 to 5.
		Assert.Equal(new[] { "100000", "50000", m.ToString(), "1", "1" }, ranks.Select(r => r["distance"].ToString()));
		Assert.Equal(new[] { "1", "2", "3", "4", "5" }, ranks.Select(r => r["rank"].ToString()));
		// The bounty list had two entries, so the run's bounty is added as the third.
		Assert.Equal(new[] { "9000", "8000", GameStatus.GetTotalReward().ToString() }, GameStatus.JsonParseRecord(GameStatus.GetBountyRank()).Select(r => r["reward"].ToString()));
	}

	[Fact]
	public void TheBossRaceHelpShowsOnTheFirstThirdAndFifthStartThereIsNoRestartAndWearFailsIt()
	{
		Play.Start();
		// With the counter at 1, this start is the second and shows no help.
		GameData.SetInt("IsChallenge", 1);
		BossRace();
		Assert.Null(Player.Active("challengeHelp"));
		Play.Do("click Stop_Button", "click Stop_Again_Button", "wait 1");
		// In the boss race the restart only shows its sprite; the pause stays open.
		Assert.NotNull(Player.Active("stop_Bg"));
		Assert.NotNull(Player.Active("Stop_Again_Button/Sprite"));
		Play.Do("click Stop_back_Button", "wait 2");
		GameStatus.ChangeCurrentGold(2000, true);
		Play.Do("click Challenge1_Button", "wait 1");
		// The third start shows the help, holds time at 0 and counts IsChallenge up to 3.
		Assert.NotNull(Player.Active("challengeHelp"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, GameData.GetInt("IsChallenge"));
		Play.Do("click GoBtn");
		// Six crashes empty the tank and the challenge fails.
		for (int hits = 0; hits < 6; hits++) Crash("FrontHit");
		Play.Do("wait 1");
		Assert.Equal(StringConfig.Challenge_Fail_Btn, Play.Label("Challenge_Bg/Title"));
		Assert.Equal("0", Play.Label("Tank_Label"));
	}

	[Fact]
	public void PauseRestartBanksTheRunsCoinsAndTheSoundSwitchResumes()
	{
		Play.Start();
		Race();
		Until(() => Player.Active("Coins(Clone)") != null, 0.1f);
		// The sound switch toggles sound and also closes the pause.
		Play.Do("touch " + Bike + " Coins(Clone)", "click Stop_Button", "click Stop_Sound_Button", "wait 1");
		Assert.False(GameStatus.GetSoundStatus());
		Assert.Null(Player.Active("stop_Bg"));
		// Coins picked up are not banked while the run goes on; the restart banks the one coin and
		// reloads Scene1 at normal time scale.
		Assert.Equal(0, GameStatus.GetTotalGold());
		Play.Do("click Stop_Button", "click Stop_Again_Button", "wait 1");
		Assert.Equal(1, GameStatus.GetTotalGold());
		Assert.Equal("Scene1", Engine.LoadedLevel);
		Assert.Equal(1, Time.timeScale);
	}
}
