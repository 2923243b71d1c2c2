/*
 * Handles trigger contacts on the rear of the player's motorbike. When a boss bike or a traffic
 * car enters the trigger, it changes speed, durability and the hit count, and starts a
 * smoke-and-shake effect. Nothing happens while the bike's isN2O, isN2OSpeed or any of
 * isUsedBoss2Skill to isUsedBoss5Skill is set, or while carManager.isHidden is true. The static
 * BossManager.motorFlag picks which boss's extra rule applies, and a car hit is checked separately
 * after that switch. StopHitParticle ends the smoke and plays the collision sound.
 */
using UnityEngine;

/// <summary>
/// 警察追上敌人时碰撞的脚本
/// </summary>
public class BackHit : MonoBehaviour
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
        if (!ComponentFactory.motoManager.motoControl.isN2O&&!ComponentFactory.motoManager.motoControl.isN2OSpeed &&!ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss3Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss4Skill && !ComponentFactory.motoManager.motoControl.isUsedBoss5Skill && !ComponentFactory.carManager.isHidden)
        {
            // motorFlag only adds branches for bosses 3 and 5. Case 1 has the same body as
            // default, so for flag 1 and for any flag without a case, a BossAI contact gets the
            // plain speed rule.
            switch (BossManager.motorFlag)
            {
                //大招一：强力冲击波，速率大降。（受到冲击波攻击后会进入20秒冷却，在这段时间无法防御除冲击波之外的任意攻击）
                case 1:
                    if (otchorObj.tag.Equals(ElementTag.BossAI.ToString()))
                    {

                        // A boss hitting the bike from behind is slowed to five below the slower
                        // of the two speeds. Boss 30 and bike 25 gives 25 - 5 = 20; boss 20 and
                        // bike 25 gives 15. The result is not clamped, so it can go below zero.
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if(motoSpeed> ComponentFactory.motoManager.motoControl.currentSpeed)
                        {
                            motoSpeed = ComponentFactory.motoManager.motoControl.currentSpeed - 5f;
                        }
                        else
                        {
                            motoSpeed -=5f;
                        }
                        otchorObj.GetComponent<BossMotorAI>().currentSpeed = motoSpeed;
                        // Requires the bike to have a child named HitBack whose first child
                        // carries a ParticleEmitter. The emitter stays on until StopHitParticle
                        // runs, because that callback, handed to CameraShake.Shake here, is the
                        // only code in this class that turns it off.
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitBack").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
                //大招三：冷却锁定,无法再次使用！
                case 3:
                    // With boss 3's skill marked used on the boss manager's AI and the contact
                    // being the BossAndMoto3 clone, the bike loses half its speed instead (40
                    // becomes 20). Shake is called without a callback, so no smoke starts and no
                    // collision sound plays.
                    if (otchorObj.name.Equals("BossAndMoto3(Clone)") && ComponentFactory.bossManager.bossMotorAI.transform.GetComponent<Boss3Skill>().isUsed)
                    {
                        ComponentFactory.motoManager.motoControl.currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.5f;
                       
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
                    }
                    else if (otchorObj.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if (motoSpeed > ComponentFactory.motoManager.motoControl.currentSpeed)
                        {
                            motoSpeed = ComponentFactory.motoManager.motoControl.currentSpeed - 5f;
                        }
                        else
                        {
                            motoSpeed -= 5f;
                        }
                        otchorObj.GetComponent<BossMotorAI>().currentSpeed = motoSpeed;
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitBack").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
                //大招五：猛烈撞击
                case 5:
                    // Same rule for boss 5, with the skill flag tested first. The Boss5Skill
                    // component is read from the boss manager's AI, not from the object that was
                    // hit.
                    if (ComponentFactory.bossManager.bossMotorAI.transform.GetComponent<Boss5Skill>().isUsed && otchorObj.name.Equals("BossAndMoto5(Clone)"))
                    {
                        ComponentFactory.motoManager.motoControl.currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.5f;
                       
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
                    }
                    else if (otchorObj.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if (motoSpeed > ComponentFactory.motoManager.motoControl.currentSpeed)
                        {
                            motoSpeed = ComponentFactory.motoManager.motoControl.currentSpeed - 5f;
                        }
                        else
                        {
                            motoSpeed -= 5f;
                        }
                        otchorObj.GetComponent<BossMotorAI>().currentSpeed = motoSpeed;
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitBack").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
                default:
                    if (otchorObj.tag.Equals(ElementTag.BossAI.ToString()))
                    {
                        float motoSpeed = otchorObj.GetComponent<BossMotorAI>().currentSpeed;
                        if (motoSpeed > ComponentFactory.motoManager.motoControl.currentSpeed)
                        {
                            motoSpeed = ComponentFactory.motoManager.motoControl.currentSpeed - 5f;
                        }
                        else
                        {
                            motoSpeed -= 5f;
                        }
                        otchorObj.GetComponent<BossMotorAI>().currentSpeed = motoSpeed;
                        ComponentFactory.motoManager.motoControl.transform.FindChild("HitBack").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                        ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                    }
                    break;
            }
           
            // Runs after the switch for every motorFlag value. An object has one tag, so a Car
            // contact and a BossAI contact cannot both be handled for the same object.
            if (otchorObj.gameObject.tag.Equals(ElementTag.Car.ToString()))
            {
				if (Config.isRetrograde)
				{
					// In retrograde mode the car's BoxCollider is switched off, so that collider
					// raises no further trigger contacts with the bike.
					otchorObj.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
				//耐久
				ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Car);

                // A rear car hit sets the bike to a fixed 12.9 instead of scaling its speed.
                // Durability changes by whatever GameStatus.GetDeplete returns for
                // CollisonType.Car, added as is.
                ComponentFactory.motoManager.motoControl.currentSpeed = 12.9f;
               
                ComponentFactory.motoManager.motoControl.transform.FindChild("HitBack").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                ThinksquirrelSoftware.Utilities.CameraShake.Shake(StopHitParticle);
                //记数
                Config.hitCount++;
            }
        }
    }


    private void StopHitParticle()
    {
        // The collision sound is played only through this callback, so branches that call Shake
        // without it stay silent and start no smoke.
        ComponentFactory.soundEffect.Collision();
        ComponentFactory.motoManager.motoControl.transform.FindChild("HitBack").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }
}
