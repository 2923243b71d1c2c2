/*
 * Moves one obstacle car along Z, and at most once per setFirst cycle, when the motorcycle comes
 * within startTurnDistance, it may shift the car one 2.5-unit lane to the left or right. Update
 * makes that choice once, asks ComponentFactory.carManager about nearby cars and stores the target
 * X there. FixedUpdate then rotates and slides the car until it reaches that X. The collision and
 * trigger handlers respond to missiles, skills and the boosted motorcycle: they release the car
 * from carManager, schedule its destruction, launch it with random impulses for three seconds, and
 * add to the kill count and bounty. isFirst, isStop and isBomb decide which phase runs, and
 * setFirst resets them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class CommonAI : MonoBehaviour
{
    /// <summary>
    /// Compared in JudgeTurn with the CarCategory names to pick the car length, and passed to
    /// carManager and to the reward calculation.
    /// </summary>
    public string carTag = null;

    /// <summary>
    /// Car lengths along Z, indexed 0 = SmallCar, 1 = MiddleCar, 2 = BigCar by JudgeTurn. A value
    /// of -1 means no lane change.
    /// </summary>
    private float[] carLength = new float[] { 2.5f, 4, 8 };
    /// <summary>
    /// 最左 1  最右 2
    /// </summary>
    private int leftOrRight = 0;
    /// <summary>
    /// Turn decisions are made only once the car is less than this many units ahead of the
    /// motorcycle on Z.
    /// </summary>
    private int startTurnDistance = 30;
    private bool turnCompleted = false;
    private bool startToRestore = false;
    private float middleCenter = 0;
    private float nextX = 0;
    /// <summary>
    /// True until Update has made the one-time turn decision. FixedUpdate runs the turn animation
    /// only after this becomes false.
    /// </summary>
    private bool isFirst = true;
    /// <summary>
    /// While true, Update does nothing and FixedUpdate zeroes the velocity every physics step.
    /// </summary>
    private bool isStop = false;
    /// <summary>
    /// Set by JudgeTurn from carManager. When true, Update cancels the turn by setting leftOrRight
    /// to -1.
    /// </summary>
    private bool isNoTurn = false;

    /// <summary>
    /// Base yaw rate for the turn. FixedUpdate multiplies it by 1.7, giving 6.8 degrees per second.
    /// setFirst restores it to 4.
    /// </summary>
    private float rotateOffset = 4;

    void Start()
    {
    }

    void Update()
    {
        // A stopped or exploding car makes no decisions. The physics side of those states is
        // handled in FixedUpdate.
        if (isStop||isBomb)
        {
            return;
        }
        float mi = ComponentFactory.motoManager.motoControl.GetCurPosition().z;//获取摩托的z轴
        // The car is more than 10 units behind the motorcycle, so it is dropped from the manager's
        // cache and frozen. The rest of this frame still runs, but every later Update returns
        // early.
        if (transform.position.z - mi < -10)
        {
            ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
            isStop = true;
        }
        if (isFirst)
        {
            // The difference is also below 30 when the car is behind the motorcycle. Special and
            // boss regions never get a turn decision, so in them isFirst stays true and the check
            // is repeated every frame.
            if (transform.position.z-mi<startTurnDistance && !ComponentFactory.carManager.JudgeSpecialRegion(transform.position) && !ComponentFactory.carManager.JudgeBossRegion(transform.position))
            {
                // About 71% of rolls mean no turn. Setting -1 with isFirst false lets FixedUpdate
                // drive straight.
                if (isTurn() == false)
                {
                    leftOrRight = -1;
                    isFirst = false;
                }
                else
                {
                    /*判断转哪边 最左1 最右2->leftOrRight*/
                    JudgeTurn();
                    // If JudgeTurn reported a blocked target lane, nothing is stored in the
                    // manager and the car keeps its lane.
                    if (!isNoTurn)
                    {
                        /*设置middleCenter 和 nextX*/
                        if (leftOrRight == 1)
                        {
                            // middleCenter is the halfway point of the lane shift, where
                            // FixedUpdate stops yawing and starts straightening. For example, from
                            // x = 5, middleCenter is 3.75 and nextX is 2.5.
                            middleCenter = transform.position.x - 1.25f;
                            nextX = transform.position.x - 2.5f;
                        }
                        else if (leftOrRight == 2)
                        {
                            middleCenter = transform.position.x + 1.25f;
                            nextX = transform.position.x + 2.5f;
                        }
                        // The target X is stored under this object's instance ID. An existing
                        // entry is overwritten, so the ID never appears twice in the dictionary.
                        if (ComponentFactory.carManager.nextCacheDictionary.ContainsKey(gameObject.GetInstanceID()))
                        {
                            ComponentFactory.carManager.nextCacheDictionary[gameObject.GetInstanceID()] = nextX;
                        }
                        else
                        {
                            ComponentFactory.carManager.nextCacheDictionary.Add(gameObject.GetInstanceID(), nextX);
                        }
                    }
                    else
                    {
                        leftOrRight = -1;
                    }
                    isFirst = false;
                }
            }
        }
    }

    /// <summary>
    /// 随机决定是否转弯
    /// </summary>
    private bool isTurn()
    {
        // Each pair maps an inclusive roll range to a result. The ranges share their end points,
        // so First picks the earlier pair at 70 and 85.
        List<CandidatePair> candidatePairs = new List<CandidatePair>();
        candidatePairs.Add(new CandidatePair { Value = 0, Min = 0, Max = 70});
        candidatePairs.Add(new CandidatePair { Value = 1, Min = 70, Max = 85});
        candidatePairs.Add(new CandidatePair { Value = 2, Min = 85, Max = 100 });
        int Rand;
        // Guid.GetHashCode can be negative, and % then gives -99..99. Negative rolls are thrown
        // away, so Rand ends in 0..99.
        while (true)
        {
            Rand = System.Guid.NewGuid().GetHashCode() % 100;
            if (Rand >= 0)
            {
                break;
            }
        }
        // For example, Rand 70 matches only the first pair (0, no turn), and Rand 71 matches the
        // second. That gives 0..70 for no turn and 71..99 for a turn.
        var result = from cp in candidatePairs where Rand >= cp.Min && Rand <= cp.Max select cp.Value;
        int Result = result.First();
        if (Result == 0)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Picks 1 for rolls 0..50 and 2 for rolls 51..99, using the same Guid-based roll as isTurn.
    /// </summary>
    private int GetLeftOrRight()
    {
        List<CandidatePair> candidatePairs = new List<CandidatePair>();
        candidatePairs.Add(new CandidatePair { Value = 1, Min = 0, Max = 50 });
        candidatePairs.Add(new CandidatePair { Value = 2, Min = 50, Max = 100 });
        int Rand;
        while (true)
        {
            Rand = System.Guid.NewGuid().GetHashCode() % 100;
            if (Rand >= 0)
            {
                break;
            }
        }
        var result = from cp in candidatePairs where Rand >= cp.Min && Rand <= cp.Max select cp.Value;
        return result.First();
    }

    /// <summary>
    /// Chooses the turn direction and checks whether it is allowed. The car's Z span (center ± half
    /// its length) and its X are passed to two carManager queries, and their results fill
    /// leftOrRight and isNoTurn.
    /// </summary>
    private void JudgeTurn()
    {
        float z = transform.position.z;
        float zMin = 0;
        float zMax = 0;
        // A tag that matches none of the three categories keeps the middle-car length.
        int index = 1;
        if (carTag.Equals(CarCategory.SmallCar.ToString()))
        {
            index = 0;
        }
        else if (carTag.Equals(CarCategory.MiddleCar.ToString()))
        {
            index = 1;
        }
        else if (carTag.Equals(CarCategory.BigCar.ToString()))
        {
            index = 2;
        }
        // For example, a small car at z = 100 spans 98.75..101.25.
        zMin = z - carLength[index]*0.5f;
        zMax = z + carLength[index]*0.5f;
        leftOrRight = ComponentFactory.carManager.FindIsRepeatForCommon(zMin, zMax,transform.position.x, carTag, gameObject.GetInstanceID());
        // When the manager returns 0, the direction is chosen at random.
        if (leftOrRight == 0)
        {
            leftOrRight = GetLeftOrRight();
        }
        // Checked after the direction is final, because the query takes leftOrRight as an
        // argument.
        isNoTurn = ComponentFactory.carManager.FindIsPepeatForCommonNext(zMin, zMax, transform.position.x, leftOrRight, carTag, gameObject.GetInstanceID());
    }

    /// <summary>
    /// Re-arms the car. Physics constraints, turn flags, yaw rate and the stop flag are reset.
    /// leftOrRight, middleCenter and nextX are not cleared here; Update recomputes them when
    /// isFirst is true.
    /// </summary>
    public void setFirst(bool isFirst)
    {
        // Restores the constraints that an explosion clears, keeping the car upright and at its
        // height.
        rigidbody.constraints = RigidbodyConstraints.FreezeRotation |
            RigidbodyConstraints.FreezePositionY;
        turnCompleted = false;
        startToRestore = false;
        rotateOffset = 4;
        isStop = false;
        this.isFirst = isFirst;
        isNoTurn = false;
    }
    public bool GetFirst()
    {
        return isFirst;
    }



    /// <summary>
    /// The velocity is overwritten every step, so other forces only matter in the explosion phase,
    /// which returns before this point.
    /// </summary>
    void FixedUpdate()
    {
        if (isBomb)
        {
            // For bombTimeSpace seconds after the hit, the stored random impulses are applied
            // again on every physics step. After that, isBomb clears and the car stays frozen
            // through isStop.
            if (Time.time-bombTime<bombTimeSpace)
            {
                gameObject.rigidbody.AddForce(new Vector3(randomPositionX, randomPositionY, randomPositionZ), ForceMode.Impulse);
                gameObject.rigidbody.AddTorque(new Vector3(randomRotationX, randomRotationY, randomRotationZ), ForceMode.Impulse);
            }
            else
            {
                isBomb = false;
                isStop = true;
            }
            return;
        }

        if (isStop)
        {
            transform.rigidbody.velocity = Vector3.zero;//特殊路段 摩托转弯的时候 障碍车也会动
            return;
        }
        // A constant 7.9 units per second along Z. The sign flips when Config.isRetrograde is set.
        if (Config.isRetrograde)
        {
            transform.rigidbody.velocity = new Vector3(0f, 0f, -7.9f);
        }
        else
        {
            transform.rigidbody.velocity = new Vector3(0f, 0f, 7.9f);
        }
     

        // Runs only after Update's decision. leftOrRight 1 moves toward lower X and 2 toward
        // higher X; -1 skips both branches.
        if (!isFirst)
        {
            if (leftOrRight == 1)//最左
            {
                if (!turnCompleted)//转弯未完成
                {
                    if (!startToRestore)
                    {
                        // The car keeps yawing until it passes middleCenter.
                        transform.Rotate(0, -rotateOffset * Time.deltaTime * 1.7f, 0);//以一定角速度进行转动。
                    }
                    // The resting rotation is 180° about Y, so local right points to world -X. The
                    // 0.8 units per second sideways rate means a 2.5-unit shift takes about three
                    // seconds.
                    transform.Translate(Vector3.right * Time.deltaTime*0.8f);
                }
                if (startToRestore)
                {
                    // Slerp by Time.deltaTime moves a fraction of the remaining angle each step
                    // back toward the 180° heading. It keeps running after the turn completes,
                    // because startToRestore is never cleared here.
                    transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0.0f, 1.0f, 0.0f, 0.0f), Time.deltaTime);
                }
                if (transform.position.x <= middleCenter)
                {
                    startToRestore = true;
                }
                // Snapping to nextX removes any overshoot from the last step, so the car ends
                // exactly in the new lane.
                if (transform.position.x <= nextX)//转弯终止
                {
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else if (leftOrRight == 2)//最右
            {
                // Mirror of the left case: yaw in the other direction, slide toward higher X, and
                // use the >= comparisons.
                if (!turnCompleted)//转弯未完成
                {
                    if (!startToRestore)
                    {
                        transform.Rotate(0, rotateOffset * Time.deltaTime * 1.7f, 0);//以一定角速度进行转动。
                    }
                    // With the 180° resting yaw, local left points to world +X.
                    transform.Translate(Vector3.left * Time.deltaTime*0.8f);//以匀速运动
                }
                if (startToRestore)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0.0f, 1.0f, 0.0f, 0.0f), Time.deltaTime);
                }
                if (transform.position.x >= middleCenter)
                {
                    startToRestore = true;
                }
                // Snapping to nextX here removes overshoot in the same way as the left branch.
                if (transform.position.x >= nextX)//转弯终止
                {
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
        }
    }

    /// <summary>
    /// A roll range used by isTurn and GetLeftOrRight. Min and Max are both inclusive.
    /// </summary>
    class CandidatePair
    {
        /// <summary>
        /// 范围值
        /// </summary>
        public int Value { get; set; }
        /// <summary>
        /// 最小概率
        /// </summary>
        public int Min { get; set; }
        /// <summary>
        /// 最大概率
        /// </summary>
        public int Max { get; set; }
    }

    /// <summary>
    /// 警车警报，停止
    /// </summary>
    public void PoliceStop()
    {
        // Unlike SaveMeStop, this also removes the car from the manager's cache.
        ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
        isStop = true;
    }

    /// <summary>
    /// 无敌保护伞 停止
    /// </summary>
    public void SaveMeStop()
    {
        // Only freezes motion. The car stays in the manager's cache.
        isStop = true;
    }

    /// <summary>
    /// 无敌保护伞 恢复
    /// </summary>
    public void SaveMeResume()
    {
        // Clears the freeze and lets FixedUpdate drive the car again.
        isStop = false;
    }

    /// <summary>
    /// 被导弹、技能或摩托撞击
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        // Missiles, the boss-2 skill and the motorcycle skill all explode the car. Only the
        // missile and the motorcycle skill used during the boss-2 skill score.
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.tag == ElementTag.Boss2Skill.ToString()
            || col.gameObject.tag == ElementTag.MotoSkill.ToString())
        {
            // A car already exploding from an earlier hit is not counted or paid again.
            bool isFirstHit = !isBomb;
            //回收地雷
            Destroy(col.gameObject);
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                // The destroy is scheduled only when the manager actually released this car, so a
                // second hit does not schedule it again.
                Destroy(gameObject,4);
            }
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            //生成爆炸特效
            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            // Clearing all constraints lets the impulses in FixedUpdate tumble and lift the car.
            rigidbody.constraints = RigidbodyConstraints.None;
            //做部分旋转
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);

            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();
            // Reads isFirstHit, which was taken before isBomb was set above, so a car already
            // exploding gives no second reward.
            if (col.gameObject.tag == ElementTag.Daodan.ToString() && isFirstHit)
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;                
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
            else if(ComponentFactory.motoManager.motoControl.isUsedBoss2Skill&&col.gameObject.tag == ElementTag.MotoSkill.ToString())
            {
                // This path has no isFirstHit check, so every qualifying hit is counted.
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }

        }
        else if ((ComponentFactory.motoManager.motoControl.isN2O || ComponentFactory.motoManager.motoControl.isUsedBoss3Skill) && col.gameObject.tag == ElementTag.MotorControl.ToString())
        {
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4);
            }
            ComponentFactory.soundEffect.N2oCollision();
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            rigidbody.constraints = RigidbodyConstraints.None;
            // A stronger launch than a missile hit: X in -6..5, Z is 8 or 9, and torque components
            // in -10..9.
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);

            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }        
        else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill)
        {
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4);
            }
            // The boss-5 skill collision is handled the same way as the nitro collision: the same
            // launch, sound and reward.
            ComponentFactory.soundEffect.N2oCollision();
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);

            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        else if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill && col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
        {
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
        }
        else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
        {
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            // The manager's lastObj is excluded. It only becomes a trigger and is neither released
            // nor launched, and no reward is given on this path.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
            {
                //销毁car
                if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                {
                    Destroy(gameObject, 4);
                }
                rigidbody.constraints = RigidbodyConstraints.None;

                randomPositionX = UnityEngine.Random.Range(-2, 2);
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
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                // In retrograde mode, a plain motorcycle collision explodes the car without adding
                // to the kill count or bounty.
                Destroy(gameObject, 4);
            }
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            //生成爆炸特效
            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            rigidbody.constraints = RigidbodyConstraints.None;
            //做部分旋转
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


    /// <summary>
    /// 被导弹、技能或摩托触发
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // Trigger-side version of the missile hit. A BossAndMoto3 clone explodes the car in the
        // same way but is not destroyed itself.
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.name == "BossAndMoto3(Clone)")
        {
            // A car already exploding from an earlier hit is not counted or paid again.
            bool isFirstHit = !isBomb;
            // Only the missile is removed. The boss object that caused the hit stays in the scene.
            if (col.gameObject.name != "BossAndMoto3(Clone)")
            {
                //回收地雷
                Destroy(col.gameObject);
            }

            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                // As in the collision handler, the destroy is scheduled only when the manager
                // released this car.
                Destroy(gameObject, 4);
            }

            //生成爆炸特效
            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            rigidbody.constraints = RigidbodyConstraints.None;
            //做部分旋转
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);

            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();

            // The missile scores only on a first hit. The BossAndMoto3 path never scores.
            if (col.gameObject.tag == ElementTag.Daodan.ToString() && isFirstHit)
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }
        else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill&& col.gameObject.tag == ElementTag.MotoSkill.ToString())
        {
            //回收地雷
            Destroy(col.gameObject);
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4);
            }
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            //生成爆炸特效
            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            rigidbody.constraints = RigidbodyConstraints.None;
            //做部分旋转
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);

            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();
            // Scored on every qualifying hit. There is no first-hit check in this branch.
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);


        }
        else if (col.gameObject.tag == ElementTag.MotorControl.ToString()&&ComponentFactory.motoManager.motoControl.isN2O&&ComponentFactory.carManager.isHidden)
        {
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                // Nitro hits on triggers count only while carManager.isHidden is set.
                Destroy(gameObject, 4);
            }
            ComponentFactory.soundEffect.N2oCollision();
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);

            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }        
        else if (col.gameObject.tag == ElementTag.Boss4Skill.ToString())
        {
            // Child 0 is shown before the release check and hidden again if the manager did not
            // release this car.
            transform.GetChild(0).gameObject.SetActive(true);
            //销毁car
            bool isReleased = ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID());
            if (isReleased)
            {
                // A shorter one-second delay than the four seconds used in the other branches.
                Destroy(gameObject, 1);
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            // Only a car that this hit released pays, not one already destroyed and paid for.
            if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill && isReleased)
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }

        }
        else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill && ComponentFactory.carManager.isHidden)
        {
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                // Same launch and reward as the nitro trigger branch, also gated on
                // carManager.isHidden.
                Destroy(gameObject, 4);
            }
            ComponentFactory.soundEffect.N2oCollision();
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);

            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
        {
            ((BoxCollider)transform.GetComponent<BoxCollider>()).isTrigger = true;
            // As in the collision handler, lastObj is not launched, and no reward is given here.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
            {
                //销毁car
                if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                {
                    Destroy(gameObject, 4);
                }
                rigidbody.constraints = RigidbodyConstraints.None;

                randomPositionX = UnityEngine.Random.Range(-2, 2);
                randomPositionY = 3;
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
            //销毁car
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                // The boss-6 skill always explodes the car and scores, with no first-hit or
                // release check.
                Destroy(gameObject, 4);
            }
            Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            rigidbody.constraints = RigidbodyConstraints.None;

            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);

            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }


    }


    /// <summary>
    /// Set by any explosion or launch branch. While true, Update is skipped and FixedUpdate applies
    /// the impulses below.
    /// </summary>
    private bool isBomb = false;
    /// <summary>
    /// Impulse and torque components chosen at the moment of the hit. They are reapplied every
    /// physics step during the explosion.
    /// </summary>
    private float randomPositionX;
    private float randomPositionY;
    private float randomPositionZ;
    private float randomRotationX;
    private float randomRotationY;
    private float randomRotationZ;
    /// <summary>
    /// Time.time at the hit. FixedUpdate compares it with bombTimeSpace.
    /// </summary>
    private float bombTime;
    /// <summary>
    /// Duration of the explosion phase in seconds. After it, the car freezes.
    /// </summary>
    private const float bombTimeSpace = 3F;
}
