/*
 * Declares the achievement, item and save-key enumerations and a static key/value store over
 * Unity's PlayerPrefs, whose typed getters fall back to a default when a key is absent.
 */
using UnityEngine;

/// <summary>
/// Members take consecutive ints from 0, so inserting or reordering one renumbers every later
/// member.
/// </summary>
public enum AchievementType
{
   AchievementMile,
   AchievementTotalReward,
   AchievementDestoryCar,
   AchievementSaveMe,
   AchievementBlackListTopOne,
   /// <summary>
   /// The explicit 5 equals the value this member would get by position, and later members keep
   /// counting up from it, so NewGift is 6.
   /// </summary>
   AchievementAllMoto=5,
   NewGift,
OneGasStation ,
ThreeGasStation,
FiveGasStation ,
TenGasStation,
FifteenGasStation,
TwentyGasStation,
NoCollisionCar,
FirstBlood,
FirstUseGas,
GetLuBa,
Use5DaoDan,
Destory10Car,
Destory100Car,
Destory500Car,
Destory1000Car,
Destory2000Car,
Have50000Gold ,
Have100000Gold,
Have200000Gold ,
Reach100000M,
Reach200000M ,
Reach500000M ,
Reach1000000M ,
FirstStrengthen ,
StrengthenNum1,
StrengthenNum2,
StrengthenNum3,
StrengthenNum4,
StrengthenNum5,
StrengthenNum6,
StrengthenAll ,
Before5000Rank ,
Before4000Rank ,
Before3000Rank,
Before2000Rank ,
Before1000Rank,
Before500Rank,
Before300Rank ,
Before200Rank ,
Before100Rank ,
Before50Rank,
Before30Rank ,
Before10Rank ,
Before3Rank,
Reward300,
Reward1000,
Reward1800,
Reward2600,
Reward3500
};
public enum ItemType
{
   Aim,
    Magnetic,
    Phantom,
    N2o,
    Gas,
    Gift,
}
/// <summary>
/// With no access modifier this enum is internal, visible only inside its own assembly.
/// </summary>
enum GameDataKey
{
	MotoStatus,
	SceneStatus,
	BlackListStatus,
    MessageStatus,
	Mileage,
	BestMileage,
	Gold,
	Jewel,
	Reward,
	TempReward,
	CrashCar,
	SaveMe,
	DailyMissionTime,
	FirstRecharge,
	SoundStatus,
	TodayMissionKey,
	TodayMissionStatus,
	TodayMissionCount,
	CurrentScene,
	CurrentMoto,
	CurrentRole,
	CurrentQuality,
	DistanceRank,
	BountyRank,
	LiBaoStatus,
	LiBaoMoto,
	BeforeMoto,
	PopularizeNum,
	StrongthenLevelGold,
	StrongthenLevelAim,
	StrongthenLevelMagnetic,
	StrongthenLevelN2o,
	StrongthenLevelPhantom,
	StrongthenLevelSkill,
	IsFirst,
	IsChallenge,
	IsExchangeCode1,
	IsExchangeCode2,
	IsExchangeCode3,
	IsExchangeCode4,
    IsExchangeCode5
}	

/// <summary>
/// Saved key/value store on PlayerPrefs; a bool is kept as the int 1 or 0. Values are written to
/// storage by Flush (or when the player quits).
/// </summary>
public static class GameData
{
	/// <summary>
	/// The default goes in as 1 or 0, and any nonzero stored int reads as true, so a stored 2 also
	/// returns true.
	/// </summary>
	public static bool GetBool(string key, bool defaultValue = false) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
	/// <summary>
	/// PlayerPrefs returns the default only when the key is missing, so a stored 0 comes back as 0.
	/// </summary>
	public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static string GetString(string key, string defaultValue = "") { return PlayerPrefs.GetString(key, defaultValue); }
	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }

	/// <summary>Writes every value to storage now.</summary>
	public static void Flush() { PlayerPrefs.Save(); }
}
