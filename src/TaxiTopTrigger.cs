/*
 * While a Car-tagged collider stays in this trigger, the parent taxi slows to 7.9 and, once its
 * move has finished, is re-armed to choose a lane. Since setFirst clears turnCompleted, that
 * happens once per move. On exit the speed returns to 15.
 */
using UnityEngine;

public class TaxiTopTrigger : MonoBehaviour {
    private TaxiAI taxiAI;
	// Use this for initialization
	void Start () {
        taxiAI = this.transform.parent.gameObject.GetComponent<TaxiAI>();
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            taxiAI.taxiSpeed = 7.9f;
            if (taxiAI.turnCompleted)
            {
                taxiAI.setFirst(true);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            taxiAI.taxiSpeed = 15;

        }
    }
}
