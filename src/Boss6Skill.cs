/*
 * Each physics step moves this object along z at 10 above the player's speed; after
 * Config.skill6LastCD it clears the player's isUsedBoss6Skill flag and destroys itself.
 */
using UnityEngine;

public class Boss6Skill : MonoBehaviour {
	private float gameTime;
	void Start(){
		gameTime=Time.time;
	}
	// Update is called once per frame
	void FixedUpdate () {
		transform.rigidbody.velocity=new Vector3(0,0,ComponentFactory.motoManager.motoControl.currentSpeed+10);
		if (Time.time-gameTime>Config.skill6LastCD){
			ComponentFactory.motoManager.motoControl.isUsedBoss6Skill=false;
			Destroy(gameObject);
		}
	}
}
