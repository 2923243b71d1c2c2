using UnityEngine;

/// <summary>
/// Reports whether the right side is free: a car entering clears isRight and its leaving sets it
/// again.
/// </summary>
public class BossRightTrigger : MonoBehaviour {
	public bool isRight = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.Car.ToString())){
			isRight = false;
		}
	}

	void OnTriggerExit(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.Car.ToString())){
			isRight = true;
		}
	}
}
