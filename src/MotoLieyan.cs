/*
 * Moves the player's projectile: it starts 2 units ahead of the player's motorbike and climbs at
 * 15 units/s for 4 seconds, moving forward 15 units/s faster than the boss in challenge mode or
 * the player otherwise. It is then placed 100 units ahead at height 20 and falls at 30 units/s. A
 * Car-tagged hit ends the skill on the player's controller and spawns Sheet_Gallery, and any
 * collision destroys it.
 */
using UnityEngine;

public class MotoLieyan : MonoBehaviour {
	private float gameTime;
	private bool isDown = false;
	private float daodanspeed = 15;
	private float intervalTime = 4;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (ComponentFactory.motoManager.motoControl.GetCurPosition().x,transform.position.y, ComponentFactory.motoManager.motoControl.GetCurPosition().z+2);
		gameTime = Time.time;
	}
	
	void FixedUpdate () {
		if(isDown){
			GetComponent<Rigidbody>().velocity = new Vector3(
				0f,
				-daodanspeed * 2,
				0f
			);
		}else{
			if(Config.gameMode == GameMode.ChallengeMode.ToString()){
				GetComponent<Rigidbody>().velocity = new Vector3 (
					0,
					daodanspeed,
					ComponentFactory.bossManager.bossMotorAI.currentSpeed + daodanspeed
				);
			}else{
				GetComponent<Rigidbody>().velocity = new Vector3 (
					0,
					daodanspeed,
					ComponentFactory.motoManager.motoControl.GetCurSpeed() + daodanspeed
				);
			}
		}


		if(Time.time - gameTime > intervalTime){

            if (Config.gameMode == GameMode.ChallengeMode.ToString()) {
                transform.position = new Vector3(0, 20, ComponentFactory.bossManager.motorObj.transform.position.z + 100);
            } else {
                transform.position = new Vector3(0, 20, ComponentFactory.motoManager.motoControl.GetCurPosition().z + 100);
            }
			transform.rotation = Quaternion.Euler(new Vector3(-90,-180,0));
			gameObject.GetComponent<BoxCollider>().enabled = true;
			if(!ComponentFactory.carManager.isHidden){
				gameObject.GetComponent<BoxCollider>().isTrigger = false;
			}
			// The timer restarts, so a projectile that hits nothing is placed 100 units ahead
			// again after another 4 seconds.
			gameTime = Time.time;
			isDown = true;
		}
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == ElementTag.Car.ToString ()) {
			ComponentFactory.motoManager.motoControl.StopBoss2Skill ();
			Instantiate (Resources.Load ("Item/Sheet_Gallery"), new Vector3 (0, 0, transform.position.z), Quaternion.Euler(Vector3.zero));
		}

		Destroy (gameObject);
	}
}
