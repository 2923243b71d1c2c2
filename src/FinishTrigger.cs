/*
 * Records the first arrival at this trigger in Config.isBossModeFinish: 2 for the player's motor,
 * 1 for the boss AI; Start resets it to 0.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Config.isBossModeFinish = 0;
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){
			if(Config.isBossModeFinish == 0){
				Config.isBossModeFinish = 2;
			}
		}else if(col.gameObject.tag.Equals(ElementTag.BossAI.ToString())){
			if(Config.isBossModeFinish == 0){
                Config.isBossModeFinish = 1;
            }
		}
	}




}
