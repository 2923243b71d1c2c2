/*
 * Spawns the boss motorcycle for challenge mode and configures its AI. Start checks the game mode,
 * then InitMotor uses the static motorFlag to choose a motor data entry and a prefab. It
 * instantiates the prefab, attaches a BossMotorAI and a BossTopTrigger, and copies the motor's
 * speed values into the AI. The spawned object and its AI stay reachable through the public
 * fields.
 */
using UnityEngine;

public class BossManager : MonoBehaviour
{
	//boss upto ai
	public BossMotorAI bossMotorAI;

	/// <summary>
	/// Static, so it is shared by every BossManager and survives scene reloads; it must be set
	/// before Start runs. Values 1 to 5 pick a boss case.
	/// </summary>
	public static int motorFlag = 1;

	public GameObject motorObj;

	void Start ()
	{
		// Compares the configured mode string with the enum name, so the boss exists only in
		// challenge mode.
		if (Config.gameMode.Equals (GameMode.ChallengeMode.ToString ())) {
			InitMotor ();
		}
		
	}

	/// <summary>
	/// 初始化Boss
	/// </summary>
	void InitMotor ()
	{
		//--------------初始化motor -start-------------------
		float limitSpeed = 0;
		float rotationSpeed = 0;
		float currentSpeed = 0;
		float translation = 0;
		float rotation = 0;
		// These acceleration and deceleration defaults are overwritten by the motor data in every
		// case; rotation stays 0 in all of them.
		float acceleration = 1.48f;
		float deceleration = 6.41f;
		float n2oLimitSpeed = 0;
		// Each flag maps to data id flag+3 and prefab number flag. For example, motorFlag 3 loads
		// data "6" and prefab "Motor/BossAndMoto3".
		switch (motorFlag) {
		case 1://4.star
			MotorModel motoModel4 = DataManger.GetInstance ().LoadMotoData ("4");
			limitSpeed = motoModel4.GetLimitSpeed ();
			rotationSpeed = 0f;
			currentSpeed = 2f;
			translation = 1f;
			acceleration = motoModel4.GetAcceleration ();
			deceleration = motoModel4.GetDeceleration ();
			n2oLimitSpeed = motoModel4.GetN2oSpeed ();
			GameObject mobj4 = Resources.Load<GameObject> ("Motor/BossAndMoto1");
			// The boss always starts at (2.5, 0, 14) and keeps the prefab's own rotation.
			motorObj = Instantiate (mobj4, new Vector3 (2.5f, 0, 14), mobj4.transform.rotation) as GameObject;
			bossMotorAI = motorObj.AddComponent<BossMotorAI> ();
			bossMotorAI.minSpeed = motoModel4.GetMinSpeed ();
			// The prefab must contain a direct child named "BossTopTrigger". Otherwise FindChild
			// returns null, and the gameObject access throws before the AI is configured.
			motorObj.transform.FindChild ("BossTopTrigger").gameObject.AddComponent<BossTopTrigger> ();
			// index records the data id that was loaded, which is motorFlag plus 3.
			bossMotorAI.index = 4;
			break;
		case 2://5.Dreams
			MotorModel motoModel5 = DataManger.GetInstance ().LoadMotoData ("5");
			limitSpeed = motoModel5.GetLimitSpeed ();
			rotationSpeed = 0f;
			currentSpeed = 2f;
			translation = 1f;
			acceleration = motoModel5.GetAcceleration ();
			deceleration = motoModel5.GetDeceleration ();
			n2oLimitSpeed = motoModel5.GetN2oSpeed ();
			GameObject mobj5 = Resources.Load<GameObject> ("Motor/BossAndMoto2");
			motorObj = Instantiate (mobj5, new Vector3 (2.5f, 0, 14), mobj5.transform.rotation) as GameObject;
			bossMotorAI = motorObj.AddComponent<BossMotorAI> ();
			bossMotorAI.minSpeed = motoModel5.GetMinSpeed ();
			motorObj.transform.FindChild ("BossTopTrigger").gameObject.AddComponent<BossTopTrigger> ();
			bossMotorAI.index = 5;
			break;
		case 3://6.Hellion
			MotorModel motoModel6 = DataManger.GetInstance ().LoadMotoData ("6");
			limitSpeed = motoModel6.GetLimitSpeed ();
			rotationSpeed = 0f;
			currentSpeed = 2f;
			translation = 1f;
			acceleration = motoModel6.GetAcceleration ();
			deceleration = motoModel6.GetDeceleration ();
			n2oLimitSpeed = motoModel6.GetN2oSpeed ();
			GameObject mobj6 = Resources.Load<GameObject> ("Motor/BossAndMoto3");
			motorObj = Instantiate (mobj6, new Vector3 (2.5f, 0, 14), mobj6.transform.rotation) as GameObject;
			bossMotorAI = motorObj.AddComponent<BossMotorAI> ();
			bossMotorAI.minSpeed = motoModel6.GetMinSpeed ();
			motorObj.transform.FindChild ("BossTopTrigger").gameObject.AddComponent<BossTopTrigger> ();
			bossMotorAI.index = 6;
			break;
		case 4://7.Infiniti
			MotorModel motoModel7 = DataManger.GetInstance ().LoadMotoData ("7");
			limitSpeed = motoModel7.GetLimitSpeed ();
			rotationSpeed = 0f;
			currentSpeed = 2f;
			translation = 1f;
			acceleration = motoModel7.GetAcceleration ();
			deceleration = motoModel7.GetDeceleration ();
			n2oLimitSpeed = motoModel7.GetN2oSpeed ();
			GameObject mobj7 = Resources.Load<GameObject> ("Motor/BossAndMoto4");
			motorObj = Instantiate (mobj7, new Vector3 (2.5f, 0, 14), mobj7.transform.rotation) as GameObject;
			bossMotorAI = motorObj.AddComponent<BossMotorAI> ();
			bossMotorAI.minSpeed = motoModel7.GetMinSpeed ();
			motorObj.transform.FindChild ("BossTopTrigger").gameObject.AddComponent<BossTopTrigger> ();
			bossMotorAI.index = 7;
			break;
		case 5://8.Lenox
			MotorModel motoModel8 = DataManger.GetInstance ().LoadMotoData ("8");
			limitSpeed = motoModel8.GetLimitSpeed ();
			rotationSpeed = 0f;
			currentSpeed = 2f;
			translation = 1f;
			acceleration = motoModel8.GetAcceleration ();
			deceleration = motoModel8.GetDeceleration ();
			n2oLimitSpeed = motoModel8.GetN2oSpeed ();
			GameObject mobj8 = Resources.Load<GameObject> ("Motor/BossAndMoto5");
			motorObj = Instantiate (mobj8, new Vector3 (2.5f, 0, 14), mobj8.transform.rotation) as GameObject;
			bossMotorAI = motorObj.AddComponent<BossMotorAI> ();
			bossMotorAI.minSpeed = motoModel8.GetMinSpeed ();
			motorObj.transform.FindChild ("BossTopTrigger").gameObject.AddComponent<BossTopTrigger> ();
			bossMotorAI.index = 8;
			break;
		}
		//--------------初始化motor -end -------------------
		bossMotorAI.n2oLimitSpeed = n2oLimitSpeed;
		// These values are set only after the switch, so BossMotorAI already exists with minSpeed
		// and index filled in. Its Start may run later in the frame, once the speeds are in place.
		bossMotorAI.limitSpeed = limitSpeed;
		//限制速度
		bossMotorAI.rotationSpeed = rotationSpeed;
		//旋转速度
		bossMotorAI.currentSpeed = currentSpeed;
		//当前速度
		bossMotorAI.translation = translation;
		//旋转系数
		bossMotorAI.rotation = rotation;
		//旋转角度
		bossMotorAI.acceleration = acceleration;
		//加速度
		bossMotorAI.deceleration = deceleration;

	}
}
