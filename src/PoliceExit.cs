/*
 * When the rider's collider enters this trigger, the car manager's PoliceAI clears the chase and
 * the manager's pause flag is reset.
 */
using UnityEngine;

public class PoliceExit : MonoBehaviour {

    void Start () {
	}
	void Update () {
	}


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == ElementTag.MotorControl.ToString())
        {
            PoliceAI police = GameObject.FindGameObjectWithTag(ElementTag.CarManager.ToString()).GetComponent<PoliceAI>();
            police.HiddenPolice();
            ComponentFactory.carManager.isPause=false;
        }
    }

}
