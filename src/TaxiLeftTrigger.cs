/*
 * While a Car-tagged collider stays in this child trigger after the parent taxi's turn is
 * complete, it clears the taxi's isLeft and isOver, and also isRight when the parent sits at x 5.
 * Leaving restores only isOver.
 */
using UnityEngine;

public class TaxiLeftTrigger : MonoBehaviour {
    private TaxiAI taxiAI;
	// Use this for initialization
	void Start () {
        taxiAI = this.transform.parent.gameObject.GetComponent<TaxiAI>();
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()) && taxiAI.turnCompleted)
        {
             taxiAI.isLeft = false;
            if (this.transform.parent.position.x == 5)
            {
                taxiAI.isRight = false;
            }
            taxiAI.isOver = false;
        }

    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            taxiAI.isOver = true;
        }

    }
}
