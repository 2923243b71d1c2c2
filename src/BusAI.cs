/*
 * Drives one traffic car relative to the player's bike. FixedUpdate pushes it along z at a set
 * speed, reversed when Config.isRetrograde is set, and may shift it one lane sideways. A
 * qualifying hit starts a three-second knock-back, after which the car stops. The lane choice goes
 * through ComponentFactory.carManager: the car asks for a direction or rolls one, lets the manager
 * overrule it, and stores its target x in nextCacheDictionary under its instance ID. Update
 * re-arms the lane change every few seconds and retires the car once it is 10 units behind the
 * player.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class BusAI : MonoBehaviour
{ 
    public string carTag;                   //车的类型         
    public bool turnCompleted = false;      //是否转弯完成
    private bool startToRestore = false;    //是否开始恢复角度
    /// <summary>
    /// Halfway x between the start lane and the target lane, 1.25 from the start; passing it
    /// switches the car from turning away to straightening back.
    /// </summary>
    private float middleCenter;             //中心点
    /// <summary>
    /// Target x of the current lane change, 2.5 from the start x; on reaching it the car is snapped
    /// exactly onto it.
    /// </summary>
    private float nextX  ;                  //要到达的位置 
    private float[] carLength = new float[] { 2.5f , 4 , 8 };  //根据车辆的长度来确定转弯的位置
    public bool isLeft = true;              //能否向左转
    public bool isRight = true;             //能否向右转
    private int startTurnDistance = 60;     //开始转弯时离摩托车的距离
    private int maxDistance = 100;          //离摩托车太远需要减速
    private bool isFirst = true;            //是否是第一次
    private float rotateOffset = 8;         //出租车的角速度
    /// <summary>
    /// Lane-change direction: 1 moves toward smaller x, 2 toward larger x, and -1 keeps the lane. A
    /// 0 from the manager means no constraint and leads to a random pick.
    /// </summary>
    public int leftOrRight = -1;            //反向出租车是向左转还是向右转
    /// <summary>
    /// Once set, Update does nothing and FixedUpdate holds velocity at zero, until setFirst or
    /// SaveMeResume clears it.
    /// </summary>
    private bool isStop = false;            //出租车是否完成任务
    public float taxiSpeed = 15.0f;         //反向出租车的速度
    public bool isOver=true;           //反向出租车有没有开出一定的距离
    private bool isNoTurn;              //是否不需要执行出租车转向的动作
    private float gameTime;                 //反向出租车重启间隔计时
    private float intervalTime;             //反向出租车重启的时间间隔（5~7）
    private float minIntervalTime=5.0f , maxIntervalTime=7.0f;             //反向出租车重启的最小，最大时间
    /// <summary>
    /// True during the three-second knock-back after a hit; it blocks Update and all normal driving
    /// in FixedUpdate.
    /// </summary>
    private bool isBomb;                    //被撞飞
    /// <summary>
    /// Velocity change and angular velocity change that are added on every physics step of a
    /// knock-back, rolled by each hit handler.
    /// </summary>
    private float randomPositionX;
    private float randomPositionY;
    private float randomPositionZ;
    private float randomRotationX;
    private float randomRotationY;
    private float randomRotationZ;
    /// <summary>
    /// Time.time of the hit; the knock-back runs while less than 3 seconds have passed since then.
    /// </summary>
    private float bombTime;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A stopped or knocked-back car skips both the re-arm timer and the behind-the-player
        // check.
        if (isStop || isBomb)
        {
            return;
        }
        
        TimerTaskTaxi();     //反向出租车的计时任务
        float z = ComponentFactory.motoManager.motoControl.GetCurPosition().z;
        //当车的位置在玩家后面10的距离后调用删除
        if (transform.position.z - z < -10)
        {
            // For example, a car at z 90 with the player at z 101 is dropped from the manager's
            // cache; isStop makes this happen only once.
            ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());
            isStop = true;
        }
    }

    //设置参数
    public void setFirst( bool isFirst )
    {
        // Freezing rotation and Y undoes the free constraints left by a knock-back. Clearing the
        // turn flags lets the first-step block in FixedUpdate choose a new lane when isFirst is
        // true. Resetting gameTime restarts the re-arm interval.
        gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
        this.turnCompleted = false;
        this.startToRestore = false;
        this.rotateOffset = 8;
        isStop = false;
        isNoTurn = false;
        this.gameTime = Time.time;
        this.isFirst = isFirst; 
    }

    /// <summary>
    /// Reports whether a lane choice is still pending.
    /// </summary>
    public bool GetFirst()
    {
        return isFirst;
    }

    // FixedUpdate is called once per 0.02 time
    void FixedUpdate()
    {
        // Each physics step for 3 seconds adds the rolled vectors straight to velocity and angular
        // velocity, ignoring mass, so the push builds up. At the 0.02 step noted above, a Y of 0.5
        // adds about 75 over 150 steps, before any other forces act.
        if (isBomb)
        {
            if (Time.time - bombTime < 3)
            {
                gameObject.rigidbody.AddForce(new Vector3(randomPositionX, randomPositionY, randomPositionZ), ForceMode.VelocityChange);
                gameObject.rigidbody.AddTorque(new Vector3(randomRotationX, randomRotationY, randomRotationZ), ForceMode.VelocityChange);
            }
            else
            {
                // After 3 seconds the car is parked through isStop, which zeroes its velocity from
                // the next step on.
                isBomb = false;
                isStop = true;
            }
            return;
        }
        if (isStop)
        {
            transform.rigidbody.velocity = Vector3.zero;
            return;
        }
        // The lane is chosen on the first step outside the boss region. Inside that region isFirst
        // stays true, so the car only drives straight until it leaves.
        if (isFirst && !ComponentFactory.carManager.JudgeBossRegion(transform.position))
        {
            JudgeTurn();    
            if (leftOrRight == 1)
            {
                // From x = 4, direction 1 gives middleCenter 2.75 and nextX 1.5, while direction 2
                // gives 5.25 and 6.5.
                middleCenter = transform.position.x - 1.25f;
                nextX = transform.position.x - 2.5f;
            }
            else if (leftOrRight == 2)
            {
                middleCenter = transform.position.x + 1.25f;
                nextX = transform.position.x + 2.5f;
            }
            // The manager receives the target x, position, ID and current direction, and returns
            // the direction to use.
            leftOrRight = ComponentFactory.carManager.FindNextRepeatTaxi(nextX, transform.position, gameObject.GetInstanceID(), leftOrRight);
            // Overruled to go straight, the car targets its own lane, so the turn completes there.
            if (leftOrRight == -1)
            {
                nextX = transform.position.x;
            }

            // The target is stored or overwritten under the instance ID, so the cache keeps one
            // entry per car holding its latest target.
            if (ComponentFactory.carManager.nextCacheDictionary.ContainsKey(gameObject.GetInstanceID()))
            {
                ComponentFactory.carManager.nextCacheDictionary[gameObject.GetInstanceID()] = nextX;
            }
            else
            {
                ComponentFactory.carManager.nextCacheDictionary.Add(gameObject.GetInstanceID(), nextX);
            }
            // Clearing isFirst ends the one-time choice, and the movement block below starts in
            // this same step.
            isFirst = false;
        }

        // More than 100 units ahead of the player, the car drops to 7.9 instead of taxiSpeed (15
        // by default), so the gap can close. Velocity is reset every step, so the rigidbody moves
        // the car only along z, and sideways motion comes from Translate.
        if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z > maxDistance)
        {
            // In retrograde mode traffic runs toward negative z, so every speed is negated.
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


        if (!isFirst)
        {
            // Direction 1: the car yaws by rotateOffset * 3 = 24 degrees per second until it
            // passes middleCenter. It slides sideways in its own space at 3 units per second, and
            // slerps back to its resting heading once straightening starts. The resting heading is
            // identity in retrograde mode and a 180-degree turn about Y otherwise. So local right
            // in normal mode and local left in retrograde both point roughly to world negative x.
            if (leftOrRight == 1)
            {
                if (!turnCompleted)
                {
                    if (!startToRestore)
                    {
                        //供玩家逆行
                        if (Config.isRetrograde)
                        {
                            transform.Rotate(0.0f, rotateOffset * Time.deltaTime * 3, 0.0f);
                        }
                        else
                        {
                            transform.Rotate(0.0f, -rotateOffset * Time.deltaTime * 3, 0.0f);
                        }
                    }
                   
                    //供玩家逆行
                    if (Config.isRetrograde)
                    {
                        transform.Translate(Vector3.left * Time.deltaTime * 3);
                    }
                    else
                    {
                        transform.Translate(Vector3.right * Time.deltaTime * 3);
                    }
                }
                if (startToRestore)
                {
                    if(Config.isRetrograde)  
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(Vector3.zero), Time.deltaTime * 4);
                    else
                        transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime * 4);
                }
                // Passing the midpoint stops the turn away, but the sideways slide continues until
                // nextX; the slerp keeps running after completion because startToRestore stays
                // set.
                if (transform.position.x <= middleCenter)
                {
                    startToRestore = true;
                }
                // The snap removes the overshoot of the last step (3 * 0.02 = 0.06 per step), for
                // example turning 1.47 into 1.5; turnCompleted then stops the slide.
                if (transform.position.x <= nextX)
                {
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else if (leftOrRight == 2)
            {
                // Direction 2 mirrors direction 1 with the signs swapped, moving toward larger x.
                if (!turnCompleted)
                {
                    if (!startToRestore)
                    {
                        //供玩家逆行
                        if (Config.isRetrograde)
                        {
                            transform.Rotate(0.0f, -rotateOffset * Time.deltaTime * 3, 0.0f);
                        }
                        else
                        {
                            transform.Rotate(0.0f, rotateOffset * Time.deltaTime * 3, 0.0f);
                        }
                    }
                    //供玩家逆行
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
                    if(Config.isRetrograde)  
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(Vector3.zero), Time.deltaTime * 4);
                    else
                        transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(0, 1, 0, 0), Time.deltaTime * 4);
                }
                if (transform.position.x >= middleCenter)
                {
                    startToRestore = true;
                }
                // The snap to nextX removes the last step's overshoot, as in direction 1.
                if (transform.position.x >= nextX)
                {
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else
            {
                // With -1, nextX was set to the current x earlier in the same step, so the exact
                // comparison succeeds on the first check.
                if (!turnCompleted)
                {
                   
                    if (transform.position.x == nextX)
                    {
                        turnCompleted = true;
                    }
                }
            }
        }
    }

    //判断车的转弯方向
    private void JudgeTurn()
    {
        // The manager may dictate a direction from the car's position and ID; a result of 0 leaves
        // the choice to GetLeftOrRight.
        leftOrRight = ComponentFactory.carManager.FindIsRepeatFormTaxi(transform.position, gameObject.GetInstanceID());
        if (leftOrRight == 0)
        {
            leftOrRight = GetLeftOrRight();
        }
    }

    /// <summary>
    /// Pairs a direction value with a roll range that is inclusive at both ends, used by
    /// GetLeftOrRight.
    /// </summary>
    private class CandidatePair
    {
        public int Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }

    //随机出方向
    private int GetLeftOrRight()
    {
        IList<CandidatePair> candidatePairs = new List<CandidatePair> { new CandidatePair { Value = 1, Min = 0, Max = 50 }, new CandidatePair { Value = 2, Min = 50, Max = 100 } };
        int Rand;
        // Rolls 0 to 99 from a fresh Guid hash. C# remainder keeps the sign of a negative hash, so
        // negative rolls are drawn again.
        do
        {
            Rand = Guid.NewGuid().GetHashCode() % 100;
        } while (Rand < 0);
        // First() takes the earliest match, so a roll of 50, which lies in both ranges, gives 1.
        // Rolls 0 to 50 give 1 and rolls 51 to 99 give 2.
        var query = from cp in candidatePairs where (Rand >= cp.Min) && !(Rand > cp.Max) select cp.Value;
        return query.First();
    }

    //停止反向出租车的任务
    private void TimerTaskTaxi()
    {
        // Each interval, a lane change is re-armed only when the car is less than 100 units ahead
        // of the player and its last turn finished; the timer restarts either way.
        if ( Time.time - gameTime > intervalTime )
        {
            if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < maxDistance && turnCompleted)
            {    
                setFirst(true);
            }  
            gameTime = Time.time;
            // The float Range includes both ends, so the next interval lies between 5 and 8
            // seconds.
            intervalTime = UnityEngine.Random.Range(minIntervalTime, maxIntervalTime + 1);
        }
    }

    /// <summary>
    /// Unlike SaveMeStop, this also drops the car from the manager's cache.
    /// </summary>
    public void PoliceStop(){
        ComponentFactory.carManager.LostCarCacheByID(gameObject.GetInstanceID());     //车消失通知车辆缓存
        isStop = true;
    }

    /// <summary>
    /// SaveMeStop and SaveMeResume only toggle isStop, leaving the cache entry and turn state as
    /// they were.
    /// </summary>
    public void SaveMeStop()
    {
        isStop = true;
    }

    public void SaveMeResume()
    {
        isStop = false;
    }

    //碰撞检测
    private void OnTriggerEnter(Collider col)
    {
        // Trigger hits are checked in order and only the first match runs. A missile, or the
        // object named BossAndMoto3(Clone), knocks the car back. The car is destroyed after 4
        // seconds only when DestorySpecialCacheByID returns true.
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.name == "BossAndMoto3(Clone)")
        {
            // A bus already exploding from an earlier hit is not counted or paid again.
            bool isFirstHit = !isBomb;
            //通知车辆缓存
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4f);
            //销毁导弹
            if(col.gameObject.name!="BossAndMoto3(Clone)")
            {
            // Only a missile is removed here; the boss object stays.
            GameObject.Destroy(col.gameObject);
            }
            //第三个Boss第四个技能将该车炸飞
            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f,0f,0f)));
            // Dropping the constraints lets the knock-back forces move and spin the car freely.
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            //弹飞
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();    //播放爆炸声
            if (col.gameObject.tag == ElementTag.Daodan.ToString() && isFirstHit)   //只有炸弹触发才有摧毁车辆和前进值奖励
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
            }
        }else if(ComponentFactory.motoManager.motoControl.isUsedBoss2Skill&&col.gameObject.tag==ElementTag.MotoSkill.ToString())
        {
            // A player projectile, while the player's isUsedBoss2Skill flag is on, removes the
            // projectile and always counts and pays, with no first-hit check.
            GameObject.Destroy(col.gameObject);
            //通知车辆缓存
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject, 4f);
            // Making the collider a trigger stops it from physically blocking other colliders
            // during the knock-back.
            gameObject.GetComponent<BoxCollider>().isTrigger = true;

            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            //弹飞
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();    //播放爆炸声    
            
           
            ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
        else if (ComponentFactory.motoManager.motoControl.isN2O && col.gameObject.tag == ElementTag.MotorControl.ToString() && ComponentFactory.carManager.isHidden)    //氮气状态下撞车
        {
            //通知车辆缓存
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4f);
            // Player contact in N2O while the manager's isHidden is set launches the car harder
            // than an explosion does.
            ComponentFactory.soundEffect.N2oCollision();
            transform.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            //弹飞
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            // These integer ranges give X from -6 to 5, Y 3, Z 8 or 9 per step, and torque from
            // -10 to 9 on each axis, so the car is thrown toward positive z.
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);
            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
        } else if (col.gameObject.tag == ElementTag.Boss4Skill.ToString()){
            // Child 0 is shown, then hidden again unless the manager accepts the removal, in which
            // case the whole car goes after 1 second. Score is added only while the player's
            // isUsedBoss4Skill flag is set.
            transform.GetChild(0).gameObject.SetActive(true);
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,1F);
            else
                transform.GetChild(0).gameObject.SetActive(false);
            if (ComponentFactory.motoManager.motoControl.isUsedBoss4Skill)
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
            }
        }else if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())&&ComponentFactory.motoManager.motoControl.isUsedBoss5Skill && ComponentFactory.carManager.isHidden)
        {
            //通知车辆缓存
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4F);
            // The same launch as the N2O case, for player contact while the player's
            // isUsedBoss5Skill flag and isHidden hold.
            ComponentFactory.soundEffect.N2oCollision();
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            //弹飞
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);
            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
        }else if(col.gameObject.name=="BossAndMoto5(Clone)"&&col.gameObject.GetComponent<Boss5Skill>().isUsed){
            //过滤碰撞boss5时
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            // Touching boss 5 during its skill always turns this car's collider into a trigger so
            // the boss passes through. The launch is skipped when this car is the manager's
            // lastObj, and no sound or score follows.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
            {
                //通知车辆缓存
                if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4F);
                //弹飞
                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = UnityEngine.Random.Range(-1, 1);
                randomPositionY = 3;
                // Range(2, 2) returns 2, so the forward push per step is fixed.
                randomPositionZ = UnityEngine.Random.Range(2, 2);
                randomRotationX = UnityEngine.Random.Range(-2, 2);
                randomRotationY = UnityEngine.Random.Range(-2, 2);
                randomRotationZ = UnityEngine.Random.Range(-2, 2);
                isBomb = true;
                bombTime = Time.time;
            }
        }else if(col.gameObject.tag.Equals(ElementTag.Boss6Skill.ToString())){
            // Same explosion as a missile hit, but score is added on every hit, with no first-hit
            // check.
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4F);
            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f,0f,0f)));
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            //弹飞
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();    //播放爆炸声    
            ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);
        }
    }

    //碰撞检测
    void OnCollisionEnter(Collision col)
    {
        // Solid-collision counterpart of the trigger handler, again with only the first match
        // running. Missiles, Boss2Skill objects and player projectiles are destroyed on contact
        // and explode the car with an upward push of 1.
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.tag == ElementTag.Boss2Skill.ToString()||col.gameObject.tag==ElementTag.MotoSkill.ToString())
        {
            // A bus already exploding from an earlier hit is not counted or paid again.
            bool isFirstHit = !isBomb;
            //销毁魔法球
            GameObject.Destroy(col.gameObject);
            //通知车辆缓存
            if(ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4f);
            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            //弹飞
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            //弹飞
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 1;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();    //播放爆炸声
            if (col.gameObject.tag == ElementTag.Daodan.ToString() && isFirstHit)   //只有炸弹触发才有摧毁车辆和前进值奖励
            {
                ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
            }
            else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill&&col.gameObject.tag.Equals(ElementTag.MotoSkill.ToString()))
            {
                    // A player projectile scores on every hit while isUsedBoss2Skill is on; a
                    // Boss2Skill object never scores.
                    ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
            }
        } else if ((ComponentFactory.motoManager.motoControl.isN2O || ComponentFactory.motoManager.motoControl.isUsedBoss3Skill) && col.gameObject.tag == ElementTag.MotorControl.ToString())    //氮气状态下撞车
        {
                //通知车辆缓存
                if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                    GameObject.Destroy(gameObject, 4f);
                // Player contact in N2O or during the player's boss-3 skill; unlike the trigger
                // handler, isHidden is not required here.
                ComponentFactory.soundEffect.N2oCollision();
                gameObject.GetComponent<BoxCollider>().isTrigger = true;
                //弹飞
                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = UnityEngine.Random.Range(-6, 6);
                randomPositionY = 3;
                randomPositionZ = UnityEngine.Random.Range(8, 10);
                randomRotationX = UnityEngine.Random.Range(-10, 10);
                randomRotationY = UnityEngine.Random.Range(-10, 10);
                randomRotationZ = UnityEngine.Random.Range(-10, 10);
                isBomb = true;
                bombTime = Time.time;
                ComponentFactory.gamePlayModel.destoryCar++;     //摧毁车辆数+1；
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
        }else if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())&&ComponentFactory.motoManager.motoControl.isUsedBoss5Skill){
            //通知车辆缓存
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject, 4F);
            // Player contact during the player's boss-5 skill, also without the isHidden
            // condition.
            ComponentFactory.soundEffect.N2oCollision();
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            //弹飞
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = UnityEngine.Random.Range(-6, 6);
            randomPositionY = 3;
            randomPositionZ = UnityEngine.Random.Range(8, 10);
            randomRotationX = UnityEngine.Random.Range(-10, 10);
            randomRotationY = UnityEngine.Random.Range(-10, 10);
            randomRotationZ = UnityEngine.Random.Range(-10, 10);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.gamePlayModel.destoryCar += 1;     //摧毁车辆数+1；
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(carTag, true);     //前行值+100
        }else if(col.gameObject.name=="BossAndMoto5(Clone)"&&col.gameObject.GetComponent<Boss5Skill>().isUsed){
            //过滤碰撞boss5时
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            // As in the trigger handler, the manager's lastObj car is only made a trigger and is
            // not launched.
            if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
            {
                //通知车辆缓存
                if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                    GameObject.Destroy(gameObject,4F);
                //弹飞
                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = UnityEngine.Random.Range(-1, 1);
                randomPositionY = 3;
                randomPositionZ = UnityEngine.Random.Range(2, 2);
                randomRotationX = UnityEngine.Random.Range(-2, 2);
                randomRotationY = UnityEngine.Random.Range(-2, 2);
                randomRotationZ = UnityEngine.Random.Range(-2, 2);
                isBomb = true;
                bombTime = Time.time;
            }
        }else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())&&Config.isRetrograde)
        {
            //通知车辆缓存
            if (ComponentFactory.carManager.DestorySpecialCacheByID(gameObject.GetInstanceID()))
                GameObject.Destroy(gameObject,4f);
            // Any other player contact in retrograde mode explodes the car without score; in
            // normal mode, plain player contact matches no branch and has no effect here.
            transform.GetComponent<BoxCollider>().isTrigger = true;
            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f,0f,0f)));
            //弹飞
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            //弹飞
            randomPositionX = UnityEngine.Random.Range(-1, 1);
            randomPositionY = 0.5f;
            randomPositionZ = UnityEngine.Random.Range(-1, 1);
            randomRotationX = UnityEngine.Random.Range(-1, 1);
            randomRotationY = UnityEngine.Random.Range(-1, 1);
            randomRotationZ = UnityEngine.Random.Range(-1, 1);
            isBomb = true;
            bombTime = Time.time;
            ComponentFactory.soundEffect.Boom();    //播放爆炸声
        }
    }
}
