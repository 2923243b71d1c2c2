/*
 * Keeps the camera level with the target in x, 3 units behind it in z, and at its own height. In
 * SpeedUpMode it widens that gap toward 4 and then back, each over about a second. isSpeedUp picks
 * widening or narrowing, and isN2o switches to a separate timer. When narrowing ends, the mode
 * flags are cleared and the SpeedUp emitter stops.
 */
using UnityEngine;
public class CameraFollow : MonoBehaviour {

	public  Transform cameraObject;
	public bool isSpeedUp;
	public bool SpeedUpMode;
	public float total;
	float height = 3f;
	float speedUpHeight = 4f;
	public bool isN2o;
	float n2oTime;
	void LateUpdate () {
		if (SpeedUpMode) {
						if (isSpeedUp) {
								if(!isN2o){
								// total counts seconds of widening. At 0.5 the camera sits 3.5
								// behind; past 1 it snaps to 4, ends the speed-up and resets total
								// for the narrowing phase.
								if (total < 1) {
										total += Time.deltaTime;
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height - total);
								} else {
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - speedUpHeight);
										isSpeedUp = false;
										ComponentFactory.motoManager.motoControl.StopSpeedUp ();
										total = 0;
								}
								}else{
								if(n2oTime < 1){
										n2oTime+= Time.deltaTime;
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height - n2oTime);
										}else{
										// With isN2o the gap holds at 3 plus n2oTime for as long
										// as isSpeedUp stays set, because this branch never clears
										// it.
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height - n2oTime);
										}
								}
						} else {
								if(!isN2o){
								if (total < 1) {
										total += Time.deltaTime;
										// Narrowing mirrors widening: at total 0.5 the gap is 4 -
										// 0.5 = 3.5, and past 1 it snaps back to the normal 3.
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - speedUpHeight + total);
								} else {
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height);
										SpeedUpMode = false;
										total = 0;
									
									ComponentFactory.motoManager.motoControl.transform.FindChild("SpeedUp").transform.GetChild(0).GetComponent<ParticleEmitter>().emit = false;
								}
								}else{
									if(n2oTime > 0){
										n2oTime-= Time.deltaTime;
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height - n2oTime);
										}else{
										transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height);
										SpeedUpMode =false;
										isN2o=false;
										n2oTime = 0;										
										ComponentFactory.motoManager.motoControl.transform.FindChild("SpeedUp").transform.GetChild(0).GetComponent<ParticleEmitter>().emit = false;
										}
								}
						}
				} else {
						transform.position = new Vector3 (cameraObject.position.x, transform.position.y, cameraObject.position.z - height);
				}		
	}
}
