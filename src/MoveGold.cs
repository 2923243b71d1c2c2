/*
 * Each motor pass hides gold group magicIndex-1, shows group magicIndex+1 while the index is at
 * most 3, then advances the index, wrapping 6 back to 1.
 */
using UnityEngine;

public class MoveGold : MonoBehaviour {

	public GameObject[] goldGroups;

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){
			goldGroups[Config.magicIndex-1].SetActive(false);
			if(Config.magicIndex <= 3){
				goldGroups[Config.magicIndex+1].SetActive(true);
			}
			Config.magicIndex++;
			if(Config.magicIndex >= 6){
				Config.magicIndex = 1;
			}
		}
	}
}
