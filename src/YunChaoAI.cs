  /*
   * Drives one traffic car that moves along z ahead of the position reported by
   * motoManager.motoControl. FixedUpdate gives the car a fixed forward velocity. When a lane
   * change is armed, it asks the car manager for a side and slides the car one 2.5-unit lane over
   * while yawing and then straightening it. Lane changes are rearmed through setFirst, either by
   * the interval timer in Update or by the YunChaoTrigger child, but only after the previous turn
   * has completed. Hits from missiles, skills or boosted ramming unfreeze the rigidbody, start a
   * 3-second physics launch, hand the car to the car manager's DestorySpecialCacheByID, and add
   * kills and bounty to the shared game model. The isStop and isBomb flags gate all of this
   * movement.
   */
  using System.Linq;
 using UnityEngine;
 using System.Collections.Generic;
 using System;

 /// <summary>
 /// 出车总脚本.
 /// </summary>
 public class YunChaoAI : MonoBehaviour
 {
     /// <summary>
     /// 车类别.
     /// </summary>
     public string carTag;

     /// <summary>
     /// 是否转弯结束.
     /// </summary>
     public bool turnCompleted = false;

     /// <summary>
     /// The start to restore.
     /// </summary>
     private bool startToRestore = false;

     /// <summary>
     /// 中心轴.
     /// </summary>
     private float middleCenter;

     /// <summary>
     /// 换道域线.
     /// </summary>
     private float nextX;

     /// <summary>
     /// The is stop.
     /// </summary>
     private bool isStop = false;

     /// <summary>
     /// The is no turn.
     /// </summary>
     private bool isNoTurn = false;

     /// <summary>
     /// The game time.
     /// </summary>
     private float gameTime;

     /// <summary>
     /// The interval time.
     /// </summary>
     private float intervalTime;

     /// <summary>
     /// 与各车辆长度对应.
     /// </summary>
     private float[] carLength = { 2.5f, 4.0f, 8.0f };

     /// <summary>
     /// 开启危险检测距离（20的倍数）.
     /// </summary>
     private int startTurnDistance = 60;

     /// <summary>
     /// 出车最远距离.
     /// </summary>
     private int maxDistance = 100;

     /// <summary>
     /// 第一次出车.
     /// </summary>
     private bool isFirst = true;

     /// <summary>
     /// 源头可能左侧.
     /// </summary>
     public bool isLeft = true;

     /// <summary>
     /// 源头可能右侧.
     /// </summary>
     public bool isRight = true;

     /// <summary>
     /// The rotate offset.
     /// </summary>
     private float rotateOffset = 8;

     /// <summary>
     /// 左右变换标志.
     /// </summary>
     public int leftOrRight = -1;

     /// <summary>
     /// 高速车变轨条件.
     /// </summary>
     public bool isOver = true;

     /// <summary>
     /// The taxi speed.
     /// </summary>
     public float taxiSpeed = 15;

     /// <summary>
     /// The min interval time.
     /// </summary>
     float minIntervalTime = 5f;

     /// <summary>
     /// The max interval time.
     /// </summary>
     float maxIntervalTime = 7f;

     /// <summary>
     /// The is hit.
     /// </summary>
     private bool isBomb = false;

     /// <summary>
     /// The random position x.
     /// </summary>
     private float randomPositionX;

     /// <summary>
     /// The random position y.
     /// </summary>
     private float randomPositionY;

     /// <summary>
     /// The random position z.
     /// </summary>
     private float randomPositionZ;

     /// <summary>
     /// The random rotation x.
     /// </summary>
     private float randomRotationX;

     /// <summary>
     /// The random rotation y.
     /// </summary>
     private float randomRotationY;

     /// <summary>
     /// The random rotation z.
     /// </summary>
     private float randomRotationZ;

     /// <summary>
     /// The hit time.
     /// </summary>
     private float bombTime;

    /// <summary>
    /// GetLeftOrRight returns Value when a roll lies between Min and Max, with both ends included;
    /// neighbouring pairs share their boundary value.
    /// </summary>
    private class CandidatePair
    {
        public int Value
        {
            get;
            set;
        }

        public int Min
        {
            get;
            set;
        }

        public int Max
        {
            get;
            set;
        }
    }

     /// <summary>
     /// Raises the trigger enter event.
     /// </summary>
     /// <param name="col">Col.</param>
     private void OnTriggerEnter(Collider col)
     {
         // Only the first matching branch runs, so a Daodan hit never also reaches the skill
         // branches below. The BossAndMoto3 clone is matched by its instance name, not by a tag.
         if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.name == "BossAndMoto3(Clone)")
         {
             // A Destroy after 4 seconds is scheduled only when DestorySpecialCacheByID returns
             // true for this car's instance ID. Either way, the launch below still runs.
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
             // The missile is consumed, while the BossAndMoto3 clone survives the contact.
             if (col.gameObject.name != "BossAndMoto3(Clone)")
             {
                 Destroy(col.gameObject);
             }
             Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
             // Lifting every constraint lets the pushes in FixedUpdate lift and spin the car;
             // setFirst later brings back the rotation and Y freeze.
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             // With int arguments, Unity's Random.Range excludes the maximum, so each of these
             // picks -1 or 0. FixedUpdate applies the vector as a velocity change on every physics
             // step for 3 seconds after bombTime.
             randomPositionX = UnityEngine.Random.Range(-1, 1);
             randomPositionY = 0.5f;
             randomPositionZ = UnityEngine.Random.Range(-1, 1);
             randomRotationX = UnityEngine.Random.Range(-1, 1);
             randomRotationY = UnityEngine.Random.Range(-1, 1);
             randomRotationZ = UnityEngine.Random.Range(-1, 1);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.soundEffect.Boom();
             // Only a Daodan hit counts as a kill and pays bounty; contact with the BossAndMoto3
             // clone launches the car without scoring.
             if(col.gameObject.tag == ElementTag.Daodan.ToString())
             {
                 ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
                 ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag,true);
             }
         }
         else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill&&col.gameObject.tag == ElementTag.MotoSkill.ToString())
         {
             // This branch needs isUsedBoss2Skill on the controller, and the MotoSkill projectile
             // is destroyed first.
             Destroy(col.gameObject);
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
             // Turning the box collider into a trigger stops it from pushing against solid
             // colliders while the car is flung away.
             GetComponent<BoxCollider>().isTrigger = true;
             Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             randomPositionX = UnityEngine.Random.Range(-1, 1);
             randomPositionY = 0.5f;
             randomPositionZ = UnityEngine.Random.Range(-1, 1);
             randomRotationX = UnityEngine.Random.Range(-1, 1);
             randomRotationY = UnityEngine.Random.Range(-1, 1);
             randomRotationZ = UnityEngine.Random.Range(-1, 1);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.soundEffect.Boom();
             ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
             ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag,true);
         }
		 else if(ComponentFactory.motoManager.motoControl.isN2O&&col.gameObject.tag == ElementTag.MotorControl.ToString() && ComponentFactory.carManager.isHidden)
		 {
             // In this trigger path, boosted ramming needs carManager.isHidden to be true; the
             // collision path below does not check it.
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
			 ComponentFactory.soundEffect.N2oCollision();
			 GetComponent<BoxCollider>().isTrigger = true;
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             // The ram launch is much stronger than the missile one. Each step it adds x from -6
             // to 5, y of 3 and z of 8 or 9 as a velocity change, plus spin from -10 to 9 on each
             // axis.
             randomPositionX = UnityEngine.Random.Range(-6, 6);
             randomPositionY = 3f;
             randomPositionZ = UnityEngine.Random.Range(8, 10);
             randomRotationX = UnityEngine.Random.Range(-10, 10);
             randomRotationY = UnityEngine.Random.Range(-10, 10);
             randomRotationZ = UnityEngine.Random.Range(-10, 10);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
             ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
		 }
         else if(col.gameObject.tag == ElementTag.Boss4Skill.ToString())
         {
             // The first child is enabled before the cache check. If the cache accepts, the car is
             // destroyed after 1 second instead of 4, and there is no launch or sound.
             transform.GetChild(0).gameObject.SetActive(true);
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 1.0f);
             }
             // A Boss4Skill contact scores only while isUsedBoss4Skill is set.
             if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill)
             {
                ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
                ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
             }
         }
         else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill && ComponentFactory.carManager.isHidden)
         {
             // This is the same launch as the boosted ram, gated here by isUsedBoss5Skill together
             // with carManager.isHidden.
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
             ComponentFactory.soundEffect.N2oCollision();
             GetComponent<BoxCollider>().isTrigger = true;
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             randomPositionX = UnityEngine.Random.Range(-6, 6);
             randomPositionY = 3f;
             randomPositionZ = UnityEngine.Random.Range(8, 10);
             randomRotationX = UnityEngine.Random.Range(-10, 10);
             randomRotationY = UnityEngine.Random.Range(-10, 10);
             randomRotationZ = UnityEngine.Random.Range(-10, 10);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
             ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
         }
		 else if(col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
         {
             // The car becomes a trigger even when it is carManager.lastObj, but only other cars
             // are launched.
             GetComponent<BoxCollider>().isTrigger = true;
             if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
             {
                 if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                 {
                     Destroy(gameObject, 4.0f);
                 }
                 gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                 randomPositionX = UnityEngine.Random.Range(-1, 1);
                 randomPositionY = 3f;
                 // Random.Range(2, 2) returns 2, so the forward push is fixed. This branch records
                 // no sound, kill or bounty.
                 randomPositionZ = UnityEngine.Random.Range(2, 2);
                 randomRotationX = UnityEngine.Random.Range(-2, 2);
                 randomRotationY = UnityEngine.Random.Range(-2, 2);
                 randomRotationZ = UnityEngine.Random.Range(-2, 2);
                 isBomb = true;
                 bombTime = Time.time;
			 }
         }
         else if (col.gameObject.tag.Equals(ElementTag.Boss6Skill.ToString()))
         {
             // Boss6Skill hits always score, and the skill object itself is not destroyed.
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
             Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             randomPositionX = UnityEngine.Random.Range(-1, 1);
             randomPositionY = 0.5f;
             randomPositionZ = UnityEngine.Random.Range(-1, 1);
             randomRotationX = UnityEngine.Random.Range(-1, 1);
             randomRotationY = UnityEngine.Random.Range(-1, 1);
             randomRotationZ = UnityEngine.Random.Range(-1, 1);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.soundEffect.Boom();
             ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
             ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
         }
     }

    /// <summary>
    /// Handles solid contacts, which Unity reports here only while this car's collider is not a
    /// trigger. Once a handler sets isTrigger, later hits arrive through OnTriggerEnter instead.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        // Boss2Skill contact destroys the other object and launches the car but pays nothing;
        // MotoSkill pays only while isUsedBoss2Skill holds.
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.tag == ElementTag.Boss2Skill.ToString()
            ||col.gameObject.tag==ElementTag.MotoSkill.ToString())
        {
            Destroy(col.gameObject);
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4.0f);
            }
			Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            // Random.Range(1, 1) returns 1, so the upward push is 1 instead of the 0.5 used in the
            // trigger path.
            randomPositionY = UnityEngine.Random.Range(1, 1);
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();
            if (col.gameObject.tag == ElementTag.Daodan.ToString())
            {
                ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
                ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
            else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && col.gameObject.tag.Equals(ElementTag.MotoSkill.ToString()))
            {
                ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
                ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }
		else if((ComponentFactory.motoManager.motoControl.isN2O || ComponentFactory.motoManager.motoControl.isUsedBoss3Skill)&&col.gameObject.tag == ElementTag.MotorControl.ToString())
        {
             // Here either the boost or isUsedBoss3Skill is enough, and carManager.isHidden is not
             // consulted.
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
             ComponentFactory.soundEffect.N2oCollision();
             GetComponent<BoxCollider>().isTrigger = true;
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             randomPositionX = UnityEngine.Random.Range(-6, 6);
             randomPositionY = 3f;
             randomPositionZ = UnityEngine.Random.Range(8, 10);
             randomRotationX = UnityEngine.Random.Range(-10, 10);
             randomRotationY = UnityEngine.Random.Range(-10, 10);
             randomRotationZ = UnityEngine.Random.Range(-10, 10);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
             ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
		else if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill)
		{
             if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
             {
                 Destroy(gameObject, 4.0f);
             }
             ComponentFactory.soundEffect.N2oCollision();
             GetComponent<BoxCollider>().isTrigger = true;
             gameObject.rigidbody.constraints = RigidbodyConstraints.None;
             randomPositionX = UnityEngine.Random.Range(-6, 6);
             randomPositionY = 3f;
             randomPositionZ = UnityEngine.Random.Range(8, 10);
             randomRotationX = UnityEngine.Random.Range(-10, 10);
             randomRotationY = UnityEngine.Random.Range(-10, 10);
             randomRotationZ = UnityEngine.Random.Range(-10, 10);
             isBomb = true;
             bombTime = Time.time;
             ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
             ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
		}
        else if (col.gameObject.tag == ElementTag.Boss4Skill.ToString())
        {
            // The first child is switched on before the cache is asked.
            transform.GetChild(0).gameObject.SetActive(true);
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 1.0f);
            }
            else
            {
                // If the cache refuses, the child is switched off again, so only a car that is
                // being destroyed keeps it visible.
                transform.GetChild(0).gameObject.SetActive(false);
            }
            if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill)
            {
               ComponentFactory.gamePlayModel.destoryCar = ComponentFactory.gamePlayModel.destoryCar + 1;
               ComponentFactory.gamePlayModel.bounty = ComponentFactory.gamePlayModel.bounty + ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }
		else if(col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
		{
             GetComponent<BoxCollider>().isTrigger = true;
             if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
             {
                 if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                 {
                     Destroy(gameObject, 4.0f);
                 }
                 gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                 randomPositionX = UnityEngine.Random.Range(-1, 1);
                 randomPositionY = 3f;
                 randomPositionZ = UnityEngine.Random.Range(2, 2);
                 randomRotationX = UnityEngine.Random.Range(-2, 2);
                 randomRotationY = UnityEngine.Random.Range(-2, 2);
                 randomRotationZ = UnityEngine.Random.Range(-2, 2);
                 isBomb = true;
                 bombTime = Time.time;
			 }
		}
    }

     /// <summary>
     /// Update this instance.
     /// </summary>
     void Update()
     {
         // A stopped or exploding car skips both the lane-change timer and the check for falling
         // behind.
         if (isStop || isBomb)
             return;
         TimerTaskTaxi();
         float curPosition = ComponentFactory.motoManager.motoControl.GetCurPosition().z;
         // Once the car falls more than 10 units behind the tracked z, it is released from the
         // manager's cache and stopped. For example, car z 90 against tracked z 101 gives -11.
         if (this.transform.position.z - curPosition < -10)
         {
             ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
             isStop = true;
         }
     }

     /// <summary>
     /// This step runs the launch after a hit, holds a stopped car still, and otherwise sets the
     /// forward speed and moves the car sideways.
     /// </summary>
     void FixedUpdate()
     {
        if (isBomb)
        {
            // At Time.time - bombTime = 2.9 the pushes still apply. From 3 onward the car switches
            // to stopped, which keeps Update idle as well.
            if (Time.time - bombTime < 3)
            {
                gameObject.rigidbody.AddForce(new Vector3(randomPositionX, randomPositionY, randomPositionZ), ForceMode.VelocityChange);
                gameObject.rigidbody.AddTorque(new Vector3(randomRotationX, randomRotationY, randomRotationZ), ForceMode.VelocityChange);
            }
            else
            {
                isBomb = false;
                isStop = true;
            }
        }
        else
        {
            if (isStop)
            {
                // Zeroing the velocity each step holds the car in place, since the forward
                // velocity below is no longer set.
                rigidbody.velocity = Vector3.zero;
            }
            else
            {
                // Each arming plans one lane change. Inside the boss region reported by
                // JudgeBossRegion, planning is retried every step while isFirst stays true, and
                // the car only drives forward.
                if (isFirst && !ComponentFactory.carManager.JudgeBossRegion(transform.position))
                {
                    JudgeTurn();
                    if (leftOrRight == 1)
                    {
                        // Direction 1 moves toward lower x. The car straightens 1.25 units away
                        // and stops 2.5 units away, so a car at x 5 gets middleCenter 3.75 and
                        // nextX 2.5.
                        middleCenter = transform.position.x - 1.25f;
                        nextX = transform.position.x - 2.5f;
                    }
                    else if (leftOrRight == 2)
                    {
                        middleCenter = transform.position.x + 1.25f;
                        nextX = transform.position.x + 2.5f;
                    }
                    // The manager gets the target x and this car's ID, and may return a different
                    // direction than the one JudgeTurn picked.
                    leftOrRight = ComponentFactory.carManager.FindNextRepeatTaxi(nextX, transform.position, gameObject.GetInstanceID(), leftOrRight);
                    // Overruled to go straight, the car targets its own lane, so the turn completes there.
                    if (leftOrRight == -1)
                    {
                        nextX = transform.position.x;
                    }
                    // Stores the target x under this car's instance ID in the manager's shared
                    // dictionary. An existing key is overwritten, because Dictionary.Add throws on
                    // a duplicate key.
                    if (ComponentFactory.carManager.nextCacheDictionary.ContainsKey(gameObject.GetInstanceID()))
                    {
                        ComponentFactory.carManager.nextCacheDictionary[gameObject.GetInstanceID()] = nextX;
                    }
                    else
                    {
                        ComponentFactory.carManager.nextCacheDictionary.Add(gameObject.GetInstanceID(), nextX);
                    }
                    // Planning ends here; the turn then plays out until setFirst arms the car
                    // again.
                    isFirst = false;
                }

                float curPosition = ComponentFactory.motoManager.motoControl.GetCurPosition().z;

                // More than maxDistance (100) ahead, the car drops to 7.9. Otherwise it uses
                // taxiSpeed, which YunChaoTrigger switches between 7.9 and 15.
                if (transform.position.z - curPosition > maxDistance)
                {
                    transform.rigidbody.velocity = new Vector3(0, 0, 7.9f);
                }
                else
                {
                    transform.rigidbody.velocity = new Vector3(0, 0, taxiSpeed);
                }

                // Sideways motion comes from Translate on the transform, separate from the forward
                // velocity set on the rigidbody above.
                if (!isFirst)
                {
                    if (leftOrRight == 1)
                    {
                        if (!turnCompleted)
                        {
                            if (!startToRestore)
                            {
                                // The car yaws at rotateOffset times 3, which is 24 degrees per
                                // second, until it reaches the half-lane mark.
                                transform.Rotate(0, -rotateOffset * Time.deltaTime * 3, 0);
                            }

                            // Translate moves along the car's own axes at 3 units per second, so
                            // the 1.25 half lane takes about 0.42 s and the full 2.5 units about
                            // 0.83 s.
                            transform.Translate(Vector3.right * Time.deltaTime * 3);
                        }

                        if (startToRestore)
                        {
                            // (0,1,0,0) is a 180-degree turn about y. Slerping at rate 4 eases the
                            // heading back toward it after the half-lane mark.
                            transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime * 4);
                        }

                        if (transform.position.x <= middleCenter)
                        {
                            startToRestore = true;
                        }
                        // Snapping to nextX removes any overshoot from the last step and marks the
                        // turn done, which lets the timer or the trigger child rearm the car.
                        if (transform.position.x <= nextX)
                        {
                            turnCompleted = true;
                            transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                        }
                    }
                    else if (leftOrRight == 2)
                    {
                        // Direction 2 mirrors direction 1, moving toward higher x and yawing the
                        // other way.
                        if (!turnCompleted)
                        {
                            if (!startToRestore)
                            {
                                transform.Rotate(0, rotateOffset * Time.deltaTime * 3, 0);
                            }

                            transform.Translate(-Vector3.right * Time.deltaTime * 3);
                        }

                        if (startToRestore)
                        {
                            transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime * 4);
                        }

                        if (transform.position.x >= middleCenter)
                        {
                            startToRestore = true;
                        }

                        if (transform.position.x >= nextX)
                        {
                            turnCompleted = true;
                            transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                        }
                    }
                    else
                    {
                        //直行
                        if (!turnCompleted)
                        {
                            // In the straight branch nextX was set to the car's own x, so the
                            // turn completes here and the timer can rearm the car.
                            if (transform.position.x == nextX)
                            {
                                turnCompleted = true;
                            }
                        }
                    }
                }
            }
        }
     }

     /// <summary>
     /// 改变换道标志位.
     /// </summary>
     void JudgeTurn()
     {
         // A non-zero result from the manager decides the direction; 0 hands the choice to
         // GetLeftOrRight.
         leftOrRight = ComponentFactory.carManager.FindIsRepeatFormTaxi(transform.position, gameObject.GetInstanceID());
         if (leftOrRight == 0)
         {
             //判断下一换到位置若无则左右换道
             leftOrRight = GetLeftOrRight();
         }
     }

     /// <summary>
     /// 设置是否第一次换道.
     /// </summary>
     /// <param name="isFirst">If set to <c>true</c> is first.</param>
     public void setFirst(bool isFirst)
     {
         // Brings back the rotation and Y freeze that the crash handlers lift, and clears the turn
         // flags so the car can plan again. It also clears isStop, so a stopped car moves again,
         // and restarts the timer.
         gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
         turnCompleted = false;
         startToRestore = false;
         rotateOffset = 8;
         isStop = false;
         isNoTurn = false;
         gameTime = Time.time;
         this.isFirst = isFirst;
     }

     /// <summary>
     /// 获取是否第一次的状态.
     /// </summary>
     /// <returns><c>true</c>, if first was gotten, <c>false</c> otherwise.</returns>
     public bool GetFirst()
     {
         return isFirst;
     }

     /// <summary>
     /// 计时任务（出车器）.
     /// </summary>
     void TimerTaskTaxi()
     {
         // intervalTime starts at 0, so the first Update already fires; with turnCompleted still
         // false, that call only draws the first real interval.
         if (Time.time - gameTime > intervalTime)
         {
             // A new lane change is armed only when the car is less than maxDistance ahead and its
             // last turn has finished. Otherwise the tick passes, but the timer still restarts.
             if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < maxDistance && turnCompleted)
             {
                 setFirst(true);
             }
             gameTime = Time.time;
             // The float overload includes both ends, so the next tick comes 5 to 8 seconds later.
             intervalTime = UnityEngine.Random.Range(minIntervalTime, maxIntervalTime + 1);
         }
     }

     /// <summary>.
     /// 获取随机左右变换的数（1左 2右.
     /// </summary>
     /// <returns>The left or right.</returns>
     private int GetLeftOrRight()
     {
         // 设定两个范围比，可以通过修改这个来调节生成的机会
         List<CandidatePair> query = new List<CandidatePair>() {
             new CandidatePair { Value = 1, Min = 0, Max = 50 },
             new CandidatePair { Value = 2, Min = 50, Max = 100 }
         };
         int Rand;
         do
         {
             // GetHashCode of a new Guid can be negative, and % keeps the sign, so negative values
             // are drawn again, leaving 0 to 99.
             Rand = System.Guid.NewGuid().GetHashCode() % 100;
         } while (Rand < 0);
         // Rolls 0 to 49 give 1 and rolls 51 to 99 give 2. A roll of 50 lies in both ranges, and
         // First takes the earlier pair, which gives 1.
         var q = from cp in query
                 where Rand >= cp.Min && Rand <= cp.Max
                 select cp.Value;
         return q.First();
     }

     /// <summary>
     /// 被警车阻止情况下执行的语句.
     /// </summary>
     public void PoliceStop()
     {
         // Unlike SaveMeStop, this also releases the car from the manager's cache; SaveMeResume
         // does not add it back.
         ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
         isStop = true;
     }

     /// <summary>
     /// 被cat阻止时执行的语句.
     /// </summary>
     public void SaveMeStop()
     {
         // Only sets isStop, which makes Update skip and makes FixedUpdate zero the velocity while
         // no launch is running.
         isStop = true;
     }

     /// <summary>
     /// 保存时的恢复.
     /// </summary>
     public void SaveMeResume()
     {
         // Clears only isStop; the turn state and the manager's entries are left as they were.
         isStop = false;
     }
}

/// <summary>
/// Yun chao trigger.
/// </summary>
public class YunChaoTrigger : MonoBehaviour
{
    YunChaoAI yunChaoAI;
    void Start()
    {
        // The trigger must sit on a child whose parent carries YunChaoAI.
        yunChaoAI = transform.parent.gameObject.GetComponent<YunChaoAI>();
    }

    /// <summary>
    /// While a Car-tagged collider overlaps this trigger, the parent slows to 7.9. If its last turn
    /// is done, it is also rearmed to plan a lane change on the next physics step.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            yunChaoAI.taxiSpeed = 7.9f;
            if (yunChaoAI.turnCompleted)
            {
                yunChaoAI.setFirst(true);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.Car.ToString()))
        {
            // Leaving brings back the default speed of 15; OnTriggerStay slows the car again on
            // the next step while another car still overlaps.
            yunChaoAI.taxiSpeed = 15;
        }
    }
}
