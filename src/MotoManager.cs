/*
 * Spawns the rider-and-motorbike prefab chosen in GameStatus and tunes its MotoControl from saved
 * motor data. Awake first clears and rebuilds ComponentFactory's shared instance, then Init loads
 * the model, instantiates the matching prefab, points the camera follower at it and copies speed
 * and handling values across. Other scripts reach the spawned bike through
 * ComponentFactory.motoManager.motoControl.
 */
using UnityEngine;

public class MotoManager : MonoBehaviour {

	/// <summary>
	/// Set by Init to the MotoControl on the spawned prefab; triggers such as RightHit and
	/// MagicLogic read it through ComponentFactory.motoManager.
	/// </summary>
	public MotoControl motoControl;
	/// <summary>
	/// The instantiated prefab root, also handed to the camera follower as its target.
	/// </summary>
	public GameObject motoObj;

	// Use this for initialization
	void Awake () {
		// Resetting ComponentFactory must come before Init, which reads
		// ComponentFactory.cameraFollow.
		ComponentFactory.instance = null;
		ComponentFactory.GetInstance();
		this.Init ();
	}

	private void Init(){
		// Index of the selected motor; values 1 to 10 are handled, and any other value spawns
		// nothing and leaves motoControl and motoObj as they were.
		int index = GameStatus.GetCurrentMoto();
        MotorModel model;
		// Every case repeats the same steps with a different prefab path and index, so a change to
		// the setup must be made in each case.
		switch (index) {
		case 1:
			// The motor data is keyed by the same index, converted to a string such as "1".
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			// Resources.Load returns null when nothing exists at this path, and Instantiate then
			// fails.
			GameObject moto1Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto1");
			// The "as GameObject" cast gives null rather than throwing if the clone is not a
			// GameObject.
			motoObj = Instantiate(moto1Prefab) as GameObject;
			// GetComponent is called on the prefab root, so MotoControl must sit on that root
			// object rather than on a child.
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            // Every bike starts at the same fixed speed of 2, whatever the model says; the other
            // values come from the model.
            motoControl.currentSpeed = 2f;
            // minSpeed, limitSpeed, n2oSpeed, acceleration and deceleration are copied as read
            // from the model, with no checks.
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            // index mirrors the case value, so MotoControl itself carries which bike is running.
            motoControl.index = 1;
                break;
		case 2:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto2Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto2");
			motoObj = Instantiate(moto2Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            motoControl.index = 2;
                break;
		case 3:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto3Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto3");
			motoObj = Instantiate(moto3Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            motoControl.index = 3;
                break;
		case 4:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto4Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto4");
			motoObj = Instantiate(moto4Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            motoControl.index = 4;
                break;
		case 5:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto5Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto5");
			motoObj = Instantiate(moto5Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            motoControl.index = 5;
                break;
		case 6:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto6Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto6");
			motoObj = Instantiate(moto6Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            // Bikes 6 to 10 also store a skill duration in Config: 6 sets skill3LastCD, 7
            // skill4LastCD, 8 skill5LastCD, and both 9 and 10 set skill6LastCD.
            Config.skill3LastCD = model.GetSkillDuration();
            motoControl.index = 6;
                break;
		case 7:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto7Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto7");
			motoObj = Instantiate(moto7Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            Config.skill4LastCD = model.GetSkillDuration();
            motoControl.index = 7;
                break;
		case 8:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto8Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto8");
			motoObj = Instantiate(moto8Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            Config.skill5LastCD = model.GetSkillDuration();
            motoControl.index = 8;
                break;
		case 9:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			GameObject moto9Prefab = Resources.Load<GameObject>("Motor/ManLeadAndMoto9");
			motoObj = Instantiate(moto9Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
            ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
            motoControl.currentSpeed = 2f;
            motoControl.minSpeed = model.GetMinSpeed();
            motoControl.limitSpeed = model.GetLimitSpeed();
            motoControl.n2oSpeed = model.GetN2oSpeed();
            motoControl.acceleration = model.GetAcceleration();
            motoControl.deceleration = model.GetDeceleration();
            Config.skill6LastCD = model.GetSkillDuration();
            motoControl.index = 9;
                break;
		case 10:
			model = DataManger.GetInstance().LoadMotoData(GameStatus.GetCurrentMoto().ToString());
			// Bike 10 loads a different prefab, WomanLeadAndMoto9, but otherwise mirrors bike 9,
			// including the skill6LastCD field.
			GameObject moto10Prefab = Resources.Load<GameObject>("Motor/WomanLeadAndMoto9");
			motoObj = Instantiate(moto10Prefab) as GameObject;
			motoControl = motoObj.GetComponent<MotoControl>();
			ComponentFactory.cameraFollow.cameraObject = motoObj.transform;
			motoControl.currentSpeed = 2f;
			motoControl.minSpeed = model.GetMinSpeed();
			motoControl.limitSpeed = model.GetLimitSpeed();
			motoControl.n2oSpeed = model.GetN2oSpeed();
			motoControl.acceleration = model.GetAcceleration();
			motoControl.deceleration = model.GetDeceleration();
			Config.skill6LastCD = model.GetSkillDuration();
			// index 10 is what separates this bike from bike 9 on MotoControl, since it shares
			// bike 9's skill field.
			motoControl.index = 10;
			break;
		}

	}
}
