using UnityEngine;

/// <summary>
/// Removes its own object four seconds of scaled game time after Start. While timeScale is zero the
/// timer does not advance.
/// </summary>
public class Baozha : MonoBehaviour {
	
	float gameTime;
	float destoryTime=4f;
	
	// Use this for initialization
	void Start () {
		gameTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Time.time-gameTime>destoryTime)
			GameObject.Destroy(gameObject);
	}
}
