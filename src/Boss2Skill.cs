/*
 * While the boss is more than 20 units behind and less than 40 units ahead of the player in z, it
 * spawns a Boss2_Lieyan projectile at its own x and z. The first cast comes once Time.time passes
 * 1 second, and each later cast waits 15 seconds.
 */
using UnityEngine;

public class Boss2Skill : MonoBehaviour {

	private float skillTime;//记录时间
	private float skillCD = 1;//间隔时间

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
				GameObject skillObj = Resources.Load ("Item/Boss2/Boss2_Lieyan") as GameObject;
				Instantiate (skillObj,new Vector3 (transform.position.x, skillObj.transform.position.y, transform.position.z),Quaternion.Euler(new Vector3(30,-180,0)));
                skillTime = Time.time;

				skillCD = 15;
			}
		}
	}
}
