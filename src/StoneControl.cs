/*
 * A stone obstacle that stays a trigger while more than 60 units ahead of the bike, turns solid
 * within 60, and is destroyed once the bike is more than 50 units past it.
 */
using UnityEngine;

/// <summary>
/// 石头控制
/// </summary>
public class StoneControl : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{	
		CheckStoneStatus();
	}
	
	void OnCollisionEnter(Collision col)
	{
        if (col.gameObject.tag == ElementTag.MotorControl.ToString())
		{
        	// Cuts the bike's speed by a random 40–80%: at 100 it drops to between 20 and 60.
        	ComponentFactory.motoManager.motoControl.currentSpeed 
			-= ComponentFactory.motoManager.motoControl.currentSpeed * Random.Range(0.4f,0.8f); 
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// 检查石子的状态
	/// </summary>
	private void CheckStoneStatus()
	{
		if(transform.position.z-ComponentFactory.motoManager.motoControl.GetCurPosition().z>60)
		{
			transform.GetComponent<BoxCollider> ().isTrigger = true;
		}
		
		if(transform.position.z-ComponentFactory.motoManager.motoControl.GetCurPosition().z<60)
		{
			transform.GetComponent<BoxCollider> ().isTrigger = false;
		}
		
		if(ComponentFactory.motoManager.motoControl.GetCurPosition().z-transform.position.z>50)
		{
			Destroy(gameObject);
		}
	}
}
