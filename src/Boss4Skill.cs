/*
 * Runs the boss's ground skill. When the boss is between -20 and 40 units of the player along z
 * and the cooldown has passed, it spawns a ground prefab. Each frame it keeps the prefab under the
 * boss at height 0.2, and it destroys the prefab once Config.skill4LastCD has passed.
 */
using UnityEngine;

public class Boss4Skill : MonoBehaviour {
	private float skillCD=1;
	private float skillTime;
	public bool isUsed=false;
	private float skillLastTime;
	private GameObject groundObj;
	private float skillMinDistance=-20,skillMaxDistance=40;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float zDistance=transform.position.z-ComponentFactory.motoManager.motoControl.GetCurPosition().z;
		if (zDistance>skillMinDistance&&zDistance<skillMaxDistance&&Time.time-skillTime>skillCD){
			isUsed=true;
			GameObject obj=Resources.Load("Item/Boss4/Boss4_Ground") as GameObject;
			groundObj=Instantiate(obj,new Vector3(0,obj.transform.position.y,0),obj.transform.rotation)as GameObject;
			skillTime=Time.time;
			// The first use waits only until Time.time exceeds 1; later uses wait 30 seconds from
			// the previous start.
			skillCD=30;
		}
		if (groundObj!=null){
			groundObj.transform.position=new Vector3(transform.position.x,0.2f,transform.position.z);
		}
		if (isUsed){
			if (Time.time-skillLastTime>Config.skill4LastCD){
				Destroy(groundObj);
				groundObj=null;
				isUsed=false;
			}
		}else{
			// While idle this follows the clock, so once the skill fires it holds the start of the
			// active period.
			skillLastTime=Time.time;
		}
	}
}
