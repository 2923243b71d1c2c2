/*
 * Ends the magic road when the player's motor enters this trigger.
 */
using UnityEngine;

public class MagicExit : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){
			ComponentFactory.roadManager.StopMagicRoad();
		}
	}
}
