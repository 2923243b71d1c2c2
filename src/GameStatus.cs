using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Saved progress, kept in GameData under the GameDataKey names. Slot lists are strings with one
/// digit per slot: bikes (0-based slot = bike number - 1), scenes, bosses (0 locked, 1 unlocked,
/// 2 beaten) and messages (0 not reached, 1 unread, 2 read).
/// </summary>
public static class GameStatus
{
	const string Motos = "1000000000", Scenes = "1000", Bosses = "00000";
	/// <summary>Damage per hit by CollisonType: Car, Boom, Confine, Gun.</summary>
	static readonly float[] deplete = { 10f, 15f, 5f, 5f };

	/// <summary>Writes the first-run defaults: bike 1 and scene 0 owned and current, sound on, high quality.</summary>
	public static void DataInit()
	{
		if (GameData.GetString(GameDataKey.MotoStatus.ToString()) == "")
		{
			GameData.SetString(GameDataKey.MotoStatus.ToString(), Motos);
			GameData.SetString(GameDataKey.SceneStatus.ToString(), Scenes);
			GameData.SetString(GameDataKey.BlackListStatus.ToString(), Bosses);
			GameData.SetInt(GameDataKey.CurrentMoto.ToString(), 1);
			GameData.SetInt(GameDataKey.CurrentScene.ToString(), 0);
			GameData.SetBool(GameDataKey.SoundStatus.ToString(), true);
			GameData.SetInt(GameDataKey.CurrentQuality.ToString(), (int)GameQuality.High);
			GameData.Flush();
		}
	}

	public static int GetTotalGold() { return GameData.GetInt(GameDataKey.Gold.ToString()); }
	public static int GetTotalJewel() { return GameData.GetInt(GameDataKey.Jewel.ToString()); }
	public static int GetTotalReward() { return GameData.GetInt(GameDataKey.Reward.ToString()); }

	/// <summary>add = false subtracts. Gains count for the daily coins mission; the balance sets the Have*Gold achievements.</summary>
	public static void ChangeCurrentGold(int amount, bool add)
	{
		int gold = Add(GameDataKey.Gold.ToString(), add ? amount : -amount);
		if (add)
		{
			Daily(DailyMissionKey.DailyMissionCoins, amount);
		}
		Flags(gold, "Have{0}Gold", 50000, 100000, 200000);
	}

	public static void ChangeCurrentJewel(int amount, bool add) { Add(GameDataKey.Jewel.ToString(), add ? amount : -amount); }

	/// <summary>add = false subtracts; the total sets the Reward* achievements.</summary>
	public static void ChangeCurrentReward(int amount, bool add)
	{
		Flags(Add(GameDataKey.Reward.ToString(), add ? amount : -amount), "Reward{0}", 300, 1000, 1800, 2600, 3500);
	}

	public static int GetItemNum(ItemType type) { return GameData.GetInt(type.ToString()); }
	public static void AddItemNum(ItemType type, int num) { Add(type.ToString(), num); }

	/// <summary>Takes one item; Aim, Magnetic, Phantom and N2o count for their daily missions.</summary>
	public static void UseItem(ItemType type)
	{
		Add(type.ToString(), -1);
		if (type < ItemType.Gas)
		{
			Daily(DailyMissionKey.DailyMissionAim + (int)type, 1);
		}
	}

	public static void UseSaveMe()
	{
		Add(GameDataKey.SaveMe.ToString(), 1);
		Daily(DailyMissionKey.DailyMissionSaveMe, 1);
	}

	/// <summary>1-based bike number.</summary>
	public static int GetCurrentMoto() { return GameData.GetInt(GameDataKey.CurrentMoto.ToString(), 1); }
	public static void SetCurrentMoto(int motoNum) { GameData.SetInt(GameDataKey.CurrentMoto.ToString(), motoNum); }
	/// <summary>True if bike motoNum (1-based) is owned.</summary>
	public static bool GetCurrentMotoStatus(int motoNum) { return Slot(GameDataKey.MotoStatus, Motos, motoNum - 1) == '1'; }

	/// <summary>Owns the bike at 0-based index; index 1 (bike 2) is the LuBa achievement.</summary>
	public static void UnLockMoto(int index)
	{
		SetSlot(GameDataKey.MotoStatus, Motos, index, '1');
		if (index == 1)
		{
			GameData.SetBool(AchievementType.GetLuBa.ToString(), true);
		}
	}

	public static string GetBeforeMoto() { return GameData.GetString(GameDataKey.BeforeMoto.ToString()); }
	public static void SetBeforeMoto(string moto) { GameData.SetString(GameDataKey.BeforeMoto.ToString(), moto); }
	public static string GetLiBaoMoto() { return GameData.GetString(GameDataKey.LiBaoMoto.ToString()); }
	public static void SetLiBaoMoto(string moto) { GameData.SetString(GameDataKey.LiBaoMoto.ToString(), moto); }
	public static string GetLiBaoStatus() { return GameData.GetString(GameDataKey.LiBaoStatus.ToString()); }
	public static void SetLiBaoStatus(string status) { GameData.SetString(GameDataKey.LiBaoStatus.ToString(), status); }

	/// <summary>Scenes are numbered 0..3.</summary>
	public static int GetCurrentScene() { return GameData.GetInt(GameDataKey.CurrentScene.ToString()); }
	public static void SetCurrentScene(int sceneNum) { GameData.SetInt(GameDataKey.CurrentScene.ToString(), sceneNum); }
	public static bool GetCurrentSceneStatus(int sceneNum) { return Slot(GameDataKey.SceneStatus, Scenes, sceneNum) == '1'; }
	public static void UnLockScene(int sceneNum) { SetSlot(GameDataKey.SceneStatus, Scenes, sceneNum, '1'); }

	/// <summary>Boss 0..4: 0 locked, 1 unlocked, 2 beaten.</summary>
	public static int GetBlackListStatus(int bossIndex) { return Slot(GameDataKey.BlackListStatus, Bosses, bossIndex) - '0'; }
	public static void ChangeBlackListStatus(int bossIndex, int status) { SetSlot(GameDataKey.BlackListStatus, Bosses, bossIndex, (char)('0' + status)); }

	/// <summary>Level 0..5, saved as the text the callers pass.</summary>
	public static int GetStrongthenLevel(Strongthen node) { return int.Parse(GameData.GetString("StrongthenLevel" + node, "0")); }
	public static void SetStrongthenLevel(Strongthen node, string level) { GameData.SetString("StrongthenLevel" + node, level); }

	public static bool GetSoundStatus() { return GameData.GetBool(GameDataKey.SoundStatus.ToString(), true); }
	public static void SetSoundStatus(bool on) { GameData.SetBool(GameDataKey.SoundStatus.ToString(), on); }
	/// <summary>0 low, 1 middle, 2 high.</summary>
	public static int GetCurrentQualityStatus() { return GameData.GetInt(GameDataKey.CurrentQuality.ToString(), (int)GameQuality.High); }
	public static void SetQualityLevel(GameQuality quality) { GameData.SetInt(GameDataKey.CurrentQuality.ToString(), (int)quality); }

	/// <summary>True once the first recharge is done.</summary>
	public static bool GetFirstRechargeStatus() { return GameData.GetBool(GameDataKey.FirstRecharge.ToString()); }
	public static void FirstRechargeComplete() { GameData.SetBool(GameDataKey.FirstRecharge.ToString(), true); }

	/// <summary>The ten packs Recharge0..9: 0-4 gold, 5-9 diamonds.</summary>
	public static List<RechargeModel> GetRechargeInfo(DataManger dm)
	{
		List<RechargeModel> list = new List<RechargeModel>();
		for (int i = 0; i < 10; i++)
		{
			list.Add(dm.GetRechargeData(i));
		}
		return list;
	}

	/// <summary>The reached messages, lowest threshold first.</summary>
	public static List<MessageModel> GetMessage(DataManger dm)
	{
		string[] rewards = Config.messageReward.Split('#');
		List<MessageModel> list = new List<MessageModel>();
		for (int i = 0; i < Reached(); i++)
		{
			list.Add(dm.GetMessageData(int.Parse(rewards[i])));
		}
		return list;
	}

	/// <summary>True if read; i counts from the newest message, as the inbox shows them.</summary>
	public static bool GetMessageStatus(int i) { return Slot(GameDataKey.MessageStatus, "", Reached() - 1 - i) == '2'; }
	public static void ReadMessage(int i) { SetSlot(GameDataKey.MessageStatus, "", Reached() - 1 - i, '2'); }
	public static int GetUnReadMessage() { return GameData.GetString(GameDataKey.MessageStatus.ToString()).Split('1').Length - 1; }

	/// <summary>Adds, as unread, every message whose reward threshold the total reward has reached.</summary>
	public static void ChangeMessageToUnRead()
	{
		string[] rewards = Config.messageReward.Split('#');
		for (int i = 0; i < rewards.Length; i++)
		{
			if (Slot(GameDataKey.MessageStatus, "", i) == '0' && int.Parse(rewards[i]) <= GetTotalReward())
			{
				SetSlot(GameDataKey.MessageStatus, "", i, '1');
			}
		}
	}

	/// <summary>Today's mission, Mission0..n-1 picked by the day number so that it changes every day.</summary>
	public static MissionModel GetToDayMission(DataManger dm)
	{
		CheckDay();
		return dm.GetMissionData((int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay % dm.GetMissionCount()));
	}

	/// <summary>Whole percent of target done today, as text capped at "100".</summary>
	public static string GetTodayMissionProgress(DailyMissionKey key, int target)
	{
		CheckDay();
		return Math.Min(100, GameData.GetInt(key.ToString()) * 100 / target).ToString();
	}

	/// <summary>True once today's reward is claimed.</summary>
	public static bool GetTodayMissionStatus() { CheckDay(); return GameData.GetBool(GameDataKey.TodayMissionStatus.ToString()); }
	public static void TodayMissionComplete() { GameData.SetBool(GameDataKey.TodayMissionStatus.ToString(), true); }

	/// <summary>Sets today's counters back to 0.</summary>
	public static void ResetTodayMission()
	{
		foreach (DailyMissionKey key in Enum.GetValues(typeof(DailyMissionKey)))
		{
			GameData.SetInt(key.ToString(), 0);
		}
	}

	/// <summary>Adds a run's distance to the total (Reach*M achievements), the best run and the daily mission.</summary>
	public static void AddCurrentMileage(int metres)
	{
		Flags(Add(GameDataKey.Mileage.ToString(), metres), "Reach{0}M", 100000, 200000, 500000, 1000000);
		GameData.SetInt(GameDataKey.BestMileage.ToString(), Math.Max(GetBestMileage(), metres));
		Daily(DailyMissionKey.DailyMissionMile, metres);
	}

	public static int GetBestMileage() { return GameData.GetInt(GameDataKey.BestMileage.ToString()); }

	/// <summary>Adds to the crashed-car total (Destory*Car achievements) and the daily mission.</summary>
	public static void AddCurrentCrashCar(int num)
	{
		Flags(Add(GameDataKey.CrashCar.ToString(), num), "Destory{0}Car", 10, 100, 500, 1000, 2000);
		Daily(DailyMissionKey.DailyMissionDestroy, num);
	}

	/// <summary>Damage one hit adds; a bike's tank is 60..150.</summary>
	public static float GetDeplete(CollisonType type) { return deplete[(int)type]; }

	/// <summary>Local curve, lower is better: 10000000 / (score + 1000), at least 1 (0 gives 10000, 9000 gives 1000).</summary>
	public static int GetPlayerRank(int score) { return Math.Max(1, 10000000 / (Math.Max(score, 0) + 1000)); }

	public static string GetDistanceRank() { return GameData.GetString(GameDataKey.DistanceRank.ToString()); }
	public static void SetDistanceRank(string rank) { GameData.SetString(GameDataKey.DistanceRank.ToString(), rank); }
	public static string GetBountyRank() { return GameData.GetString(GameDataKey.BountyRank.ToString()); }
	public static void SetBountyRank(string rank) { GameData.SetString(GameDataKey.BountyRank.ToString(), rank); }

	/// <summary>Parses "[{key:value,...}{...}]" (unquoted, records with or without commas between) into one table per record.</summary>
	public static List<Hashtable> JsonParseRecord(string s)
	{
		List<Hashtable> list = new List<Hashtable>();
		string[] records = s.Split('{');
		for (int i = 1; i < records.Length; i++)
		{
			Hashtable record = new Hashtable();
			foreach (string pair in records[i].Substring(0, records[i].IndexOf('}')).Split(','))
			{
				int colon = pair.IndexOf(':');
				record[pair.Substring(0, colon)] = pair.Substring(colon + 1);
			}
			list.Add(record);
		}
		return list;
	}

	/// <summary>The day the in-race gold pack was last offered.</summary>
	public static string GetDate() { return GameData.GetString("Date"); }
	public static void SetDate(string date) { GameData.SetString("Date", date); }

	/// <summary>This port has no network.</summary>
	public static bool NetWorkStatus() { return false; }

	static int Add(string key, int num)
	{
		int value = GameData.GetInt(key) + num;
		GameData.SetInt(key, value);
		return value;
	}

	static void Daily(DailyMissionKey key, int num)
	{
		CheckDay();
		Add(key.ToString(), num);
	}

	/// <summary>On a new calendar day, clears the daily counters and the claim.</summary>
	static void CheckDay()
	{
		string today = DateTime.Today.ToString("yyyy-MM-dd");
		if (GameData.GetString(GameDataKey.DailyMissionTime.ToString()) != today)
		{
			ResetTodayMission();
			GameData.SetBool(GameDataKey.TodayMissionStatus.ToString(), false);
			GameData.SetString(GameDataKey.DailyMissionTime.ToString(), today);
		}
	}

	/// <summary>Sets the achievement format{limit} for every limit the value has reached.</summary>
	static void Flags(int value, string format, params int[] limits)
	{
		foreach (int limit in limits)
		{
			if (value >= limit)
			{
				GameData.SetBool(string.Format(format, limit), true);
			}
		}
	}

	static char Slot(GameDataKey key, string defaultValue, int i)
	{
		string s = GameData.GetString(key.ToString(), defaultValue);
		return i < s.Length ? s[i] : '0';
	}

	static void SetSlot(GameDataKey key, string defaultValue, int i, char c)
	{
		char[] s = GameData.GetString(key.ToString(), defaultValue).PadRight(i + 1, '0').ToCharArray();
		s[i] = c;
		GameData.SetString(key.ToString(), new string(s));
	}

	/// <summary>Number of messages reached so far.</summary>
	static int Reached() { return GameData.GetString(GameDataKey.MessageStatus.ToString()).Replace("0", "").Length; }
}
