/*
 * Turns a gift pickup into a random item: when a collider tagged MotorControl enters, it plays a
 * sound, draws an item category, hands it to the ItemManager on the GoldManager-tagged object and
 * destroys the gift.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class GiftTrigger : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){
			
			ComponentFactory.soundEffect.SpeSceneIO();
			string itemCategory=GetItem();
			GameObject.FindGameObjectWithTag(ElementTag.GoldManager.ToString()).GetComponent<ItemManager>().YellowPackageItem(itemCategory);
			GameObject.Destroy(gameObject);
		}
	}
	
	private string GetItem(){			
		return GetItemCategory();
	}
	
	private string GetItemCategory(){
		List<CandidatePair> paires=new List<CandidatePair>(){
			new CandidatePair(){Value=ItemType.Aim.ToString(),Min=0,Max=120},
			new CandidatePair(){Value=ItemType.Magnetic.ToString(),Min=121,Max=150},
			new CandidatePair(){Value=ItemType.Phantom.ToString(),Min=151,Max=180},
			new CandidatePair(){Value=ItemType.N2o.ToString(),Min=181,Max=200}
		};
		int Rand;
		do{
			// GetHashCode can be negative, so % 200 gives -199..199 and negatives are redrawn;
			// Rand lands in 0..199, so Aim takes 121 of 200 values, Magnetic and Phantom 30 each,
			// N2o 19.
			Rand=System.Guid.NewGuid().GetHashCode()%200;
		}
		while(Rand<0);
		var item=paires.Where(cp=>Rand>=cp.Min&&Rand<=cp.Max).Select(cp=>cp.Value);
		return item.First();
		
	}
	
	private class CandidatePair {
		public string Value {get;set;}
		public int Min {get;set;}
		public int Max {get;set;}
	}
}
