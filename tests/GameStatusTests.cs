/*
 * Checks the saved-progress rules in GameStatus and the loaders in DataManger directly, with no
 * UI: bike and map unlock numbering, boss status digits, daily mission counting and claiming,
 * rank-string parsing, survival of flushed values, and the shipped data files. Each test starts
 * from Fresh.Start, and some call DataInit to set the initial progress first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The saved-progress rules the jobs rest on.</summary>
public class GameStatusTests
{
	[Fact]
	public void BikesUnlockZeroBasedAndReadOneBased()
	{
		Fresh.Start();
		GameStatus.DataInit();
		// After DataInit, bike 1 is owned and current.
		Assert.Equal(1, GameStatus.GetCurrentMoto());
		Assert.True(GameStatus.GetCurrentMotoStatus(1));
		GameStatus.UnLockMoto(3);
		// UnLockMoto takes a zero-based index, so 3 opens bike 4 and leaves bike 3 locked.
		Assert.True(GameStatus.GetCurrentMotoStatus(4));
		Assert.False(GameStatus.GetCurrentMotoStatus(3));
		Assert.False(GameStatus.GetCurrentMotoStatus(10));
		GameStatus.UnLockMoto(1);
		Assert.True(GameStatus.GetCurrentMotoStatus(2));
		// Unlocking index 1 (bike 2) also sets the GetLuBa achievement flag.
		Assert.True(GameData.GetBool(AchievementType.GetLuBa.ToString()));
	}

	[Fact]
	public void SceneZeroIsOpenAndCurrentOthersUnlockByNumber()
	{
		Fresh.Start();
		GameStatus.DataInit();
		Assert.Equal(0, GameStatus.GetCurrentScene());
		Assert.True(GameStatus.GetCurrentSceneStatus(0));
		Assert.False(GameStatus.GetCurrentSceneStatus(3));
		GameStatus.UnLockScene(3);
		// Unlike bikes, maps unlock and read with the same number.
		Assert.True(GameStatus.GetCurrentSceneStatus(3));
		Assert.False(GameStatus.GetCurrentSceneStatus(2));
	}

	[Fact]
	public void BossStatusRunsFromLockedToBeaten()
	{
		Fresh.Start();
		GameStatus.DataInit();
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(0, GameStatus.GetBlackListStatus(i));
		}
		// Each boss keeps its own digit, 0, 1 or 2, so setting one boss leaves the others at 0.
		GameStatus.ChangeBlackListStatus(4, 1);
		GameStatus.ChangeBlackListStatus(0, 2);
		Assert.Equal(1, GameStatus.GetBlackListStatus(4));
		Assert.Equal(2, GameStatus.GetBlackListStatus(0));
		Assert.Equal(0, GameStatus.GetBlackListStatus(3));
	}

	[Fact]
	public void DailyMissionCountsEventsCapsAtHundredAndClaimsOncePerDay()
	{
		Fresh.Start();
		// Gaining and then spending 3 gold, crashing one car, using each item, one save-me and 5
		// mileage feed the daily mission counters.
		GameStatus.ChangeCurrentGold(3, true);
		GameStatus.ChangeCurrentGold(3, false);
		GameStatus.AddCurrentCrashCar(1);
		GameStatus.UseItem(ItemType.Aim);
		GameStatus.UseItem(ItemType.Magnetic);
		GameStatus.UseItem(ItemType.Phantom);
		GameStatus.UseItem(ItemType.N2o);
		GameStatus.UseSaveMe();
		GameStatus.AddCurrentMileage(5);
		// The second argument acts as the target, and progress is capped at 100: coins 3 against 4
		// gives 75, and mileage 5 against 2 gives 100.
		Assert.Equal("75", GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionCoins, 4));
		Assert.Equal("100", GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMile, 2));
		foreach (DailyMissionKey key in Enum.GetValues(typeof(DailyMissionKey)))
		{
			if (key != DailyMissionKey.DailyMissionCoins && key != DailyMissionKey.DailyMissionMile)
			{
				// Each other key has one event against a target of 2, which gives 50.
				Assert.Equal("50", GameStatus.GetTodayMissionProgress(key, 2));
			}
		}
		Assert.False(GameStatus.GetTodayMissionStatus());
		GameStatus.TodayMissionComplete();
		GameStatus.ResetTodayMission();
		// Completing and then resetting marks today as claimed and zeroes the progress.
		Assert.True(GameStatus.GetTodayMissionStatus());
		Assert.Equal("0", GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionCoins, 2));
		GameData.SetString("DailyMissionTime", "2000-01-01");
		// The claimed status holds only for the saved day, so an older DailyMissionTime reads as
		// unclaimed.
		Assert.False(GameStatus.GetTodayMissionStatus());
	}

	[Fact]
	public void RankListsParseAsPlaySceneWritesThem()
	{
		Fresh.Start();
		// The keys are unquoted and the time uses a semicolon, the form the play scene writes.
		GameStatus.SetDistanceRank("[{distance:900,moto:3,playerName:2014-5-3 12;05,rank:1}{distance:700,moto:1,playerName:2014-5-2 9;41,rank:2}]");
		GameStatus.SetBountyRank("[{moto:3,rank:1,reward:5000,playerName:2014-5-3 12;05}]");
		List<Hashtable> distance = GameStatus.JsonParseRecord(GameStatus.GetDistanceRank());
		List<Hashtable> bounty = GameStatus.JsonParseRecord(GameStatus.GetBountyRank());
		Assert.Equal(2, distance.Count);
		Assert.Equal(700, int.Parse(distance[1]["distance"].ToString()));
		// The parser keeps the semicolon in the stored name.
		Assert.Equal("2014-5-2 9;41", distance[1]["playerName"].ToString());
		Assert.Single(bounty);
		Assert.Equal(5000, int.Parse(bounty[0]["reward"].ToString()));
	}

	[Fact]
	public void FlushedValueSurvivesANewProcess()
	{
		string save = Fresh.Start();
		GameStatus.ChangeCurrentGold(1234, true);
		GameData.Flush();
		Application.persistentDataPath = Path.Combine(save, "elsewhere");
		// Values are read from the save folder, so pointing at another folder shows 0, and
		// pointing back shows the flushed 1234.
		Assert.Equal(0, GameStatus.GetTotalGold());
		Application.persistentDataPath = save;
		Assert.Equal(1234, GameStatus.GetTotalGold());
	}

	[Fact]
	public void EveryLoaderReadsTheShippedFiles()
	{
		Fresh.Start();
		DataManger dm = DataManger.GetInstance();
		int motos = dm.LoadMotoAmount();
		// Every bike from 1 up to the loaded amount has data with a positive tank.
		Assert.True(motos >= 10);
		for (int i = 1; i <= motos; i++)
		{
			Assert.True(dm.LoadMotoData(i.ToString()).GetMotoTank() > 0);
		}
		Assert.Equal(3, dm.LoadSceneAmount());
		// Map entries 0 through 3 each need a name and obstacle data.
		for (int i = 0; i <= 3; i++)
		{
			Assert.NotEmpty(dm.GetSceneData(i.ToString()).scene_name);
			Assert.NotEmpty(dm.GetStaticObstacleData(i.ToString()).obstacleType);
		}
		for (ItemType t = ItemType.Aim; t <= ItemType.Gas; t++)
		{
			Assert.NotEmpty(dm.GetItemData(t).item_name);
		}
		for (int i = 0; i < 5; i++)
		{
			Assert.True(dm.GetBossData(i.ToString()).boss_distance > 0);
		}
		List<AchievementModel> achievements = dm.GetGetAchievementDataList();
		Assert.NotEmpty(achievements);
		// Enum.Parse throws for any achievement name that is not an AchievementType.
		achievements.ForEach(a => Enum.Parse(typeof(AchievementType), a.name));
		foreach (string type in Enum.GetNames(typeof(CarCategory)))
		{
			Assert.True(dm.GetRewardInfo(type).reward_max >= dm.GetRewardInfo(type).reward_min);
		}
		Assert.True(dm.GetRewardInfo(RewardType.PoliceObstacle.ToString()).reward_max > 0);
		for (int i = 0; i < dm.GetMissionCount(); i++)
		{
			Assert.NotEmpty(dm.GetMissionData(i).desc);
		}
		Assert.NotNull(GameStatus.GetToDayMission(dm));
		Assert.All(GameStatus.GetRechargeInfo(dm), r => Assert.True(r.coins + r.jewel > 0));
		// With 50000 bounty, every message condition is reached, which gives 15 unread.
		GameStatus.ChangeCurrentReward(50000, true);
		GameStatus.ChangeMessageToUnRead();
		Assert.Equal(15, GameStatus.GetUnReadMessage());
		Assert.All(GameStatus.GetMessage(dm), m => Assert.NotEmpty(m.message_title));
		Assert.NotEmpty(dm.GetTips());
		GameStatus.SetSoundStatus(false);
		// The sound effect component is set before the warnings are read.
		ComponentFactory.soundEffect = new GameObject("SoundEffect").AddComponent<SoundEffect>();
		foreach (WarningType w in Enum.GetValues(typeof(WarningType)))
		{
			Assert.NotEmpty(dm.GetWarning(w));
		}
		List<StrongthenModel> rows = dm.GetStrongthen();
		Assert.Equal(6, rows.Count);
		// Six upgrade rows are loaded, and the gold upgrade comes first.
		Assert.Equal(Strongthen.Gold, rows[0].node);
	}
}
