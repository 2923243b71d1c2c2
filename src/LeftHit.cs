/*
 * Handles trigger contacts on the bike's side. A traffic car or a boss bike slows it, using the
 * same guard as the rear trigger and without reading BossManager.motorFlag. Smoke comes from the
 * bike's HitRight child, and StopHitParticle turns it off and plays the collision sound.
 */
using UnityEngine;

/// <summary>
/// 警察追上敌人时碰撞的脚本
/// </summary>
public class LeftHit : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// 警察追上DRIFT的后面碰撞
    /// </summary>
    /// <param name="col">Col.</param>
    void OnTriggerEnter(Collider col)
    {
        //碰撞到车子的物体
        GameObject otchorObj = col.gameObject;
        if (!ComponentFactory.motoManager.motoControl.isN2O&&!ComponentFactory.motoManager.motoControl.isN2OSpeed  && !ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss3Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss4Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss5Skill  && !ComponentFactory.carManager.isHidden)
        {

                // The Car tag is tested before BossAI. A car hit sets the bike to 2.9, costs Car
                // durability and counts towards Config.hitCount.
                if (otchorObj.gameObject.tag.Equals(ElementTag.Car.ToString()))
                {
					if (Config.isRetrograde)
					{
						otchorObj.gameObject.GetComponent<BoxCollider>().enabled = false;
					}
					//耐久
					ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Car);

                    ComponentFactory.motoManager.motoControl.currentSpeed = 2.9f;
                   
                    ComponentFactory.motoManager.motoControl.transform.FindChild("HitRight").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                   //记数
                   Config.hitCount++;
                 }
                 else if (otchorObj.gameObject.tag.Equals(ElementTag.BossAI.ToString()))
                 {
                     // A boss contact leaves the bike at five below the slower speed (bike 30 and
                     // boss 22 gives 17) and does not add to hitCount.
                     float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                     if (ComponentFactory.motoManager.motoControl.currentSpeed > motoSpeed)
                     {
                         ComponentFactory.motoManager.motoControl.currentSpeed = motoSpeed - 5f;
                     }
                     else
                     {
                         ComponentFactory.motoManager.motoControl.currentSpeed -=5f;
                     }
                    ComponentFactory.motoManager.motoControl.transform.FindChild("HitRight").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                }
        }
    }


    private void StopHitParticle()
    {
        ComponentFactory.soundEffect.Collision();
        ComponentFactory.motoManager.motoControl.transform.FindChild("HitRight").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }
}
