/*
 * Checks engine and NGUI behaviour that the game's scripts depend on by running those scripts in
 * the Engine host: activation and Start order, the time scale during pause, per-clone state,
 * end-of-frame destruction, contact routing through child triggers and disabled scripts, and
 * leaving a scene mid-effect. Tests start either from Fresh.Start with objects built by hand or
 * from Play.Start with navigation through the UI.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The engine and NGUI behaviours that the game's jobs rest on, shown through the game's own scripts.</summary>
public class EngineTests
{
	/// <summary>
	/// Sums the four race items, leaving gas out, so a pickup that grants one item moves the sum by
	/// exactly one.
	/// </summary>
	static int Items() { return new[] { ItemType.Aim, ItemType.Magnetic, ItemType.Phantom, ItemType.N2o }.Sum(t => GameStatus.GetItemNum(t)); }

	[Fact]
	public void SettingsOnANewObjectSaveLowQualityThroughPlaceholders()
	{
		Fresh.Start();
		// The settings script sits on a brand-new object rather than the home page, and it reads
		// the flag set below once the engine runs.
		SettingsUI settings = new GameObject("Settings").AddComponent<SettingsUI>();
		Config.settings_enter = true;
		Engine.Run(0.1f);
		// With no saved quality, the high marker shows first.
		Assert.True(settings.settings_high.transform.FindChild("Sprite").gameObject.activeSelf);
		Player.Do("click Settings_Low_Button");
		Engine.Run(0.1f);
		// The low click saves Low and swaps which marker sprite is active.
		Assert.Equal((int)GameQuality.Low, GameStatus.GetCurrentQualityStatus());
		Assert.True(settings.settings_low.transform.FindChild("Sprite").gameObject.activeSelf);
		Assert.False(settings.settings_high.transform.FindChild("Sprite").gameObject.activeSelf);
	}

	[Fact]
	public void SplashHiddenInItsAwakeGetsNoStart()
	{
		Fresh.Start();
		SceneList.Register();
		// With the first-load flag off, the splash hides itself in Awake.
		Config.gameFirstLoad = false;
		Engine.LoadScene("HomePage");
		Engine.Run(1);
		SplashUI splash = Engine.Objects.First(o => o.name == "Splash").GetComponent<SplashUI>();
		Assert.False(splash.gameObject.activeSelf);
		// The splash texture has no children, which shows that Start never ran on the object
		// hidden in its Awake.
		Assert.Equal(0, splash.texture.transform.childCount);
	}

	[Fact]
	public void PauseStallsScaledTimeWhileItsPanelTweensInRealTime()
	{
		Play.Start();
		Play.ToRace();
		Play.Do("wait 1");
		MotoControl moto = ComponentFactory.motoManager.motoControl;
		// The item count is taken before the yellow package is spawned and touched, so the later
		// checks can show exactly one item added.
		int items = Items();
		Engine.Objects.First(o => o.tag == "GoldManager").GetComponent<ItemManager>().InitYellowPackage();
		Play.Do("touch ManLeadAndMoto1(Clone) Package_yellow(Clone)");
		// Starting and stopping the boss-2 skill before pausing leaves isUsedBoss2Skill set until
		// scaled time runs again.
		moto.StartBoss2Skill();
		moto.StopBoss2Skill();
		Play.Do("click Stop_Button");
		float z = moto.transform.position.z;
		Play.Do("wait 4");
		Assert.Equal(0, Time.timeScale);
		// During the four paused seconds the time scale is 0, the bike does not move, the package
		// reward has not arrived, and the skill flag stays set.
		Assert.Equal(z, moto.transform.position.z);
		Assert.Equal(items, Items());
		Assert.True(moto.isUsedBoss2Skill);
		Play.Do("click Stop_GoOn_Button", "wait 4");
		// After resuming, four seconds move the bike more than 30 units, add the one pending item
		// and clear the skill flag.
		Assert.True(moto.transform.position.z > z + 30);
		Assert.Equal(items + 1, Items());
		Assert.False(moto.isUsedBoss2Skill);
		GameObject stop = Engine.Objects.First(o => o.name == "stop_Bg");
		Assert.False(stop.activeSelf);
		Play.Do("click Stop_Button", "wait 1");
		// The pause panel reaches full scale within one second even though the time scale is 0, so
		// its tween runs in real time.
		Assert.Equal(Vector3.one, stop.transform.localScale);
	}

	[Fact]
	public void AnUpgradePaidWithItsPanelClosedReachesTheHomePagesPrivateRefresh()
	{
		Play.Start();
		Play.Do("wait 4");
		// Billing answers paid from here on, so the upgrade payment completes while no upgrade
		// panel is open.
		Phone.Activity.AnswerPaid(true);
		GameStatus.ChangeCurrentGold(1234, true);
		PaymentManger.GetInstance().StorePayment(PaymentItemType.Strongthen);
		Play.Do("wait 0.1");
		// The home page gold label refreshes to the saved total.
		Assert.Equal(GameStatus.GetTotalGold().ToString(), Play.Label("UI Root/gold/Label"));
		// The gold upgrade level stays at 0.
		Assert.Equal(0, GameStatus.GetStrongthenLevel(Strongthen.Gold));
	}

	[Fact]
	public void TheMagicRoadCloneSwapsItsOwnGoldGroups()
	{
		Play.Start();
		Play.ToRace();
		GameObject magic = Engine.Objects.First(o => o.name == "MagicRoad(Clone)");
		// The magic-road clone exists but stays inactive until StartMagicRoad.
		Assert.False(magic.activeSelf);
		ComponentFactory.roadManager.StartMagicRoad();
		Play.Do("wait 0.1", "touch ManLeadAndMoto1(Clone) MagicWay1/MoveGold");
		// Touching MoveGold on the clone hides gold group 1 and shows gold group 3.
		Assert.Null(Player.Active("MagicWay1/GoldGroup1"));
		Assert.NotNull(Player.Active("MagicWay3/GoldGroup3"));
		GameObject prefab = Resources.Load<GameObject>("Road/MagicRoad");
		// The prefab keeps its own states, so the swap changes only the clone's children.
		Assert.True(prefab.transform.FindChild("MagicWay1").FindChild("GoldGroup1").gameObject.activeSelf);
		Assert.False(prefab.transform.FindChild("MagicWay3").FindChild("GoldGroup3").gameObject.activeSelf);
	}

	[Fact]
	public void TheAchievementListIsRebuiltWholeAsItsOldItemsGoAtTheEndOfTheFrame()
	{
		Play.Start();
		// Open, close and open again, so the second build runs while the first build's items are
		// still waiting to be destroyed.
		Play.Do("wait 4", "click Achievement_Button", "wait 1", "click Achievement_Back_Button", "wait 1", "click Achievement_Button", "wait 1");
		AchievementUI achievements = Engine.Objects.First(o => o.name == "achievement_scene").GetComponent<AchievementUI>();
		// The count equals one build of the achievement list, not two, because the old items are
		// gone by the time the check runs.
		Assert.Equal(DataManger.GetInstance().GetGetAchievementDataList().Count, achievements.parentGameObj.transform.childCount);
	}

	[Fact]
	public void ContactsReachADisabledScriptAndTheCarBehindAChildTrigger()
	{
		Play.Start();
		Play.ToRace();
		GameObject bike = Player.Active("ManLeadAndMoto1(Clone)");
		GameObject prefab = Resources.Load<GameObject>("Cars/Copcar");
		// The police car is placed 20 units ahead of the bike, and the AI is added by hand with
		// the police tag.
		GameObject police = (GameObject)Object.Instantiate(prefab, bike.transform.position + new Vector3(0, 0, 20), prefab.transform.rotation);
		police.AddComponent<PoliceCommonAI>().carTag = CarCategory.PoliceCar.ToString();
		ComponentFactory.motoManager.motoControl.StartDaoDan();
		Play.Do("wait 0.1", "touch daodan(Clone) Copcar(Clone)/Copcar");
		// The missile hits the car's child Copcar, which disables its PoliceTrigger, spawns an
		// explosion and counts one destroyed car.
		Assert.False(police.transform.FindChild("Copcar").GetComponent<PoliceTrigger>().enabled);
		Assert.NotNull(Player.Active("baozha(Clone)"));
		Assert.Equal(1, ComponentFactory.gamePlayModel.destoryCar);
		// A second missile into the exploding police car counts and pays nothing more.
		ComponentFactory.motoManager.motoControl.StartDaoDan();
		Play.Do("wait 0.02", "touch daodan(Clone) Copcar(Clone)/Copcar");
		// The second missile, 0.02 seconds later, leaves the count at 1.
		Assert.Equal(1, ComponentFactory.gamePlayModel.destoryCar);
		Assert.False(ComponentFactory.carManager.isPause);
		Play.Do("touch ManLeadAndMoto1(Clone) Copcar(Clone)/Copcar");
		// Even though PoliceTrigger is disabled, the bike's contact with the same child still
		// pauses the car manager.
		Assert.True(ComponentFactory.carManager.isPause);
	}

	[Fact]
	public void LeavingARaceRightAfterAHitEndsItsCameraShakeWithTheScene()
	{
		Play.Start();
		Play.ToRace();
		Play.Do("wait 1");
		// Uses the first active car so that the hit is a real contact.
		string car = Engine.Objects.First(o => o.tag == "Car" && o.activeInHierarchy).name;
		Play.Do("touch BackHit " + car, "click Stop_Button", "click Stop_back_Button", "wait 2");
		// Two seconds after leaving during the hit's camera shake, HomePage is loaded.
		Assert.Equal("HomePage", Engine.LoadedLevel);
	}
}
