/*
 * Moves a projectile that chases a vehicle: in challenge mode the boss motor, otherwise the
 * player's motorbike. For intervalTime (4) seconds it climbs at 15 units/s and moves forward 15
 * units/s faster than that vehicle. It is then placed 50 units ahead of the vehicle at height 20
 * and falls at 30 units/s. gameTime marks the start of the current phase, isDown selects the
 * phase, and FixedUpdate rewrites the Rigidbody velocity on every step.
 */
using UnityEngine;

public class Boss2Lieyan : MonoBehaviour {
	private float gameTime;
	private bool isDown = false;
	private float daodanspeed = 15;
	private float intervalTime = 4;
	// Use this for initialization
	void Start () {
		// The projectile keeps its own height and starts 2 units ahead of the chosen vehicle in z.
		if(Config.gameMode == GameMode.ChallengeMode.ToString()){
			transform.position = new Vector3(
				ComponentFactory.bossManager.motorObj.transform.position.x,
				transform.position.y,
				ComponentFactory.bossManager.motorObj.transform.position.z + 2
			);
		}else{
			transform.position = new Vector3 (
				ComponentFactory.motoManager.motoControl.GetCurPosition().x,
				transform.position.y,
				ComponentFactory.motoManager.motoControl.GetCurPosition().z+2
			);
		}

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


		// The timer restarts here, so a projectile that hits nothing is placed ahead again after
		// another 4 seconds.
		if(Time.time - gameTime > intervalTime){
			if(Config.gameMode == GameMode.ChallengeMode.ToString()){
				transform.position = new Vector3(0,20,ComponentFactory.bossManager.motorObj.transform.position.z + 50);
			}else{
				transform.position = new Vector3(0, 20, ComponentFactory.motoManager.motoControl.GetCurPosition().z+50);
			}

			transform.rotation = Quaternion.Euler(new Vector3(-90,-180,0));
			gameObject.GetComponent<BoxCollider>().enabled = true;
			// The collider is made solid only while the car is not hidden; otherwise its trigger
			// setting is left unchanged.
			if(!ComponentFactory.carManager.isHidden){
				gameObject.GetComponent<BoxCollider>().isTrigger = false;
			}
			gameTime = Time.time;
			isDown = true;
		}
	}

	/// <summary>
	/// Any collision destroys the projectile; only a Car-tagged hit also spawns Sheet_Gallery at x
	/// 0, y 0 on the projectile's z.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == ElementTag.Car.ToString ()) {
			Instantiate (Resources.Load ("Item/Sheet_Gallery"), new Vector3 (0, 0, transform.position.z), Quaternion.Euler(Vector3.zero));
		}

		Destroy (gameObject);
	}
}
