/*
 * Slows the parent bus to 7.9 while a Car-tagged collider stays in this trigger and restores 15
 * when it leaves.
 */
using UnityEngine;

public class BusTopTrigger : MonoBehaviour
{
    BusAI busAI;
    void Start()
    {
        // Expects BusAI on the direct parent object.
        busAI = transform.parent.gameObject.GetComponent<BusAI>();
    }

    void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            busAI.taxiSpeed = 7.9f;
            // OnTriggerStay repeats each physics step, so setFirst(true) is re-sent while the car
            // stays once the turn is completed.
            if(busAI.turnCompleted)
            {
                busAI.setFirst(true);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            busAI.taxiSpeed = 15f;
        }
    }
}
