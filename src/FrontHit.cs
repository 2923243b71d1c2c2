/*
 * Handles trigger contacts on the front of the player's motorbike, where the bike itself loses
 * speed. A boss bike, a boss skill object, a traffic car, or an object whose name contains luzhang
 * slows it, and BossManager.motorFlag chooses the boss branch. Its guard is narrower than the rear
 * one: isN2OSpeed and isUsedBoss2Skill do not block it, only isN2O, the boss 3 to 5 skill flags
 * and carManager.isHidden do. Car and luzhang hits are checked after the boss switch and count
 * towards Config.hitCount.
 */
using UnityEngine;

/// <summary>
/// 警察追上敌人时碰撞的脚本
/// </summary>
public class FrontHit : MonoBehaviour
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
        if (!ComponentFactory.motoManager.motoControl.isN2O && !ComponentFactory.motoManager.motoControl.isUsedBoss3Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss4Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss5Skill  && !ComponentFactory.carManager.isHidden)
        {
            // Case 1 has the same body as default. Only flags 2 and 4 add skill-object branches
            // here, while the rear trigger handles flags 3 and 5.
            switch (BossManager.motorFlag)
            {
                //大招一：强力冲击波，速率大降。（受到冲击波攻击后会进入20秒冷却，在这段时间无法防御除冲击波之外的任意攻击）
                case 1:
                    if (otchorObj.gameObject.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                        // The bike is cut to five below the slower of the two speeds: bike 30 and
                        // boss 25 gives 20; bike 20 and boss 25 gives 15. Unlike the rear trigger,
                        // the boss keeps its own speed.
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if (ComponentFactory.motoManager.motoControl.currentSpeed > motoSpeed)
                        {
                            ComponentFactory.motoManager.motoControl.currentSpeed = motoSpeed - 5f;
                        }
                        else
                        {
                            ComponentFactory.motoManager.motoControl.currentSpeed -=5f;
                        }
                        // Uses the ParticleEmitter on the first child of the bike's HitFront
                        // child. StopHitParticle is the only code here that switches it off again.
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
                //大招二：身体坚固，冲击波免疫,碰撞速率大降
                case 2:
                    // Boss 2's skill object costs durability as a Boom hit and also halves speed
                    // (40 becomes 20). Like the other halving branches, it starts no smoke and
                    // plays no sound.
                    if (otchorObj.gameObject.tag.Equals(ElementTag.Boss2Skill.ToString()))
                    {
						//耐久
						ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Boom);
                        ComponentFactory.motoManager.motoControl.currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.5f;
                       
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
                    }
                    else if (otchorObj.gameObject.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                       float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                       if (ComponentFactory.motoManager.motoControl.currentSpeed > motoSpeed)
                        {
                           ComponentFactory.motoManager.motoControl.currentSpeed = motoSpeed - 5f;
                        }
                        else
                        {
                          ComponentFactory.motoManager.motoControl.currentSpeed -=5f;
                        }
                       ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                       ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
                //大招四：日冕逆火
                case 4:
                    // Boss 4's skill object halves speed the same way but, unlike case 2, leaves
                    // durability unchanged.
                    if (otchorObj.gameObject.tag.Equals(ElementTag.Boss4Skill.ToString()))
                    {
                        ComponentFactory.motoManager.motoControl.currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.5f;
                        
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
                    }
                    else if (otchorObj.gameObject.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if (ComponentFactory.motoManager.motoControl.currentSpeed > motoSpeed)
                        {
                            ComponentFactory.motoManager.motoControl.currentSpeed = motoSpeed - 5f;
                        }
                        else
                        {
                            ComponentFactory.motoManager.motoControl.currentSpeed -=5f;
                        }
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
                //无大招 正常情况
                default:
                    if (otchorObj.gameObject.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if (ComponentFactory.motoManager.motoControl.currentSpeed > motoSpeed)
                        {
                            ComponentFactory.motoManager.motoControl.currentSpeed = motoSpeed - 5f;
                        }
                        else
                        {
                            ComponentFactory.motoManager.motoControl.currentSpeed -=5f;
                        }
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
            }
            // In retrograde mode the car's BoxCollider is disabled so it stops raising trigger
            // contacts, the same as in the rear trigger.
            if (otchorObj.gameObject.tag.Equals(ElementTag.Car.ToString()))
            {
				if (Config.isRetrograde)
				{
					otchorObj.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
				//耐久
				ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Car);

                // A front car hit drops the bike to 2.9, far below the 12.9 set by the rear
                // trigger, and costs durability through GetDeplete(CollisonType.Car).
                ComponentFactory.motoManager.motoControl.currentSpeed = 2.9f;
                //碰撞时 车放烟雾
                ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                //记数
                Config.hitCount++;
            }
            else if(otchorObj.name.Contains("luzhang"))
            {
                // Objects whose name contains luzhang are matched by name, not tag. They slow the
                // bike and count as a hit like a car, but cost no durability and keep their
                // collider even in retrograde mode.
                ComponentFactory.motoManager.motoControl.currentSpeed = 2.9f;
                 //碰撞时 车放烟雾
                ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                //记数
                Config.hitCount++;
            }
        }
    }


    private void StopHitParticle()
    {
        // Playing the collision sound and turning the smoke off happen together here. The Shake
        // calls made without this callback skip both.
        ComponentFactory.soundEffect.Collision();
        ComponentFactory.motoManager.motoControl.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }
}
