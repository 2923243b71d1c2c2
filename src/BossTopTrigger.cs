/*
 * Arms a new lane-change decision on the parent BossMotorAI when a Car- or Motor-tagged collider
 * enters or stays in this trigger after the last move has finished; setFirst clears turnCompleted,
 * so stay events then wait for that move to end.
 */
using UnityEngine;

public class BossTopTrigger : MonoBehaviour {

	private BossMotorAI bossMotorAI;
	// Use this for initialization
	void Start () {
		bossMotorAI = gameObject.transform.parent.GetComponent<BossMotorAI> ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.Car.ToString()) || col.gameObject.tag.Equals(ElementTag.Motor.ToString()))
			{
			if(bossMotorAI.turnCompleted){
				bossMotorAI.setFirst (true);
			}	
		}
	}
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.Car.ToString()) || col.gameObject.tag.Equals(ElementTag.Motor.ToString()))
		{
			if(bossMotorAI.turnCompleted){
				bossMotorAI.setFirst (true);
			}	
		}
	}
}
