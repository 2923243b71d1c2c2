using UnityEngine;

public class BossLeftTrigger : MonoBehaviour
{

	public bool isLeft=true;//true代表自己超过了boss在右侧，false代表自己在boss的左侧
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Only objects tagged Car flip the flag, and leaving the trigger sets it back to true.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag.Equals (ElementTag.Car.ToString ())) {
			isLeft=false;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag.Equals (ElementTag.Car.ToString ())) {
			isLeft=true;
		}
	}
}
