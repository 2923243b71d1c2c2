/*
 * When the collider tagged as the motorcycle enters this trigger, all managed cars are halted and
 * paused, and the PoliceAI spawns police beyond the last car.
 */
using UnityEngine;

public class PoliceTrigger : MonoBehaviour {

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="col">Col.</param>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == ElementTag.MotorControl.ToString ()) {
			GameObject lastCar = ComponentFactory.carManager.lastObj;
			ComponentFactory.carManager.StopAllCar ();
			ComponentFactory.carManager.isPause = true;
			PoliceAI policeAI = GameObject.FindGameObjectWithTag(ElementTag.CarManager.ToString ()).GetComponent<PoliceAI> ();
			// For example, a last car at z 300 gives 310.
			policeAI.lastDistance = lastCar.transform.position.z + 10;
			policeAI.GeneratePolice ();
		}
	}

}
