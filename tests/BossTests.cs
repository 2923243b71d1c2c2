using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The boss race (jobs C17, C18): a black-list challenge, the boss and its skills, the finish and its result.</summary>
public class BossTests
{
	/// <summary>
	/// A fresh start past the black list's paywall (the saved NewGift flag, as the paid novice pack
	/// leaves it), every boss open, bounty and gold enough for any boss; then Challenge{n}_Button
	/// into the race and GoBtn past the challenge help. Answers the boss.
	/// </summary>
	static GameObject ToBossRace(int n)
	{
		Play.Start();
		GameData.SetBool("NewGift", true);
		GameData.SetInt("Reward", 40000);
		GameData.SetInt("Gold", 50000);
		for (int i = 0; i < 5; i++) GameStatus.ChangeBlackListStatus(i, 1);
		Play.Do("wait 4", "click Blacklist_Button", "wait 1", "click Challenge" + n + "_Button", "wait 1", "click GoBtn");
		return Player.Active("BossAndMoto" + n + "(Clone)");
	}

	/// <summary>Puts the boss that far ahead of the player (behind when negative) and runs one frame.</summary>
	static void PlaceBoss(GameObject boss, float gap)
	{
		Vector3 p = boss.transform.position;
		boss.transform.position = new Vector3(p.x, p.y, ComponentFactory.motoManager.motoControl.GetCurPosition().z + gap);
		Play.Do("wait 0.02");
	}

	static float Gap(GameObject boss) { return boss.transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z; }

	[Fact]
	public void BossRaceSpawnsTheFlameBossThatStaysNearAndHitsWithItsSkill()
	{
		GameObject boss = ToBossRace(2);
		Assert.Equal(46000, GameStatus.GetTotalGold());
		Assert.NotNull(boss.GetComponent<BossMotorAI>());
		Assert.NotNull(boss.GetComponent<Boss2Skill>());
		Assert.NotNull(boss.transform.FindChild("BossTopTrigger").GetComponent<BossTopTrigger>());
		Assert.Equal("烈焰车手", Play.Label("challenge_Boss/Sprite/Label"));
		for (int s = 0; s < 6; s++)
		{
			Play.Do("wait 10");
			Assert.InRange(int.Parse(Play.Label("distance_Label")), -100, 100);
		}
		PlaceBoss(boss, 10);
		Play.Do("touch FrontHit Boss2_Lieyan(Clone)");
		Assert.Equal("75", Play.Label("Tank_Label"));
	}

	[Fact]
	public void CrossingTheFinishFirstBeatsTheBossAndPays()
	{
		ToBossRace(1);
		Assert.Equal(3000f, Player.Active("Finish(Clone)").transform.position.z);
		Play.Do("wait 3", "touch ManLeadAndMoto1(Clone) Finish(Clone)", "wait 1");
		Assert.Equal("挑战成功", Play.Label("Challenge_Bg/Title"));
		Assert.Equal(2, GameStatus.GetBlackListStatus(4));
		Assert.Equal(1, GameStatus.GetItemNum(ItemType.Aim));
		Play.Do("click Challenge_Button", "wait 2");
		Assert.Equal("HomePage", Engine.LoadedLevel);
		Assert.Equal(GameStatus.GetTotalReward().ToString(), Play.Label("bounty/Label"));
	}

	[Fact]
	public void BossRubberBandsItsSpeedByTheGap()
	{
		GameObject boss = ToBossRace(1);
		BossMotorAI ai = boss.GetComponent<BossMotorAI>();
		float limit = DataManger.GetInstance().LoadMotoData("4").GetLimitSpeed();
		// Far ahead: held at 85 % and passes through traffic.
		PlaceBoss(boss, 150);
		Assert.Equal(limit * 0.85f, ai.limitSpeed, 3);
		Assert.True(boss.GetComponent<BoxCollider>().isTrigger);
		// 60..100 ahead: eased off to 85 % and held there, riding at 85 % of that.
		PlaceBoss(boss, 70);
		Play.Do("wait 0.1");
		Assert.Equal(limit * 0.85f, ai.limitSpeed, 3);
		Assert.Equal(limit * 0.85f * 0.85f, ai.currentSpeed, 1);
		Assert.False(boss.GetComponent<BoxCollider>().isTrigger);
		// Behind: after its wait it lifts its limit to 110 % and closes the gap.
		PlaceBoss(boss, -100);
		Play.Do("wait 5");
		Assert.Equal(limit * 1.1f, ai.limitSpeed, 3);
		float behind = Gap(boss);
		Play.Do("wait 10");
		Assert.True(Gap(boss) > behind);
	}

	[Fact]
	public void BossSkillsActOnlyNearThePlayer()
	{
		// Boss 4 (flag 4) lays burning ground under itself at the start, then runs far ahead:
		// 30 s later its skill is ready but out of range, until the player is near again.
		GameObject boss = ToBossRace(4);
		Play.Do("wait 35");
		Assert.True(Gap(boss) > 40);
		Assert.Null(Player.Active("Boss4_Ground(Clone)"));
		PlaceBoss(boss, 10);
		GameObject ground = Player.Active("Boss4_Ground(Clone)");
		Assert.Equal(boss.transform.position.z, ground.transform.position.z);
		float speed = ComponentFactory.motoManager.motoControl.currentSpeed;
		Play.Do("touch FrontHit Boss4_Ground(Clone)");
		Assert.InRange(ComponentFactory.motoManager.motoControl.currentSpeed, 0, speed * 0.6f);

		// Boss 3 (flag 3) turns ghost near the player: passes through, its top sensor off, for 8 s.
		boss = ToBossRace(3);
		Play.Do("wait 16");
		PlaceBoss(boss, 10);
		Assert.True(boss.GetComponent<Boss3Skill>().isUsed);
		Assert.True(boss.GetComponent<BoxCollider>().isTrigger);
		Assert.False(boss.transform.FindChild("BossTopTrigger").GetComponent<BoxCollider>().enabled);
		Play.Do("wait 8.5");
		Assert.False(boss.GetComponent<Boss3Skill>().isUsed);
		Assert.True(boss.transform.FindChild("BossTopTrigger").GetComponent<BoxCollider>().enabled);

		// Boss 5 (flag 5) boosts to its N2O speed only within 20 of the player.
		boss = ToBossRace(5);
		BossMotorAI ai = boss.GetComponent<BossMotorAI>();
		Play.Do("wait 35");
		PlaceBoss(boss, 30);
		Assert.False(boss.GetComponent<Boss5Skill>().isUsed);
		PlaceBoss(boss, 10);
		Assert.True(boss.GetComponent<Boss5Skill>().isUsed);
		Assert.Equal(ai.n2oLimitSpeed, ai.limitSpeed);
	}

	[Fact]
	public void PrizeIsTheFlagsItemCountAndGoldOrBountyFromTheBoss()
	{
		string[] items = { "Aim", "Magnetic", "Phantom" };
		for (int n = 2; n <= 5; n++)
		{
			ToBossRace(n);
			BossModel model = Config.bossModel;
			Play.Do("touch ManLeadAndMoto1(Clone) Finish(Clone)", "wait 1");
			Assert.Equal(2, GameStatus.GetBlackListStatus(5 - n));
			Assert.Equal(n, items.Sum(i => GameStatus.GetItemNum((ItemType)Enum.Parse(typeof(ItemType), i))));
			string prize = Play.Label("Challenge_Bg/Label").Split('\n').Last();
			bool bounty = prize.StartsWith("获得赏金");
			int amount = int.Parse(new string(prize.Where(char.IsDigit).ToArray()));
			int baseAmount = bounty ? model.boss_winReward : model.boss_gold;
			Assert.InRange(amount, (int)(baseAmount * 1.3f), (int)(baseAmount * 1.6f));
			Assert.Equal(bounty ? 40000 + amount : 40000, GameStatus.GetTotalReward());
			Assert.Equal(50000 - model.boss_gold + (bounty ? 0 : amount), GameStatus.GetTotalGold());
		}

		// Flag 1 may instead give the boss's bike (no gold or bounty); once owned, never again.
		bool unlocked = false;
		for (int wait = 1; !unlocked && wait < 30; wait++)
		{
			ToBossRace(1);
			Play.Do("wait " + wait, "touch ManLeadAndMoto1(Clone) Finish(Clone)", "wait 1");
			unlocked = GameStatus.GetCurrentMotoStatus(4);
			Assert.Equal(2, GameStatus.GetBlackListStatus(4));
			Assert.Equal(unlocked, Play.Label("Challenge_Bg/Label").Contains("获得boss专属摩托车"));
			Assert.Equal(unlocked, GameStatus.GetTotalReward() == 40000 && GameStatus.GetTotalGold() == 48000);
		}
		Assert.True(unlocked);
	}

	[Fact]
	public void LosingLeavesTheBossOpenAndPaysNothing()
	{
		// The boss crosses first; the player crossing after it changes nothing.
		ToBossRace(1);
		Play.Do("touch BossAndMoto1(Clone) Finish(Clone)", "touch ManLeadAndMoto1(Clone) Finish(Clone)", "wait 1");
		Assert.Equal("挑战失败", Play.Label("Challenge_Bg/Title"));
		Assert.Equal("没有获得奖励", Play.Label("Challenge_Bg/Label"));
		Assert.Equal(1, GameStatus.GetBlackListStatus(4));
		Assert.Equal(0, GameStatus.GetItemNum(ItemType.Aim));
		Assert.Equal(48000, GameStatus.GetTotalGold());

		// Durability used up (four flame hits on a tank of 60) loses too.
		ToBossRace(2);
		Play.Do("wait 5");
		for (int hit = 0; hit < 4; hit++) Play.Do("touch FrontHit Boss2_Lieyan(Clone)");
		Play.Do("wait 1");
		Assert.Equal("0", Play.Label("Tank_Label"));
		Assert.Equal("挑战失败", Play.Label("Challenge_Bg/Title"));
		Assert.Equal(1, GameStatus.GetBlackListStatus(3));
	}
}
