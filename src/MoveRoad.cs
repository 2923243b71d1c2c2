using UnityEngine;

/// <summary>
/// Trigger that asks the road manager to recycle the road when the player passes.
/// </summary>
public class MoveRoad : MonoBehaviour {

	private bool isFirst = true;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){
			ComponentFactory.roadManager.MoveRoad();
			// After any enter, the exit no longer moves the road, so one pass moves it once.
			isFirst = false;
		}
	}

	void OnTriggerExit(Collider col){
		// Exit moves the road only if no enter was seen first, e.g. when the player starts inside
		// the trigger.
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && isFirst){
			ComponentFactory.roadManager.MoveRoad();
		}
	}
}
