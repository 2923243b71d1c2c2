/*
 * Drives one police car on the road. Once the car is within 30 units ahead of the motorcycle,
 * Update decides whether and which way to change lane. It asks the car manager about conflicts and
 * records the target x in the manager's nextCacheDictionary. FixedUpdate keeps the car moving
 * forward at a fixed speed and performs the lane change by yawing, sliding sideways, then
 * straightening. The trigger and collision handlers explode the car on missiles, boss skills or
 * nitro contact: they release it from the manager's cache, unlock its rigidbody and set isBomb.
 * FixedUpdate plays the explosion out for 3 seconds, then stops the car.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;
using System.Collections.Generic;

public class PoliceCommonAI : MonoBehaviour
{

    #region Private Global Variable
    //车长 小车2，中车4，大车8
    private float[] carLength = { 2.5f, 4, 8 };
    /// <summary>
    /// Also gates FixedUpdate's turning code, which runs only once this is false.
    /// </summary>
    private bool isFirst = true; //是否第一次进入Trigger
    /// <summary>
    /// Measured as the car's z minus the rider's current z, so the decision is made while the car
    /// is still ahead.
    /// </summary>
    private int startTurnDistance = 30; //与摩托车间距为startTurnDistance时，开始转弯
    /// <summary>
    /// Yaw rate in degrees per second, multiplied by 1.7 in FixedUpdate, giving 6.8 degrees per
    /// second at the default 4.
    /// </summary>
    private float rotateOffset = 4; //转向角
    #endregion

    #region Public Global Variable

    //警车类型
    public string carTag;

    //向左转 1， 向右转，2
    int leftOrRight;

    //转弯是否结束
    private bool turnCompleted = false;

    //正常角度
    bool startToRestore;

    //转弯中间值
    private float middleCenter;

    //目标方向
    private float nextX;

    //是否停止移动
    bool isStop;

    //挡住摩托车的时候，不转弯
    private bool isNoTurn;

    //是否被炸
    private bool isBomb;
    //被炸随机 X
    private float randomPositionX;
    //被炸随机 Y
    private float randomPositionY;
    //被炸随机 Z
    private float randomPositionZ;
    //被炸随机 X
    private float randomRotationX;
    //被炸随机 Y
    private float randomRotationY;
    //被炸随机 Z
    private float randomRotationZ;
    //被炸时间
    private float bombTime;
    #endregion

    #region MonoBehavior Function
    void Update()
    {
        // A stopped or exploding car skips both the fall-behind check and the turn decision.
        if (isStop||isBomb)
        {
            return;
        }
        if (!isStop)
        {
            float motoPositionZ = ComponentFactory.motoManager.motoControl.GetCurPosition().z;

            //摩托车消失，警车也消失
            if (transform.position.z - motoPositionZ < -10)
            {
                // More than 10 units behind the rider, the manager drops this car from its cache
                // by instance ID and the car halts; car z 90 with rider z 101 gives -11.
                ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
                isStop = true;
            }
        }
        //是第一次进入Trigger
        if (isFirst)
        {
            // The decision waits until the gap is under startTurnDistance; car z 125 with rider z
            // 100 gives 25, below 30, so it is made this frame.
            float motoPositionZ = ComponentFactory.motoManager.motoControl.GetCurPosition().z;
            //与摩托车间距为startTurnDistance时，开始转弯
            if (transform.position.z - motoPositionZ < startTurnDistance)
            {
                //不是特殊区域，可以转弯
                if (!ComponentFactory.carManager.JudgeSpecialRegion(transform.position) &&
                    !ComponentFactory.carManager.JudgeBossRegion(transform.position))
                {
                    // isTurn decides whether to move at all; JudgeTurn then picks the side and
                    // sets isNoTurn when that side is blocked.
                    if (isTurn())
                    {
                        JudgeTurn();
                        // Left turn from x 5: middleCenter 3.75, where straightening starts, and
                        // nextX 2.5, where the slide ends, a 2.5-unit shift.
                        if (!isNoTurn)
                        {
                            //获取目标点
                            if (leftOrRight == 1)
                            {
                                //向左，目标车头到摩托车（中间）间距
                                middleCenter = transform.position.x - 1.25f;

                                //目标方向
                                nextX = transform.position.x - 2.5f;
                            }
                            else if (leftOrRight == 2)
                            {
                                // Mirrors the left case: from x 5, middleCenter 6.25 and nextX
                                // 7.5.
                                middleCenter = transform.position.x + 1.25f;

                                nextX = transform.position.x + 2.5f;
                            }
                                //包含key
                            if (ComponentFactory.carManager.nextCacheDictionary.ContainsKey(gameObject.GetInstanceID()))
                            {
                                // The target x is stored under this car's instance ID, replaced
                                // when the ID is present and added otherwise, so Add never meets a
                                // duplicate key.
                                ComponentFactory.carManager.nextCacheDictionary[gameObject.GetInstanceID()] = nextX;
                            }
                            else
                            {
                                ComponentFactory.carManager.nextCacheDictionary.Add(gameObject.GetInstanceID(), nextX);
                            }
                        }
                        else
                        {
                            // -1 means no lane change: FixedUpdate matches neither 1 nor 2, so the
                            // car only drives straight.
                            leftOrRight = -1;
                        }
                    }
                    else
                    {
                        //NOT 转弯  -1
                        leftOrRight = -1;
                    }
                    // isFirst is cleared only outside special and boss regions, so inside one the
                    // check repeats each frame until the car leaves it or stops.
                    isFirst = false;
                }

            }
        }


    }

    void FixedUpdate()
    {
        // For 3 seconds after bombTime the random force and torque are added as velocity changes
        // every physics step, so the car keeps gaining speed and spin; after that it is marked
        // stopped.
        if (isBomb)
        {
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
            return;
        }
        if (isStop)
        {
            // A stopped car is held in place by zeroing its velocity every step.
            transform.rigidbody.velocity = Vector3.zero;
            return;
        }
        //向左 X减小
        //向前移动
        transform.rigidbody.velocity = new Vector3(0, 0, 7.9f);
        // Velocity is reset to 7.9 along z each step, so all sideways motion comes from Translate;
        // turning runs only after Update has made its decision.
        if (!isFirst)
        {
            //逻辑略复杂，画图理解
            //向左移动
            if (leftOrRight == 1)
            {
                if (!turnCompleted)
                {

                    //向左平移
                    //没有转向抵达目标点前
                    if (!startToRestore)
                    {
                        // Yaw keeps growing until x passes middleCenter, then the Slerp below
                        // takes over.
                        transform.Rotate(0, -rotateOffset * Time.deltaTime * 1.7f, 0);
                    }
                    // Translate works in local space; with the car yawed about 180 degrees, the
                    // rest rotation the Slerp returns to, local right points toward world -x, so a
                    // left move uses Vector3.right.
                    transform.Translate(Vector3.right * Time.deltaTime * 0.8f);
                }

                //如果已经开始恢复,头的朝向慢慢变为正常的偏振角，客户体验好
                if (startToRestore)
                {
                    //恢复头方向
                    transform.transform.rotation = Quaternion.Slerp(transform.transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime);
                }

                //警车向左转到中心点
                if (transform.position.x <= middleCenter)
                {
                    //是否恢复正常
                    startToRestore = true;
                }
                //如果已经在车道中心了
                if (transform.position.x <= nextX)
                {
                    // Reaching nextX ends the slide and snaps x exactly to nextX, removing any
                    // overshoot from the last Translate step; the heading keeps straightening
                    // afterwards.
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else if (leftOrRight == 2)
            {
                if (!turnCompleted)
                {

                    //向右平移
                    if (!startToRestore)
                    {
                        // Mirror of the left branch: positive yaw, and local left maps to world +x
                        // under the same 180-degree heading.
                        transform.Rotate(0, rotateOffset * Time.deltaTime * 1.7f, 0);
                    }
                    transform.Translate(Vector3.left * Time.deltaTime * 0.8f);
                }

                if (startToRestore)
                {
                    //恢复头方向
                    transform.transform.rotation = Quaternion.Slerp(transform.transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime);
                }

                //警车向右转到中心点
                if (transform.position.x >= middleCenter)
                {
                    //是否恢复正常
                    startToRestore = true;
                }
                //如果已经在车道中心
                if (transform.position.x >= nextX)
                {
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
        }
    }
    #endregion

    #region Self Function
    /// <summary>
    /// 判断是否需要转弯
    /// </summary>
    private void JudgeTurn()
    {
        //当前位置
        float curPositionZ = transform.position.z;
        //前一个的尾部
        float prePositionZ = 0;
        //后一个的头部
        float nextPositionZ = 0;
        //警车类型
        int index = 1;
        // carTag selects the length index; a tag matching none of the three categories keeps index
        // 1, the middle length.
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
        // The car is taken to span its z plus or minus half its length: a BigCar at z 100 covers
        // 96 to 104.
        prePositionZ = curPositionZ - (carLength[index] * 0.5f);//目标车头的距离
        nextPositionZ = curPositionZ + (carLength[index] * 0.5f);//目标车位的距离

        //进行方向判断
        leftOrRight = ComponentFactory.carManager.FindIsRepeatForCommon(prePositionZ, nextPositionZ, transform.position.x, carTag, gameObject.GetInstanceID());
        //无左右冲突
        if (leftOrRight == 0)
        {
            //获得左右随机方向
            leftOrRight = GetLeftOrRight();
        }
        // isNoTurn reports whether the chosen side is blocked for this span; when true, Update
        // cancels the turn by setting leftOrRight to -1.
        isNoTurn = ComponentFactory.carManager.FindIsPepeatForCommonNext(prePositionZ, nextPositionZ, transform.position.x, leftOrRight, carTag, gameObject.GetInstanceID());
    }
    //提供设置是否需要转向
    public void setFirst(bool isFirst)
    {
        // Locks rotation and vertical position again, which the explosion cases release, and
        // clears turn progress and stop flags; leftOrRight is replaced at the next decision.
        gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionY;
        turnCompleted = false;
        startToRestore = false;
        rotateOffset = 4;
        isStop = false;
        isNoTurn = false;
        this.isFirst = isFirst;
    }
    //提供获取是否需要转弯
    public bool GetFirst()
    {
        return isFirst;
    }
    /// <summary>
    /// 是否进行转弯 30% 转弯 70% 不转弯,独立出去后期可能方便修改数值
    /// </summary>
    /// <returns></returns>
    private bool isTurn()
    {
        // A GUID hash modulo 100 falls in -99..99; negative results are redrawn, so Rand ends in
        // 0..99.
        Guid guid = Guid.NewGuid();
        int Rand = guid.GetHashCode() % 100;
        while (Rand < 0)
        {
            guid = System.Guid.NewGuid();
            Rand = guid.GetHashCode() % 100;
        }

        List<CandidatePair> cps = new List<CandidatePair>
		{
			new CandidatePair { Value = 0, Min = 0*100, Max = 70*1},//0表示 不进行转弯
			new CandidatePair { Value = 1, Min = 70*1 , Max = 70+15*1},//1表示 进行转弯
			new CandidatePair { Value = 2, Min = 70+15*1, Max = 70+15*1+15*1},//2表示 进行转弯
		};
        // Ranges are inclusive and share their boundaries; First keeps the earliest listed match,
        // so 0 to 70 gives 0 (no turn) and 71 to 99 gives 1 or 2 (turn), 71 against 29 of the 100
        // values.
        IEnumerable<int> candidates = from cp in cps
                                      where Rand >= cp.Min && Rand <= cp.Max
                                      select cp.Value;
        int Value = candidates.First();
        if (Value == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 获取随机方向
    /// </summary>
    /// <returns>左右转弯</returns>
    private int GetLeftOrRight()
    {

        //左右方向随机
        Guid guid = Guid.NewGuid();
        // Same redraw loop as isTurn, giving a value in 0..99.
        int Rand = guid.GetHashCode() % 100;
        while (Rand < 0)
        {
            guid = System.Guid.NewGuid();
            Rand = guid.GetHashCode() % 100;
        }

        List<CandidatePair> cps = new List<CandidatePair>
		{
			new CandidatePair { Value = 1, Min = 0, Max = 50 },//左
			new CandidatePair { Value = 2, Min = 50, Max = 100 },//右
		};

        // Both ranges include 50 and First keeps the left entry, so 0 to 50 returns 1 (left) and
        // 51 to 99 returns 2 (right).
        IEnumerable<int> candidates = from cp in cps
                                      where Rand >= cp.Min && Rand <= cp.Max
                                      select cp.Value;
        return candidates.First();
    }

    public void PoliceStop()
    {
        // Unlike SaveMeStop, this also drops the car from the manager's cache, which SaveMeResume
        // does not restore.
        ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
        //停止移动
        isStop = true;
    }

    //stop move
    public void SaveMeStop()
    {
        //停止移动
        isStop = true;
    }

    //resume move
    public void SaveMeResume()
    {
        //恢复移动
        isStop = false;
    }

    /// <summary>
    /// Tests the collider against each case in order and runs only the first match. Every explosion
    /// case releases the car from the manager's cache and deletes the object only when that release
    /// returns true.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // A collider named BossAndMoto3(Clone) passes this test, but the inner block acts only on
        // Daodan tags, so such a collider triggers nothing and no later case is tried.
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.name == "BossAndMoto3(Clone)")
        {
            if (col.gameObject.tag == ElementTag.Daodan.ToString())
            {
                // The hit counts only within 0.7 units of the car's x on either side: at car x
                // 2.5, the missile x must lie strictly between 1.8 and 3.2.
                if ((col.gameObject.transform.position.x > (transform.position.x - 0.7f)) && (col.gameObject.transform.position.x < (transform.position.x + 0.7f)))
                {
                    // A car already exploding from an earlier hit is not counted or paid again.
                    bool isFirstHit = !isBomb;
                    // A true release schedules deletion in 4 seconds, which outlasts the 3-second
                    // explosion phase in FixedUpdate.
                    if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                    {
                        Destroy(gameObject, 4f);
                    }

                    if (col.gameObject.name != "BossAndMoto3(Clone)")
                    {
                        Destroy(col.gameObject);
                    }
                    transform.FindChild("Copcar").GetComponent<PoliceTrigger>().enabled = false;

                    Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));

                    // Unlocking the rigidbody lets FixedUpdate's force and torque lift and spin
                    // it; Unity's integer Random.Range excludes the upper bound, so each random
                    // value here is -1 or 0.
                    gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    randomPositionX = UnityEngine.Random.Range(-1, 1);
                    randomPositionY = 0.5f;
                    randomPositionZ = UnityEngine.Random.Range(-1, 1);
                    randomRotationX = UnityEngine.Random.Range(-1, 1);
                    randomRotationY = UnityEngine.Random.Range(-1, 1);
                    randomRotationZ = UnityEngine.Random.Range(-1, 1);
                    // isBomb makes Update return early and sends FixedUpdate into the explosion
                    // phase timed from bombTime.
                    isBomb = true;
                    bombTime = Time.time;
                    if (col.gameObject.tag == ElementTag.Daodan.ToString() && isFirstHit)
                    {
                        ComponentFactory.gamePlayModel.destoryCar += 1;
                        ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
                    }
                }
            }
        }
        else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && col.gameObject.tag == ElementTag.MotoSkill.ToString())
        {
            // With the rider's Boss2 skill flag set, a MotoSkill object explodes the car with no x
            // window and always adds bounty.
            Destroy(col.gameObject);
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4f);
            }
            gameObject.GetComponent<BoxCollider>().isTrigger = true;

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

            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);

        }
        //不是二技能时候可以碰到警车
        else if (ComponentFactory.motoManager.motoControl.isN2O && col.gameObject.tag == ElementTag.MotorControl.ToString() && ComponentFactory.carManager.isHidden)
        {

                //序号 3（连续）：n20 ：碰到警车时，正常播放爆炸特效，N20对应的连续次数自动增加，警车消失
                if ((col.gameObject.transform.position.x > (transform.position.x - 0.7f)) && (col.gameObject.transform.position.x < (transform.position.x + 0.7f)))
                {
                    if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                    {
                        Destroy(gameObject, 4f);
                    }

                    ComponentFactory.soundEffect.N2oCollision();
                    // Turning the car's box into a trigger lets the rider pass through it instead
                    // of colliding.
                    gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    transform.FindChild("Copcar").GetComponent<PoliceTrigger>().enabled = false;

                    gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    // Nitro and skill-5 launches are larger: x in -6..5, y 3, z 8 or 9, torque
                    // components in -10..9, throwing the car forward and up.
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
        }
        //四技能
        else if (col.gameObject.tag == ElementTag.Boss4Skill.ToString())
        {
            //序号 4 :摩托车使用技能4时，也会瞬间碰上警车（特效为红色光的那个），原本正常轨迹的警车会叠满特效，消失
            transform.GetChild(0).gameObject.SetActive(true);
            // The effect on child 0 is shown first and hidden again when the manager does not
            // release the car.
            bool isReleased = ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID());
            if (isReleased)
            {
                // A released car is deleted after 1 second here, instead of 4.
                Destroy(gameObject, 1f);
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            // Bounty from this skill is paid only while the rider's Boss4 skill flag is set, and
            // only for a car that this hit released, not one already destroyed and paid for.
            if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill && isReleased)
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }
        //五技能碰到警车
        else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())
            && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill
            && ComponentFactory.carManager.isHidden)
        {
            //已经使用技能
            //序号 5 ：技能5使用时，碰上警车，摩托车还是正常的，警车爆炸消失，但是摩托车本身不受任何伤害
            if ((col.gameObject.transform.position.x > (transform.position.x - 0.7f)) && (col.gameObject.transform.position.x < (transform.position.x + 0.7f)))
            {
                if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                {
                    Destroy(gameObject, 4f);
                }

                ComponentFactory.soundEffect.N2oCollision();
                gameObject.GetComponent<BoxCollider>().isTrigger = true;

                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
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

        }//BossSkill5_2
        else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
        {
            //技能五碰撞在发生之前爆炸
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            // The manager's lastObj is excluded: it only becomes a trigger and keeps driving. No
            // bounty is paid in this case.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
            {
                if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                {
                    Destroy(gameObject, 4f);
                }

                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                // Range(2, 2) returns 2, so the forward push is fixed while x and the torque
                // components vary in -2..1.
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
        //第6个Boss爆炸
        else if (col.gameObject.tag.Equals(ElementTag.Boss6Skill.ToString()))
        {
            // Boss6 skill hits need no x window and pay bounty on every entry.
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4f);
            }
            transform.FindChild("Copcar").GetComponent<PoliceTrigger>().enabled = false;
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
            ComponentFactory.gamePlayModel.destoryCar += 1;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
    }

    /// <summary>
    /// Handles solid contacts with the same first-match order as the trigger handler; these cases
    /// disable the Copcar child's BoxCollider rather than its PoliceTrigger.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.tag == ElementTag.Boss2Skill.ToString()
           || col.gameObject.tag == ElementTag.MotoSkill.ToString())
        {
            // The projectile is removed before the Boss2Skill tag check below; only missiles, and
            // MotoSkill with the Boss2 flag, earn bounty. A car already exploding from an earlier
            // hit is not counted or paid again.
            bool isFirstHit = !isBomb;
            // Unity's Destroy takes effect at the end of the frame, so col.gameObject's tag can
            // still be read by the checks below.
            Destroy(col.gameObject);
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4f);
            }

            transform.FindChild("Copcar").GetComponent<BoxCollider>().enabled = false;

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
            if (col.gameObject.tag == ElementTag.Daodan.ToString() && isFirstHit)
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
            else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill && col.gameObject.tag.Equals(ElementTag.MotoSkill.ToString()))
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }
        //N2O连续爆破
        else if ((ComponentFactory.motoManager.motoControl.isN2O || ComponentFactory.motoManager.motoControl.isUsedBoss3Skill)
            && col.gameObject.tag == ElementTag.MotorControl.ToString())
        {
            //序号 3（连续）：n20 ：碰到警车时，正常播放爆炸特效，N20对应的连续次数自动增加，警车消失
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4f);
            }

            ComponentFactory.soundEffect.N2oCollision();

            // The rider passes through: the body becomes a trigger and the Copcar child's collider
            // is turned off. Unlike the trigger case, there is no x window and no isHidden check.
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            transform.FindChild("Copcar").GetComponent<BoxCollider>().enabled = false;


            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);
            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb =true;

            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar++;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }//BossSkill5_1
        else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())
       && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill)
        {
            //已经使用技能
            //序号 5 ：技能5使用时，碰上警车，摩托车还是正常的，警车爆炸消失，但是摩托车本身不受任何伤害
            if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
            {
                Destroy(gameObject, 4f);
            }

            // Reached only when nitro and the Boss3 skill are both off, because the case above
            // already takes MotorControl contacts when either one is set.
            ComponentFactory.soundEffect.N2oCollision();
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            transform.FindChild("Copcar").GetComponent<BoxCollider>().enabled = false;

            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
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
        } //WithBossSkill5_2
        else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)
        {
            //技能五碰撞在发生之前爆炸
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            // As in the trigger handler, lastObj is spared and this case pays nothing.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
            {
                if (ComponentFactory.carManager.DestoryCarCacheByID(gameObject.GetInstanceID()))
                {
                    Destroy(gameObject, 4f);
                }

                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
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
    }
    #endregion

    /// <summary>
    /// One weighted outcome: Value is picked when the roll falls in Min..Max, both bounds included.
    /// </summary>
    private class CandidatePair
    {
        public int Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }
}
