/*
 * Keeps the BlackHole child placed 150 units ahead of the camera until it reaches a cap 573 units
 * past this object, then holds it there. RecordDistance must run before FixedUpdate, since it
 * finds that child.
 */
using UnityEngine;

public class MagicLogic : MonoBehaviour {

	private Transform backGround;
	private float distance = 573f;

	void FixedUpdate () {
		// Both sides are truncated to int before comparing, and the capped position is truncated
		// the same way.
		if((int)backGround.position.z < (int)(distance + transform.position.z)){
			backGround.position = new Vector3(backGround.position.x,backGround.position.y,ComponentFactory.cameraFollow.transform.position.z+150f);
		}else{
			backGround.position = new Vector3(backGround.position.x,backGround.position.y,(int)(distance + transform.position.z));
		}
	}

	public void RecordDistance(){
		backGround = transform.FindChild("BlackHole");
		transform.position = new Vector3(transform.position.x,transform.position.y,ComponentFactory.motoManager.motoControl.GetCurPosition().z+30f);
		backGround.position = new Vector3 (backGround.position.x, backGround.position.y,backGround.position.z-transform.position.z);
	}
}
