/// <summary>Unity tags of the objects the scripts look up; each name is a tag of the project.</summary>
public enum ElementTag
{
	RoadManager, CarManager, MotoManager, BossManager, GoldManager, MainCamera, SoundEffect, Rewards, GameTips,
	Car, Motor, MotorControl, BossAI, Boss2Skill, Boss4Skill, Boss6Skill, Daodan, MotoSkill, Coins
}

/// <summary>Traffic kinds; the names are also the RewardConfig elements that price a wreck.</summary>
public enum CarCategory { SmallCar, MiddleCar, BigCar, Taxi, Bus, PoliceCar, ArmoredCar }

/// <summary>Upgrade rows; the names match the Strongthen data file and the StrongthenLevel keys.</summary>
public enum Strongthen { Gold, Aim, Magnetic, N2o, Phantom, Skill }

/// <summary>Paid items; the names are sent to the activity's payForUnity.</summary>
public enum PaymentItemType
{
	NewGift, GoldGift, NormalGift, CoinsGift, Strongthen, AimGift, MagneticGift, GhostGift, N2oGift, OilGift,
	LuBaMoto, NuHuoMoto, LieYanMoto, XiNiuMoto, ShanLingMoto
}

public enum ItemGift { Aim, Magnetic, Phantom, N2o, GoldAddition, DistanceAddition, Moto2, Moto3, Moto4, Moto5, Moto6, Moto7, Moto8 }

public enum GameMode { NormalMode, ChallengeMode }

public enum SceneMode { SplashMode, LogoMode, HomePageMode, ConfigureMode, ChooseCarMode, GamePlayMode }

public enum DailyMissionKey
{
	DailyMissionCoins, DailyMissionDestroy, DailyMissionAim, DailyMissionMagneti, DailyMissionPhantom,
	DailyMissionN2o, DailyMissionSaveMe, DailyMissionMile
}

public enum CollisonType { Car, Boom, Confine, Gun }

public enum RewardType { PoliceObstacle }

public enum WarningType { PoliceDiscover, ArmoredCarDiscover }

/// <summary>Low = 0, Middle = 1, High = 2, as GetCurrentQualityStatus answers them.</summary>
public enum GameQuality { Low, Middle, High }

/// <summary>Namespace of the project's XML readers (MotoControl names it); the readers now live in DataManger.</summary>
namespace Assets.script.xmlRead { }
