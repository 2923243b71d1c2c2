/*
 * A speed-up pad. When the bike enters it, a boost starts unless nitro or the boss-5 skill is
 * active, and two seconds after the last entry the pad's parent object is destroyed.
 */
using UnityEngine;
/// <summary>
/// 加速
/// </summary>
public class SpeedUp :MonoBehaviour
{
	
	private float gameTime;
	
	private bool isFirst;
	
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if(isFirst&&Time.time-gameTime>2)
		{
			isFirst=false;
			Destroy(transform.parent.gameObject);
		}
	}
	
	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag==ElementTag.MotorControl.ToString())
		{
			if(!ComponentFactory.motoManager.motoControl.isN2O && 
			   !ComponentFactory.motoManager.motoControl.isUsedBoss5Skill)
			{
				ComponentFactory.cameraFollow.isSpeedUp=true;
				ComponentFactory.cameraFollow.SpeedUpMode=true;
				ComponentFactory.motoManager.motoControl.StartSpeedUp();
				ComponentFactory.soundEffect.SpeedUp();
			}
			
			gameTime=Time.time;
			isFirst=true;
		}
	}
}
