/*
 * Drives one traffic car along z (negative z when Config.isRetrograde), measured against the
 * motorcycle held by motoManager. It sometimes slides the car one lane, 2.5 units, left or right.
 * It also makes the car explode or get knocked away when missiles, skills or a boosted motorcycle
 * hit it. FixedUpdate does the work: a one-time decision step gets the direction from carManager
 * and stores the target x in nextCacheDictionary, then each step sets velocity and turns,
 * translates and straightens until x reaches the target. setFirst re-arms that decision, called by
 * the Update timer and by TaxiTopTrigger. Hit handlers set isBomb for a 3 s impulse tumble, after
 * which isStop freezes the car.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections.Generic;

public class TaxiAI : MonoBehaviour {
    /// <summary>
    /// Passed to rewardManger.CrashObstacles, whose result is added to the bounty when a scoring
    /// hit destroys this car.
    /// </summary>
    public string carTag; //小汽车的tag
    /// <summary>
    /// Set when x reaches nextX, or equals it on a straight pass, and cleared only by setFirst. The
    /// timer, TaxiTopTrigger and the side triggers act only while it is true.
    /// </summary>
    public bool turnCompleted; //转弯是否完成
    /// <summary>
    /// Becomes true once the car crosses middleCenter. From then on the rotation stops and the
    /// heading is slerped back to its resting yaw until setFirst clears it.
    /// </summary>
    private bool startToRestore;//是否开始回正
    private float[] carLength = { 2.5f, 4, 8 };
    /// <summary>
    /// The x halfway to the target lane, 1.25 from the start; crossing it switches from turning to
    /// straightening.
    /// </summary>
    private float middleCenter;// 车道的中心线 
    /// <summary>
    /// Target x of the current move: the start x ±2.5 for a turn, or the car's own x when going
    /// straight.
    /// </summary>
    private float nextX;
    private int startTurnDistance = 60; //60米开始转弯
    /// <summary>
    /// More than this many units ahead of the motorcycle, the car is held at 7.9 instead of
    /// taxiSpeed, and the timer starts no new lane change.
    /// </summary>
    private int maxDistance = 100; //100米
    /// <summary>
    /// While true, FixedUpdate zeroes velocity every step and Update skips both the timer and the
    /// left-behind check.
    /// </summary>
    private bool isStop;//是否停止运动
    private bool isNoTurn;//是否固定不可转弯
    private float gameTime;
    /// <summary>
    /// Seconds until the next timer check; it starts at 0 and is redrawn after each check.
    /// </summary>
    private float intervalTime;//间隔时间
    /// <summary>
    /// True for 3 s after a destructive hit; during that time FixedUpdate applies the random
    /// impulses instead of driving, and afterwards it sets isStop.
    /// </summary>
    private bool isBomb;//是否被炸弹炸
    /// <summary>
    /// These six fields hold the force and torque picked by a hit handler; they are applied as
    /// impulses on every physics step of the tumble.
    /// </summary>
    private float randomPositionX;
    private float randomPositionY;
    private float randomPositionZ;
    private float randomRotationX;
    private float randomRotationY;
    private float randomRotationZ;
    private float bombTime;

    /// <summary>
    /// True means the next FixedUpdate outside a boss region runs the direction decision; until
    /// then the turning code is skipped.
    /// </summary>
    private bool isFirst = true; //是否第一次调用
    public bool isLeft = true;
    public bool isRight = true;
    /// <summary>
    /// Yaw rate while turning: 8 × 3 gives 24 degrees per second.
    /// </summary>
    private float rotateOffset = 8f;
    /// <summary>
    /// In the shown code, 1 runs the left-turn branch and 2 the right. A 0 from the carManager
    /// lookup is replaced by a random 1 or 2, and any other value, such as -1, takes the straight
    /// branch.
    /// </summary>
    public int leftOrRight = -1; //0-不转弯,1-左转弯,2-右转弯
    public bool isOver = true;

    /// <summary>
    /// Forward speed within 100 units of the motorcycle; TaxiTopTrigger drops it to 7.9 while a car
    /// is ahead and sets it to 15 on exit.
    /// </summary>
    public float taxiSpeed = 15f;
    private float minIntervalTime = 5f;
    private float maxIntervalTime = 7f;


    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A tumbling car also skips the timer, so no lane change can be re-armed during the
        // explosion.
        if (isStop || isBomb)
        {
            return;
        }
        TimerTaskTaxi();

        float z = ComponentFactory.motoManager.motoControl.GetCurPosition().z;

        // More than 10 units behind the motorcycle, for example a car at 189 with the motorcycle
        // at 200 (-11), the car is dropped from carManager's cache by instance ID and stopped.
        if (transform.position.z - z < -10)
        {
            ComponentFactory.carManager.LostCarCacheByID(this.gameObject.GetInstanceID());
            isStop = true;
        }
    }

    void FixedUpdate()
    {
        if (isBomb)
        {
            // Within 3 s of bombTime the stored force and torque are applied every step; the hit
            // handler released the rotation constraints so the car can tumble.
            if (Time.time - bombTime < 3)
            {
                this.gameObject.rigidbody.AddForce(new Vector3(randomPositionX, randomPositionY, randomPositionZ), ForceMode.Impulse);
                this.gameObject.rigidbody.AddTorque(new Vector3(randomRotationX, randomRotationY, randomRotationZ), ForceMode.Impulse);
            }
            else
            {
                // After the tumble the car is parked, and isStop makes later steps zero its
                // velocity.
                isBomb = false;
                isStop = true;
            }

            return;
        }
        if (isStop)
        {
            // Velocity is cleared every step, so any push from a collision is cancelled on the
            // next step.
            transform.rigidbody.velocity = Vector3.zero;
            return;
        }
        // Direction decision, run once per re-arm. While JudgeBossRegion reports a boss region,
        // isFirst stays true and the car only drives straight.
        if (isFirst && !ComponentFactory.carManager.JudgeBossRegion(this.transform.position))
        {
            JudgeTurn();
            // For a left turn from x = 2.5, middleCenter is 1.25 and nextX is 0; a right turn from
            // the same x gives 3.75 and 5.
            if (leftOrRight == 1)
            {
                middleCenter = transform.position.x - 1.25F;
                nextX = transform.position.x - 2.5f;
            }
            else if (leftOrRight == 2)
            {
                middleCenter = transform.position.x + 1.25F;
                nextX = transform.position.x + 2.5f;
            }
            // carManager receives the intended target x, the position and the instance ID, and
            // returns the final direction, which can differ from the one chosen above.
            leftOrRight=ComponentFactory.carManager.FindNextRepeatTaxi(nextX,this.transform.position, this.gameObject.GetInstanceID (),leftOrRight);
            // Overruled to go straight, the car targets its own lane, so the turn completes there.
            if (leftOrRight == -1)
            {
                nextX = this.transform.position.x;
            }
			// The target x is stored per instance ID, overwriting an earlier entry, because
			// Dictionary.Add throws on a duplicate key when a re-armed car comes back here.
			if (ComponentFactory.carManager.nextCacheDictionary.ContainsKey (this.gameObject.GetInstanceID ())) {
				ComponentFactory.carManager.nextCacheDictionary[this.gameObject.GetInstanceID ()] = nextX;
			}else{
				ComponentFactory.carManager.nextCacheDictionary.Add (this.gameObject.GetInstanceID (),nextX);
			}

            isFirst = false;
        }


        #region 不转弯 哥们儿
        // Speed choice: more than 100 units ahead of the motorcycle the car goes 7.9, otherwise it
        // uses taxiSpeed; retrograde mode negates z.
        if (this.transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z > maxDistance)
        {
            if (Config.isRetrograde)
            {
                transform.rigidbody.velocity = new Vector3(0, 0, -7.9f);
            }
            else
            {
                transform.rigidbody.velocity = new Vector3(0, 0, 7.9f);
            }
        }
        else
        {
            if (Config.isRetrograde)
            {
                transform.rigidbody.velocity = new Vector3(0, 0, -taxiSpeed);
            }
            else
            {
                transform.rigidbody.velocity = new Vector3(0, 0, taxiSpeed);
            }
        }
        #endregion

        #region 转弯算法
        // Lateral movement uses rotation and Translate, since the velocity set above has only a z
        // component.
        if (!isFirst)
        {

            if (leftOrRight == 1)
            {
                if (!turnCompleted)
                {
                    // Rotation happens only in the first half of the move; its sign flips with
                    // Config.isRetrograde because the two modes rest at opposite headings.
                    if (!startToRestore)
                    {
                        if (Config.isRetrograde)
                        {
                            transform.Rotate(0F, rotateOffset * Time.deltaTime * 3, 0F, Space.Self);
                        }
                        else
                        {
                            transform.Rotate(0F, -rotateOffset * Time.deltaTime * 3, 0F, Space.Self);
                        }
                    }
                    // Translate works in local space. A normal-mode car rests at 180° yaw, so its
                    // local right is world -x; a retrograde car rests at zero yaw, so its local
                    // left is world -x. Either way x falls at about 3 units per second.
                    if (Config.isRetrograde)
                    {
                        transform.Translate(Vector3.left * Time.deltaTime * 3);
                    }
                    else
                    {
                        transform.Translate(Vector3.right * Time.deltaTime * 3);
                    }
                }

                // Straightening keeps slerping toward the resting yaw even after the turn
                // completes, until setFirst resets it. With a 0.02 s step, for example, each step
                // closes 8% of the remaining angle.
                if (startToRestore)
                {
                    if (Config.isRetrograde)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(Vector3.zero), Time.deltaTime * 4);
                    }
                    else
                    {
                        // Quaternion (0,1,0,0) is a 180° rotation about y, the normal-mode resting
                        // heading.
                        transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime * 4);
                    }
                }
                if (transform.position.x <= middleCenter)
                {
                    startToRestore = true;
                }

                //最终判断转弯是否完成
                if (transform.position.x <= nextX)
                {
                    // Setting x exactly to nextX removes overshoot from the last step, so the car
                    // ends on the x stored in nextCacheDictionary.
                    turnCompleted = true;
                    //强制回正
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else if (leftOrRight == 2)
            {
                // Mirror of the left turn: the rotation signs and translate directions are
                // swapped, so x rises past middleCenter to nextX.
                if (!turnCompleted)
                {
                    if (!startToRestore)
                    {
                        if (Config.isRetrograde)
                        {
                            transform.Rotate(0F, -rotateOffset * Time.deltaTime * 3, 0F, Space.Self);
                        }
                        else
                        {
                            transform.Rotate(0F, rotateOffset * Time.deltaTime * 3, 0F, Space.Self);
                        }
                    }
                    if (Config.isRetrograde)
                    {
                        transform.Translate(Vector3.right * Time.deltaTime * 3);
                    }
                    else
                    {
                        transform.Translate(Vector3.left * Time.deltaTime * 3);
                    }
                }

                if (startToRestore)
                {
                    if (Config.isRetrograde)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(Vector3.zero), Time.deltaTime * 4);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime * 4);
                    }

                }
                if (transform.position.x >= middleCenter)
                {
                    startToRestore = true;
                }
                //最终判断转弯是否完成
                if (transform.position.x >= nextX)
                {
                    turnCompleted = true;
                    //强制回正
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else
            {
                if (!turnCompleted)
                {
                    // For no turn, nextX was set to the car's own x, so the turn completes here.
                    if (this.transform.position.x == nextX)
                    {
                        turnCompleted = true;
                    }
                }
            }
        }
        #endregion
    }



    /// <summary>
    /// Only a 0 from carManager triggers the random pick in GetLeftOrRight; any other answer is
    /// kept as returned.
    /// </summary>
    private void JudgeTurn()
    {
        leftOrRight = ComponentFactory.carManager.FindIsRepeatFormTaxi(this.transform.position, this.gameObject.GetInstanceID());
        //不可以转弯参数为0
        if (leftOrRight == 0)
        {
            leftOrRight = GetLeftOrRight();

        }
    }

    #region 使汽车继续追随摩托车
    /// <summary>
    /// 使汽车继续追随摩托车
    /// </summary>
    /// <param name="isFirst"></param>
    public void setFirst(bool isFirst)
    {
        // Re-freezing rotation undoes the RigidbodyConstraints.None set by the hit handlers. The
        // other resets return the turn state to its start, so that with isFirst true the next
        // FixedUpdate decides afresh.
        this.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        turnCompleted = false;
        startToRestore = false;
        rotateOffset = 8f;
        isStop = false;
        isNoTurn = false;
        gameTime = Time.time;
        this.isFirst = isFirst;
    }
    #endregion

    #region 取值isFirst
    /// <summary>
    /// 取值isFirst
    /// </summary>
    /// <returns></returns>
    public bool GetFirst()
    {
        return isFirst;
    }
    #endregion
    #region 定时器任务
    private void TimerTaskTaxi()
    {
        // Every intervalTime seconds the car is re-armed for another lane change, if it is within
        // 100 units ahead of the motorcycle and its last move has finished. At spawn, gameTime and
        // intervalTime are both 0, so unless setFirst ran first, the first call only draws an
        // interval.
        if (Time.time - gameTime > intervalTime)
        {
            if (this.transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < maxDistance)
            {
                if (turnCompleted)
                {
                    setFirst(true);
                }
            }
            gameTime = Time.time;
            // The float Random.Range includes both ends, so with the defaults the interval falls
            // between 5 and 8 seconds.
            intervalTime = UnityEngine.Random.Range(minIntervalTime, maxIntervalTime + 1f);
        }

    }
    #endregion
    #region 得到转弯方向
    /// <summary>
    /// Picks 1 (left) or 2 (right) from a table of ranges, using a Guid hash as the random source.
    /// </summary>
    private int GetLeftOrRight()
    {
        int Rand;
        var result = new List<CandidatePair>
        {
            new CandidatePair{Value=1,//L
                              Min=0,
                              Max=50},
            new CandidatePair{Value=2,//R
                              Min=50,
                              Max=100},
        };
        do
        {
            // A negative hash gives a negative remainder, so the loop redraws until Rand is in
            // 0–99.
            Rand = Guid.NewGuid().GetHashCode() % 100;
        } while (Rand < 0);
        // Both ranges contain 50 and First takes the earlier match, so 0–50 gives left (51 values)
        // and 51–99 gives right (49 values).
        var FindResult = from n in result
                         where Rand >= n.Min && Rand <= n.Max
                         select n.Value;
        return FindResult.First();
    }
    private class CandidatePair
    {
        public int Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }
    #endregion
    #region 警车停
    /// <summary>
    ///  使车走停
    /// </summary>
    public void PoliceStop()
    {
        // Unlike SaveMeStop, this also drops the car from carManager's cache, as the left-behind
        // check in Update does.
        ComponentFactory.carManager.LostCarCacheByID(this.gameObject.GetInstanceID());
        isStop = true;
    }
    #endregion

    #region 解救摩托车
    /// <summary>
    /// 解救摩托车停
    /// </summary>
    public void SaveMeStop()
    {
        // Only isStop changes, so the car keeps its cache entry and turn state, and SaveMeResume
        // continues where it stopped.
        isStop = true;
    }
    /// <summary>
    /// 解救摩托车启
    /// </summary>
    public void SaveMeResume()
    {
        isStop = false;
    }
    #endregion
    #region 触碰事件

    /// <summary>
    /// The branches are exclusive and tested in order, so the first match decides. Most of them
    /// release rotation constraints, store random impulses and set isBomb for the tumble. They
    /// schedule destruction only when DestorySpecialCacheByID returns true.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        //碰撞导弹
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.name == "BossAndMoto3(Clone)")
        {
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 4f);
            }
            // The boss object is left in place; only missiles are destroyed on contact.
            if (col.gameObject.name != "BossAndMoto3(Clone)")
            {
                Destroy(col.gameObject);
            }

            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            // The int Random.Range excludes its maximum, so Range(-1, 1) gives -1 or 0.
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();

            //碰撞的是导弹 才累计
            if (col.gameObject.tag == ElementTag.Daodan.ToString())
            {
                // Only missile hits count toward destoryCar and bounty; contact with the boss
                // object does not.
                ComponentFactory.gamePlayModel.destoryCar++;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }
        #region 使用2技能小汽车被碰撞
        else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && col.gameObject.tag == ElementTag.MotoSkill.ToString())
        {
            Destroy(col.gameObject);
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 4f);
            }
            // The skill object is consumed, and turning this car's collider into a trigger stops
            // it from physically blocking other bodies while it tumbles.
            this.gameObject.GetComponent<BoxCollider>().isTrigger = true;

            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();
            ComponentFactory.gamePlayModel.destoryCar++;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        #endregion
        #region 使用3技能小汽车被碰撞
        else if (ComponentFactory.motoManager.motoControl.isN2O && col.gameObject.tag == ElementTag.MotorControl.ToString() && ComponentFactory.carManager.isHidden)
        {
            // A boosted contact while carManager.isHidden is set launches the car harder, with no
            // explosion prefab: x in -6..5, y 3, z 8 or 9, and torque in -10..9.
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 4f);
            }
            ComponentFactory.soundEffect.N2oCollision();
            this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);
            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar++;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        #endregion
        #region 使用boss4技能小汽车被碰撞
        else if (col.gameObject.tag == ElementTag.Boss4Skill.ToString())
        {
            // The first child is shown, then hidden again unless DestorySpecialCacheByID accepts
            // the car, which is destroyed after 1 s. isBomb is not set, so the car keeps driving.
            transform.GetChild(0).gameObject.SetActive(true);
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 1f);
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            // The hit scores only while the motorcycle's boss-4 skill flag is set.
            if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill)
            {
                ComponentFactory.gamePlayModel.destoryCar++;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }

        }

        #endregion
        #region 摩托车吃到氮气被碰撞
        else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill && ComponentFactory.carManager.isHidden)
        {
            // Same launch as the N2O branch, under the boss-5 skill flag instead.
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 4f);
            }
            ComponentFactory.soundEffect.N2oCollision();
            this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);
            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar++;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        #endregion
        #region 炸飞
        else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
        {
            this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            // The carManager.lastObj car is exempt from being knocked away, though its collider
            // still becomes a trigger. No score is given here.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != this.gameObject.GetInstanceID())
            {
                if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
                {
                    Destroy(this.gameObject, 4f);
                }
                this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = UnityEngine.Random.Range(-1, 1);
                randomPositionY = 3;
                // Range(2, 2) returns 2, so the forward push is fixed.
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
            // A boss-6 skill contact explodes the car like a missile and always scores.
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 4f);
            }

            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();
            ComponentFactory.gamePlayModel.destoryCar++;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        #endregion



    }
    /// <summary>
    /// Solid collisions: projectiles are checked first, then motorcycle contact depending on its
    /// boost and skill flags, using the same tumble mechanism as the trigger handler.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        //碰撞导弹

        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.tag == ElementTag.Boss2Skill.ToString() || col.gameObject.tag == ElementTag.MotoSkill.ToString())
        {
            Destroy(col.gameObject);
            if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
            {
                Destroy(this.gameObject, 4f);
            }

            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 1;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();

            //碰撞的是导弹 才累计
            if (col.gameObject.tag == ElementTag.Daodan.ToString())
            {
                ComponentFactory.gamePlayModel.destoryCar++;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
            else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && col.gameObject.tag.Equals(ElementTag.MotoSkill.ToString()))
            {
                // A MotoSkill projectile scores only while the boss-2 skill flag is set; a
                // Boss2Skill projectile never scores.
                ComponentFactory.gamePlayModel.destoryCar++;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }

        else
        {
            // Boost or the boss-3 skill turns motorcycle contact into a launch; unlike the trigger
            // version, isHidden is not required.
            if (ComponentFactory.motoManager.motoControl.isN2O || ComponentFactory.motoManager.motoControl.isUsedBoss3Skill)
            {
                if (col.gameObject.tag == ElementTag.MotorControl.ToString() )
                {
                    if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
                    {
                        Destroy(this.gameObject, 4f);
                    }
                    ComponentFactory.soundEffect.N2oCollision();
                    this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    randomPositionX = UnityEngine.Random.Range(-6, 6);
                    randomPositionY = 3;
                    randomPositionZ = UnityEngine.Random.Range(8, 10);
                    randomRotationX = UnityEngine.Random.Range(-10, 10);
                    randomRotationY = UnityEngine.Random.Range(-10, 10);
                    randomRotationZ = UnityEngine.Random.Range(-10, 10);
                    isBomb = true;
                    bombTime = Time.time;
                    ComponentFactory.gamePlayModel.destoryCar++;
                    ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
                    // Returning keeps the boss-5 branch below from launching and scoring the same
                    // car a second time.
                    return;
                }
            }
            if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill)
            {
                if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
                {
                    Destroy(this.gameObject, 4f);
                }

                ComponentFactory.soundEffect.N2oCollision();
                this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = UnityEngine.Random.Range(-6, 6);
                randomPositionY = 3;
                randomPositionZ = UnityEngine.Random.Range(8, 10);
                randomRotationX = UnityEngine.Random.Range(-10, 10);
                randomRotationY = UnityEngine.Random.Range(-10, 10);
                randomRotationZ = UnityEngine.Random.Range(-10, 10);
                isBomb = true;
                bombTime = Time.time;
                ComponentFactory.gamePlayModel.destoryCar++;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
            else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
            {
                this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                if (ComponentFactory.carManager.lastObj.GetInstanceID() != this.gameObject.GetInstanceID())
                {
                    if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
                    {
                        Destroy(this.gameObject, 4f);
                    }

                    this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    randomPositionX = UnityEngine.Random.Range(-1, 1);
                    randomPositionY = 3;
                    randomPositionZ = UnityEngine.Random.Range(2, 2);
                    randomRotationX = UnityEngine.Random.Range(-2, 2);
                    randomRotationY = UnityEngine.Random.Range(-2, 2);
                    randomRotationZ = UnityEngine.Random.Range(-2, 2);
                    isBomb = true;
                    bombTime = Time.time;
                }
            }
            else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && Config.isRetrograde)
            {
                // In retrograde mode, any remaining motorcycle contact explodes the car without
                // adding to the score.
                if (ComponentFactory.carManager.DestorySpecialCacheByID(this.gameObject.GetInstanceID()))
                {
                    Destroy(this.gameObject, 4f);
                }

                this.transform.GetComponent<BoxCollider>().isTrigger = true;
                Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = UnityEngine.Random.Range(-1, 1);
                randomPositionY = 0.5f;
                randomPositionZ = UnityEngine.Random.Range(-1, 1);
                randomRotationX = UnityEngine.Random.Range(-1, 1);
                randomRotationY = UnityEngine.Random.Range(-1, 1);
                randomRotationZ = UnityEngine.Random.Range(-1, 1);
                isBomb = true;
                bombTime = Time.time;
                ComponentFactory.soundEffect.Boom();
            }
        }


    }
    #endregion
}
