/*
 * Collects asset path strings as compile-time constants, grouped by kind: traffic cars, bosses,
 * player bikes, skill effects, road pieces for each scene, and items. Every member is const, so
 * reading them never needs the empty constructor. Each value is a slash-separated path without a
 * file extension and is matched as written, so renaming an asset folder or file means changing its
 * string here.
 */
using UnityEngine;

public class ResourcePath
{
	public ResourcePath() {
	}

	/// <summary>
	/// Traffic vehicle assets, all under the Cars folder.
	/// </summary>
	public const string CAR1_PATH = "Cars/smallCar";
	public const string CAR2_PATH = "Cars/middleCar";
	public const string CAR3_PATH = "Cars/bigCar";
	public const string CAR4_PATH = "Cars/smallCar2";
	public const string TAXI_PATH = "Cars/TaxiCar";
	public const string BUS_PATH = "Cars/Bus";
	public const string POLICE_PATH = "Cars/Copcar";
	public const string ARMORED_PATH = "Cars/ArmoredCar";

	/// <summary>
	/// Five boss assets, each combining a boss with its bike.
	/// </summary>
	public const string BOSS1_PATH = "Motor/BossAndMoto1";
	public const string BOSS2_PATH = "Motor/BossAndMoto2";
	public const string BOSS3_PATH = "Motor/BossAndMoto3";
	public const string BOSS4_PATH = "Motor/BossAndMoto4";
	public const string BOSS5_PATH = "Motor/BossAndMoto5";

	public const string MOTO1_PATH = "Motor/ManLeadAndMoto1";
	public const string MOTO2_PATH = "Motor/ManLeadAndMoto2";
	public const string MOTO3_PATH = "Motor/ManLeadAndMoto3";
	public const string MOTO4_PATH = "Motor/ManLeadAndMoto4";
	public const string MOTO5_PATH = "Motor/ManLeadAndMoto5";
	public const string MOTO6_PATH = "Motor/ManLeadAndMoto6";
	public const string MOTO7_PATH = "Motor/ManLeadAndMoto7";
	public const string MOTO8_PATH = "Motor/ManLeadAndMoto8";
	public const string MOTO9_PATH = "Motor/ManLeadAndMoto9";
	/// <summary>
	/// This constant is numbered 10, but the asset it names, WomanLeadAndMoto9, carries the number
	/// 9.
	/// </summary>
	public const string MOTO10_PATH = "Motor/WomanLeadAndMoto9";



	/// <summary>
	/// Skill effect assets under Item, split into Boss2, Boss4 and Boss6 folders.
	/// </summary>
	public const string BOSS2_SKILL_LIEYAN = "Item/Boss2/Boss2_Lieyan";
	public const string MOTO_SKILL_LIEYAN = "Item/Boss2/Moto_Lieyan";
	public const string BOSS2_SKILL_GROUND = "Item/Boss2/Boss2_Ground";
	public const string BOSS4_SKILL_GROUND = "Item/Boss4/Boss4_Ground";
	public const string BOSS4_SKILL_CAR = "Item/Boss4/Boss4_Car";
	public const string BOSS6_SKILL = "Item/Boss6/Boss6";

	/// <summary>
	/// Road segments for scene 1; the tunnel path has no underscore, unlike the others here, and
	/// must stay as written.
	/// </summary>
	public const string Road_Bridge = "Road/Road1/Scene1_Bridge";
	public const string Road_Hill = "Road/Road1/Scene1_Hill";
	public const string Road_Tunnel = "Road/Road1/Scene1Tunnel";
	public const string Road_City = "Road/Road1/Scene1_City";
	public const string Road_Grass = "Road/Road1/Scene1_Grass";

	/// <summary>
	/// Road segments for scene 2, laid out like those of scene 1.
	/// </summary>
	public const string Road2_Dust = "Road/Road2/Scene2_Dust";
	public const string Road2_Gold = "Road/Road2/Scene2_Golden";
	public const string Road2_Clay = "Road/Road2/Scene2_Clay";
	public const string Road2_City = "Road/Road2/Scene2_City";
	public const string Road2_Tunnel = "Road/Road2/Scene2Tunnel";

	public const string Road3_Canyon = "Road/Road3/Scene3_Canyon";
	public const string Road3_City = "Road/Road3/Scene3_City";
	public const string Road3_Cliff = "Road/Road3/Scene3_Cliff";
	public const string Road3_Town = "Road/Road3/Scene3_Town";
	public const string Road3_Tunnel = "Road/Road3/Scene3Tunnel";

	/// <summary>
	/// Single items and obstacles; both police paths use the folder name PolicecObstacle exactly as
	/// spelled.
	/// </summary>
	public const string Road_Magic = "Road/MagicRoad";
	public const string Finish_Path = "Item/Finish";
	public const string PoliceObstacle = "PolicecObstacle/PolicecObstacle";
	public const string PoliceObstacleExit = "PolicecObstacle/PoliceObstacleExit";
	public const string SpeedUpObstacle = "Road/SpeedUp/SpeedUp";
	public const string JiaYouObstacle = "Item/jiayou";
	public const string Daodan = "Item/daodan";
	public const string Baozha = "Item/baozha";
	public const string Gold = "Item/Coins";

	public const string Xitieshi = "Item/xitieshi";

	public const string Sheet_Gallery = "Item/Sheet_Gallery";
	public const string Diamond = "Item/Diamond";

	/// <summary>
	/// Ends with a slash, unlike the rest, so it names a folder rather than a single asset.
	/// </summary>
	public const string StaticObstacle = "StaticObstacle/";
}
