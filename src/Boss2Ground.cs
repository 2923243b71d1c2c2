using UnityEngine;

/// <summary>
/// Only logs while a car stays inside this trigger.
/// </summary>
public class Boss2Ground : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == ElementTag.Car.ToString ()) {
			print ("==> sdfsdfdsf"+Time.time);		
		}
	}
}
