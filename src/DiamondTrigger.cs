using UnityEngine;

public class DiamondTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only the bike counts. Each gem adds exactly one to jewel and then removes itself.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){			
			ComponentFactory.gamePlayModel.jewel+=1;
			ComponentFactory.soundEffect.CoinsPick();
			GameObject.Destroy(gameObject);
		}
	}
}
