/*
 * Runs the boss's timed skill while the boss is within the same -20 to 40 z window around the
 * player. On a cast it shows the first child of Boss3, disables the BossTopTrigger collider and
 * turns its own BoxCollider into a trigger. After Config.skill3LastCD seconds it reverts all
 * three. BossMotorAI reads the public isUsed flag.
 */
using UnityEngine;

public class Boss3Skill : MonoBehaviour {

	private float skillTime;//记录时间
	private float skillCD = 1;//间隔时间
	private float skillLastTime;
	public bool isUsed;
	private float skillMinDistance = -20;//触发最小距离
	private float skillMaxDistance = 40;//触发最大距离
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float distance = transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z;
		if(distance > skillMinDistance && distance < skillMaxDistance){
			if(Time.time - skillTime > skillCD){
				isUsed = true;

				transform.FindChild ("Boss3").GetChild (0).transform.gameObject.SetActive (true);

				transform.FindChild ("BossTopTrigger").GetComponent <BoxCollider>().enabled = false;
				GetComponent<BoxCollider> ().isTrigger = true;
				skillTime = Time.time;
				skillCD = 15;
			}
		}
		if (isUsed) {
			if (Time.time - skillLastTime > Config.skill3LastCD) {
				transform.FindChild ("Boss3").GetChild (0).transform.gameObject.SetActive (false);
				transform.FindChild ("BossTopTrigger").GetComponent <BoxCollider>().enabled = true;
				GetComponent<BoxCollider> ().isTrigger = false;
				isUsed = false;
			}
		} else {
			// While idle, skillLastTime follows the clock every frame, so the duration counts from
			// the frame before the cast.
			skillLastTime = Time.time;
		}
	}
}
