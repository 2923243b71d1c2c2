/*
 * Gives the boss a timed boost while it is within 20 units of the player along z, first once
 * Time.time exceeds 5 and then every 30 seconds. The boost starts its particle emitter, disables
 * the BossTopTrigger collider and switches BossMotorAI to its N2O speed and acceleration. After
 * Config.skill5LastCD all of this is reverted, with speed and acceleration reloaded from motor
 * data "8".
 */
using UnityEngine;

public class Boss5Skill : MonoBehaviour {
	private float skillCD=5;
	private float skillTime;
	public bool isUsed=false;
	private float skillLastTime;
	private float skillMinDistance=-20,skillMaxDistance=20;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float zDistance=transform.position.z-ComponentFactory.motoManager.motoControl.GetCurPosition().z;
		if (zDistance>skillMinDistance&&zDistance<skillMaxDistance&&Time.time-skillTime>skillCD){
			isUsed=true;
			transform.FindChild("Boss5").GetChild(0).GetComponent<ParticleEmitter>().emit=true;
			transform.FindChild("BossTopTrigger").GetComponent<BoxCollider>().enabled=false;
			BossMotorAI motorAI=transform.GetComponent<BossMotorAI>();
			motorAI.limitSpeed=motorAI.n2oLimitSpeed;
			motorAI.acceleration=motorAI.accelerationN2O;
			skillTime=Time.time;
			skillCD=30;
		}
		if (isUsed){
			if (Time.time-skillLastTime>Config.skill5LastCD){
				transform.FindChild("Boss5").GetChild(0).GetComponent<ParticleEmitter>().emit=false;
				transform.FindChild("BossTopTrigger").GetComponent<BoxCollider>().enabled=true;
				MotorModel motorModel=DataManger.GetInstance().LoadMotoData("8");
				BossMotorAI motorAI=transform.GetComponent<BossMotorAI>();
				motorAI.limitSpeed=motorModel.GetLimitSpeed();
				motorAI.acceleration=motorModel.GetAcceleration();
				isUsed=false;
			}
		}else{
			// While idle this follows the clock, so it marks the moment the boost began.
			skillLastTime=Time.time;
		}
	}
}
