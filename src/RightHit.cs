/*
 * Handles side collisions on the player's bike, but only while it is not boosting, not using a
 * boss skill, and cars are not hidden. A car hit changes durability, sets speed to 2.9, counts
 * toward Config.hitCount and starts the HitLeft particles. A boss hit pulls speed below the boss's
 * speed. CameraShake calls StopHitParticle, which plays the collision sound and stops the
 * particles.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;

public class RightHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		GameObject col_ = col.gameObject;
		if(!ComponentFactory.motoManager.motoControl.isN2O 
           && !ComponentFactory.motoManager.motoControl.isN2OSpeed 
           && !ComponentFactory.motoManager.motoControl.isUsedBoss2Skill
           && !ComponentFactory.motoManager.motoControl.isUsedBoss3Skill
           && !ComponentFactory.motoManager.motoControl.isUsedBoss4Skill
           && !ComponentFactory.motoManager.motoControl.isUsedBoss5Skill
           && !ComponentFactory.carManager.isHidden){
            if(col_.gameObject.tag.Equals(ElementTag.Car.ToString())){
                if(Config.isRetrograde){
                    // In retrograde mode the struck car's collider is disabled, so it cannot
                    // trigger this again.
                    col_.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Car);
                ComponentFactory.motoManager.motoControl.currentSpeed = 2.9f;
                ComponentFactory.motoManager.motoControl.transform.FindChild("HitLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                CameraShake.Shake(StopHitParticle);

                Config.hitCount++;
            }else if(col_.gameObject.tag.Equals(ElementTag.BossAI.ToString())){
                float bossSpeed = col_.GetComponent<BossMotorAI>().currentSpeed;
                // Example: bike at 30 and boss at 25 gives 20; bike at 20 and boss at 25 gives 15,
                // so speed ends 5 below the smaller of the two.
                if(ComponentFactory.motoManager.motoControl.currentSpeed > bossSpeed){
                    ComponentFactory.motoManager.motoControl.currentSpeed = bossSpeed-5f;
                }else{
                    ComponentFactory.motoManager.motoControl.currentSpeed -= 5f;
                }
                ComponentFactory.motoManager.motoControl.transform.FindChild("HitLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                CameraShake.Shake(StopHitParticle);
            }
        }
	}
          
	/// <summary>
	/// Passed to CameraShake.Shake as its callback.
	/// </summary>
	void StopHitParticle(){
        ComponentFactory.soundEffect.Collision();
		ComponentFactory.motoManager.motoControl.transform.FindChild("HitLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }

}
