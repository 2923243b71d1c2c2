/*
 * Mirror of the left trigger: while a Car-tagged collider stays here after the taxi's turn is
 * complete, it clears isRight and isOver, and also isLeft when the parent sits at x -5. Exit
 * restores only isOver.
 */
using UnityEngine;

public class TaxiRightTrigger : MonoBehaviour {
    private TaxiAI taxiAI;
	// Use this for initialization
	void Start () {
        taxiAI = this.transform.parent.gameObject.GetComponent<TaxiAI>();
	
	}

   
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()) && taxiAI.turnCompleted)
        {
            taxiAI.isRight = false;
            if (this.transform.parent.position.x == -5)
            {
                taxiAI.isLeft = false;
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
