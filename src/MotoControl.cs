/*
 * Drives the player's motorcycle: each frame Update reads steering from the horizontal axis or
 * device tilt, moves currentSpeed toward minSpeed or limitSpeed, and ends timed power-ups and boss
 * skills whose duration has passed, while FixedUpdate turns currentSpeed and the smoothed steering
 * value into rigidbody velocity and tilt. Other components start power-ups and boss skills through
 * the public methods; the speed boosts swap limitSpeed and acceleration, and the timed ones store
 * a start time that Update compares with a duration. Boosts ending above the normal cap set
 * isN2OSpeed or isSpeedup so SpeedControl drains speed gradually. Rail and laser hits halve speed,
 * add to the shared durable value and play child particle effects found by name.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;
using Assets.script.xmlRead;
using System;
using System.Collections.Generic;


/// <summary>
/// Effects are looked up by child name with FindChild on every use, so renaming a child of the bike
/// object breaks the matching start and stop methods.
/// </summary>
public class MotoControl : MonoBehaviour
{
    //loadBalance start
    public float minSpeed = 3;               //正常前进速度
    /// <summary>
    /// Copied into oriLimitSpeed at Start; boosts overwrite it and the stop methods restore from
    /// that copy, so changes made to this field after Start are lost on the next restore.
    /// </summary>
    public float limitSpeed = 25.25f;           //最大速度
    /// <summary>
    /// Doubles as the smoothed steering value: DirectionControl lerps it toward input clamped to
    /// ±0.2, and MotoDriveManage multiplies it by speed for sideways velocity.
    /// </summary>
    private float rotationSpeed = 0.1f;         //转向速度
    public float currentSpeed = 2;            //当前速度
    //loadBalance end

    private Vector3 currentPostion;

    #region
    /// <summary>
    /// StartN2O raises the cap to this only when it exceeds limitSpeed; StartBoss5Skill assigns it
    /// unconditionally.
    /// </summary>
    public float n2oSpeed;                      //使用氮气时的临时最大速度

    public bool isSpeedup;                      //使用加速道具时为true
    public float acceleration;                  //加速度
    public float deceleration;                  //减速度
    private float accelerationN2o = 30;         //使用氮气时的加速度
    
    
    private GameObject[] n2o;                   //记录N2O对象（目前是后方一个“+”型蓝色喷射特效）
    /// <summary>
    /// Static, so it is shared by every MotoControl instance; SpeedControl rewrites it each frame.
    /// </summary>
    public static int gear;                     //当前速度档位 1-5档
    private bool isAsp;                         //当前路面是否为沥青路面

    public bool isN2O;                          //使用氮气时为true
    private float n2oStartTime;                 //氮气开始时间
    private float durationN2OTime = 5;          //氮气持续时间

    private float hiddenStartTime;              //隐身药开始时间
    private float durationHiddenTime = 8;       //隐身药持续时间

    private float xitieshiStartTime;            //吸铁石开始时间
    private float durationXitieshiTime = 8;        //吸铁石持续时间

    /// <summary>
    /// Captured in MotorDataInit; StopSpeedUp, StopN2O and StopBoss5Skill restore limitSpeed from
    /// it.
    /// </summary>
    private float oriLimitSpeed;                //摩托车原始速度
    private float oriCurrentSpeed;              //与NOS同时使用加速器时保存的当前速度
    private float oriAcceleration;              //摩托车原始加速度
    
    private bool isSaveMe;                      //使用急救包时为true
    /// <summary>
    /// Passed to SpeedControl as the throttle: 1 takes the accelerating path, 0 the braking path.
    /// StartSaveMe sets 0 and StopSaveMe sets 1.
    /// </summary>
    private int translation;                    //页面有无滑动的标识，有滑动则可以前进，没滑动不可以前进
    private float savemeForCarTime;             //使用急救包后一段时间内将周围汽车停住

    public bool isN2OSpeed;                     //使用氮气时为true

    public Material face_hidden_material;      //隐身Mater材质1
    public Material cloth_hidden_material;     //隐身Mater材质2
    public Material cheshen_hidden_material;   //隐身Mater材质3
    public Material face_material;              //正常Mater材质1
    public Material cloth_material;             //正常Mater材质2
    public Material cheshen_material;           //正常Mater材质3

    public bool isUsedBoss2Skill;               //Boss2技能
    public bool isUsedBoss3Skill;               //Boss3技能
    public bool isUsedBoss4Skill;               //Boss4技能
    public bool isUsedBoss5Skill;               //Boss5技能
    public bool isUsedBoss6Skill;               //Boss6技能

    private GameObject groundObj;               //Boss4技能地面
    private float boss3SkillLastTime;           //Boss3技能结束时间
    private float boss4SkillLastTime;           //Boss4技能结束时间
    private float boss5SkillLastTime;           //Boss5技能结束时间

    private GameObject daodanPre;               //导弹Prefab

    public int index;                           //BOSSz出现的Index

    #endregion

    /// <summary>
    /// Reset by StartSaveMe so each first-aid use stops the cars once.
    /// </summary>
    private bool isStopAllCarFirst = true;      //判断是否第一次停止周围车辆

    private bool isHealth;
    /// <summary>
    /// Assigned only when bike 10 is selected; Update reads it only under the same check.
    /// </summary>
    private ParticleEmitter pe;
    private float healthPoint;
    /// <summary>
    /// Shared cooldown stamp for rail hits (0.5 s) and laser hits (0.7 s), so one kind of hit also
    /// delays the other.
    /// </summary>
    private float collisionTime;
    /// <summary>
    /// Durability recovered per second for bike 10; Update scales it by frame time.
    /// </summary>
    private float recoverySpeed = 0.5f;

    /*GameMode相关数据初始化*/
    private void MotorDataInit()
    {
        // Collected once; SpeedControl toggles these emitters each frame, so objects tagged after
        // Start are not included.
        n2o = GameObject.FindGameObjectsWithTag("N2oRed");
        if (GameStatus.GetCurrentMoto() == 7)
        {
            // Hidden here until StartN2O shows and tweens it for this bike.
            base.gameObject.transform.FindChild("M_06BXyanguan").gameObject.SetActive(false);
        }

        //JianKangCha
        if (GameStatus.GetCurrentMoto() == 10)
        {
            pe = base.gameObject.transform.FindChild("Health").GetChild(0).particleEmitter;
            pe.emit = false;
        }

        // Starts at 1 so the bike accelerates from the first frame.
        translation = 1;
        // Taken after Inspector values are applied, so these are the baseline every boost stop
        // method restores.
        oriLimitSpeed = limitSpeed;
        oriAcceleration = acceleration;
        // Loaded once and reused by StartDaoDan.
        daodanPre = Resources.Load("Item/daodan") as GameObject;

        #region 研发基地远程效果程序

        // Base durations come from item data, replacing the field defaults of 5, 8 and 8 seconds.
        durationN2OTime = DataManger.GetInstance().GetItemData(ItemType.N2o).item_duration;
        durationHiddenTime = DataManger.GetInstance().GetItemData(ItemType.Phantom).item_duration;
        durationXitieshiTime = DataManger.GetInstance().GetItemData(ItemType.Magnetic).item_duration;

        // Each strengthen entry adds addTime times the player's level for its node; e.g. base 5 s,
        // addTime 1 and level 3 give 8 s. Entries for other nodes are ignored and several entries
        // for one node add up.
        List<StrongthenModel> list = DataManger.GetInstance().GetStrongthen();
        for (int i = 0; i < list.Count; i++)
        {
                switch (list[i].node)
                {
                    case Strongthen.Phantom:
                        durationHiddenTime += (list[i].addTime * GameStatus.GetStrongthenLevel(Strongthen.Phantom));
                        break;
                    case Strongthen.Magnetic:
                        durationXitieshiTime += (list[i].addTime * GameStatus.GetStrongthenLevel(Strongthen.Magnetic));
                        break;
                    case Strongthen.N2o:
                        durationN2OTime += (list[i].addTime * GameStatus.GetStrongthenLevel(Strongthen.N2o));
                        break;
                }
        }
        #endregion
    }

    //游戏开始时摩托车初始化
    void Start()
    {
        // Must run before the first Update, which reads n2o, pe and the durations set there.
        MotorDataInit();
        currentSpeed = minSpeed;
    }


    /// <summary>
    /// Input and speed are computed here per frame, while FixedUpdate applies them, so a
    /// currentSpeed set here takes effect at the next physics step.
    /// </summary>
    void Update()
    {
        // Regeneration runs only in retrograde or challenge mode.
        if (Config.isRetrograde || Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
        {
            // With tank T, T - durable < T holds exactly when durable is above zero, so bike 10
            // keeps recovering while any durable value remains.
            if (GameStatus.GetCurrentMoto() == 10 && Config.motorModel.GetMotoTank() - ComponentFactory.gamePlayModel.durable < Config.motorModel.GetMotoTank())
            {
                if (!pe.emit) { pe.emit = true; }
                // recoverySpeed / (1 / deltaTime) equals recoverySpeed * deltaTime, i.e. 0.5 per
                // second, about 0.0083 per frame at 60 fps; going below zero is clamped next and
                // the heal effect switched off.
                ComponentFactory.gamePlayModel.durable -= (recoverySpeed / (1 / Time.deltaTime));
                if (ComponentFactory.gamePlayModel.durable < 0) { ComponentFactory.gamePlayModel.durable = 0; if (pe.emit) { pe.emit = false; } }
            }
        }

        // Runs before the timers below, so an effect expiring this frame still shapes this frame's
        // speed.
        GetInput();
        ComponentFactory.soundEffect.PlayMotoSound();

        //lock-update
        if (isN2O && Time.time - n2oStartTime > durationN2OTime)
        {
            // Each timed effect compares elapsed time with its duration from MotorDataInit; the
            // stop method clears the flag so this fires once.
            StopN2O();
        }
        if (ComponentFactory.carManager.isHidden && Time.time - hiddenStartTime > durationHiddenTime)
        {
            StopHidden();
        }
        if (ComponentFactory.goldManager.isLodestone && Time.time - xitieshiStartTime > durationXitieshiTime)
        {
            StopXitieshi();
        }

        //Stop - Car
        if (isSaveMe && isStopAllCarFirst && (Time.time - savemeForCarTime > 1.5f))
        {
            // Cars are stopped once, 1.5 s after StartSaveMe; clearing the flag keeps this from
            // repeating every frame.
            StopAllCarSaveMe();
            isStopAllCarFirst = false;
        }

        //Boss3_Skill  
        if (isUsedBoss3Skill && (Time.time - boss3SkillLastTime) > Config.motorModel.GetSkillDuration())
        {
            // Boss 3, 4 and 5 skills all use the duration from Config.motorModel.GetSkillDuration.
            StopBoss3Skill();      //Stop
        }
        //Boss4_Skill
        if (isUsedBoss4Skill)
        {
            if ((Time.time - boss4SkillLastTime) > Config.motorModel.GetSkillDuration())
            {
                StopBoss4Skill();
            }
            if (groundObj != null)
            {
                // Keeps the Boss 4 ground under the bike at a fixed height of 0.2 while the skill
                // lasts.
                groundObj.transform.position = new Vector3(base.transform.position.x, 0.2f, base.transform.position.z);
            }
        }
        //Boss5_Skill
        if (isUsedBoss5Skill && (Time.time - boss5SkillLastTime) > Config.motorModel.GetSkillDuration())
        {
            StopBoss5Skill();   //Stop
        }
    }

    //获取手机水平方向的位置信息
    void GetInput()
    {
        // Axis input wins; the accelerometer's x tilt is used only when the axis reads exactly 0.
        float steer = Input.GetAxis("Horizontal");  
        float acceTmp = Input.acceleration.x;       
        if (steer == 0 && acceTmp != 0)
        {
            steer = acceTmp;
        }

        // Speed is updated before steering; both only write fields that MotoDriveManage reads in
        // the fixed step.
        SpeedControl(translation);                  //速度控制模块
        DirectionControl(steer);                    //方向控制模块
    }

    void FixedUpdate()
    {
        // Velocity is set in the physics step so movement follows the fixed timestep rather than
        // the frame rate.
        MotoDriveManage();//摩托车行驶管理
    }

    /* 功  能：摩托车行驶管理	
     * 参  数：无
     * 返回值：无
     */
    void MotoDriveManage()
    {
        //翻转 确定，角度
        float offsetX;//偏移量
        // Sideways velocity is steering times forward speed; e.g. rotationSpeed 0.2 at speed 20
        // gives 4 off asphalt (capped at 8) and 20 on asphalt after the ×5. Only the positive side
        // is capped here.
        if (!isAsp)//如果不是沥青路面，限制偏移量
        {
            offsetX = (rotationSpeed * currentSpeed);
            if (offsetX > 8)//不让变太大
            {
                offsetX = 8;
            }
        }
        else//沥青路面增大偏移量
        {
            offsetX = (rotationSpeed * currentSpeed) * 5;
        }
        //防止死亡以后车向后移动
        if (currentSpeed < 0)
        { currentSpeed = 0; }
        //设置刚体速度
        rigidbody.velocity = new Vector3(offsetX, 0, currentSpeed);
        //摩托车偏移。
        transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(rotationSpeed, 1, 0, -rotationSpeed / 2.5f), Time.deltaTime * currentSpeed/6);
    }

    /* 功  能：速度控制	
     * 参  数：油门
     * 返回值：无
     */
    void SpeedControl(float throttle)
    {
        // throttle is translation, so this branch runs whenever first-aid is not active, not only
        // on a key press.
        if (throttle != 0)//如果按下了加速键
        {
            for (int i = 0; i < n2o.Length; i++)//记录N%O个数
            {
                // Only objects whose particleEmitter exists are switched on.
                if (n2o[i].particleEmitter != null)
                {
                    n2o[i].particleEmitter.emit = true;//加速开始画蓝色的“+”
                }
            }

            // After N2O or Boss 5 ends, speed above the restored cap drains at deceleration per
            // second until it reaches limitSpeed; if already at or below it, the flag just clears.
            if (isN2OSpeed)
            {
                if (currentSpeed > limitSpeed)     //加速器使用过后继续减速
                {
                    currentSpeed -= deceleration * Time.deltaTime;
                    if (currentSpeed < limitSpeed)
                    {
                        currentSpeed = limitSpeed;
                        isN2OSpeed = false;
                    }
                }
                else
                {
                    isN2OSpeed = false;
                }
            }
            else if (isSpeedup)     //加速器使用过后继续减速
            {
                // Same coast-down when StopSpeedUp left speed above limitSpeed.
                if (currentSpeed > limitSpeed)
                {
                    currentSpeed -= deceleration * Time.deltaTime;
                    if (currentSpeed < limitSpeed)
                    {
                        currentSpeed = limitSpeed;
                        isSpeedup = false;
                    }
                }
                else
                {
                    isSpeedup = false;
                }
            }
            else if (currentSpeed != limitSpeed)    //如果没有使用加速器且速度不等于最大速度
            {
                // Acceleration is strongest low in the band: with minSpeed 3 and limitSpeed 25.25
                // the band is 22.25, so up to 8.5625 gets ×4, up to 14.125 ×1.5, up to 19.6875
                // ×0.5 and above that ×0.2. Speeds below minSpeed also fall in the ×4 tier.
                if (currentSpeed - minSpeed <= (limitSpeed - minSpeed) / 4)
                {
                    currentSpeed += acceleration * Time.deltaTime * 4;
                }
                else if (currentSpeed - minSpeed <= (limitSpeed - minSpeed) / 2)
                {
                    currentSpeed += acceleration * Time.deltaTime * 1.5f;
                }
                else if (currentSpeed - minSpeed <= (limitSpeed - minSpeed) * 3 / 4)
                {
                    currentSpeed += acceleration * Time.deltaTime * 0.5f;
                }
                else
                {
                    currentSpeed += acceleration * Time.deltaTime * 0.2f;
                }
                
                // Clamp so one frame's overshoot never leaves speed above limitSpeed.
                if (currentSpeed > limitSpeed)
                {
                    currentSpeed = limitSpeed;
                }
            }
        
        }
        else
        {
            // During first-aid speed falls by 20 per second until 0; from 20 that takes about one
            // second.
            if (isSaveMe)//如果使用急救包时
            {
                if (currentSpeed >= 0)              //使用急救包时减速直到0               
                {
                    currentSpeed = currentSpeed - 20 * Time.deltaTime;
                    if (currentSpeed < 0)
                    {
                        currentSpeed = 0;
                    }
                }
            }
            else if (isN2OSpeed)
            {
                if (currentSpeed > limitSpeed)     //加速器使用过后继续减速
                {
                    currentSpeed -= deceleration * Time.deltaTime;
                    if (currentSpeed < limitSpeed)
                    {
                        currentSpeed = limitSpeed;
                        isN2OSpeed = false;
                    }
                }
                else
                {
                    isN2OSpeed = false;
                }
            }
            else if (currentSpeed != minSpeed)      //如果不是初始速度，就减速恢复到初始速度
            {
                // Above minSpeed this decelerates and clamps; below it the subtraction lands under
                // minSpeed and the clamp snaps speed up to minSpeed in one frame.
                currentSpeed -= deceleration * Time.deltaTime;
                if (currentSpeed < minSpeed)
                {
                    currentSpeed = minSpeed;
                }
            }          
            for (int i = 0; i < n2o.Length; i++)
            {
                n2o[i].particleEmitter.emit = false;
            }
        }

        // A speed that matches none of the five tests keeps the previous gear; e.g. with a band of
        // 22.25, speed 4 is above minSpeed 3 but not above 4.45.
        if (currentSpeed <= minSpeed)//判断当前档位
        {
            gear = 1;
        }
        else if (currentSpeed > (limitSpeed - minSpeed) / 5 && currentSpeed - minSpeed <= (limitSpeed - minSpeed) * 2 / 5)
        {
            gear = 2;
        }
        else if (currentSpeed > (limitSpeed - minSpeed) * 2 / 5 && currentSpeed - minSpeed <= (limitSpeed - minSpeed) * 3 / 5)
        {
            gear = 3;
        }
        else if (currentSpeed > (limitSpeed - minSpeed) * 3 / 5 && currentSpeed - minSpeed < (limitSpeed - minSpeed) * 4 / 5)
        {
            gear = 4;
        }
        else if (currentSpeed >= (limitSpeed - minSpeed) * 4 / 5)
        {
            gear = 5;
        }
    }

    /* 功  能：方向控制	
     * 参  数：方向
     * 返回值：无
     */
    void DirectionControl(float steer)
    {
        // Axis and tilt values are clamped to ±0.2; e.g. a tilt of 0.7 becomes 0.2.
        if (steer != 0)
        {
            if (steer < -0.2)
            {
                steer = -0.2f;
            }
            else if (steer > 0.2)
            {
                steer = 0.2f;
            }
        }
        // t = 10 × deltaTime closes about a sixth of the gap per frame at 60 fps; Mathf.Lerp
        // clamps t, so frames of 0.1 s or longer jump straight to the target.
        rotationSpeed = Mathf.Lerp(rotationSpeed, steer, Time.deltaTime * 10);
    }

    /* 功  能：获取当前位置		
     * 参  数：无
     * 返回值：当前位置
     */
    public Vector3 GetCurPosition()
    {
        return transform.position;
    }

    /* 功  能：获取当前速度		
     * 参  数：无
     * 返回值：当前速度
     */
    public float GetCurSpeed()
    {
        return currentSpeed;
    }

    /* 功  能：设置是否处于沥青路面		
     * 参  数：是否为沥青路面
     * 返回值：无
     */
    public void AsphaltDeBuff(bool isON)
    {
        // Read each physics step by MotoDriveManage to choose the capped or ×5 sideways offset.
        isAsp = isON;
    }

    /* 功  能：碰撞检测	
     * 参  数：碰撞体
     * 返回值：无
     */
    void OnCollisionStay(Collision col)
    {
        // No rail penalty while N2O runs or its speed is still draining.
        if (!(isN2O||isN2OSpeed))
        {
            GameObject obj = col.gameObject;
            // Matched by exact object name; the "left" rail lights the HitRight effect and "right"
            // lights HitLeft, each turned off by the callback given to CameraShake.Shake.
            if (obj.name.Equals("left"))            //碰到左边护栏
            {
                // OnCollisionStay fires every physics step while touching, so the 0.5 s gap limits
                // a scrape to one penalty per half second.
                if (Time.time - collisionTime > 0.5f)
                {
                    // Halves only above twice minSpeed; with minSpeed 3, speed 20 drops to 10
                    // while 5 is left alone, so a hit never takes speed below minSpeed.
                    if (currentSpeed > 2 * minSpeed)     //碰撞减速 
                    {
                        currentSpeed = currentSpeed / 2;
                    }
                    collisionTime = Time.time;
                    // Each hit adds GetDeplete for the rail type to durable; bike 10's
                    // regeneration in Update reduces it again.
                    ComponentFactory.gamePlayModel.durable += (GameStatus.GetDeplete(CollisonType.Confine));//碰撞减血
                    base.transform.FindChild("HitRight").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    CameraShake.Shake(StopHitRightParticle);
                }
            }
            else if (obj.name.Equals("right"))      //碰到右边护栏         
            {
                if (Time.time - collisionTime > 0.5f)
                {
                    if (currentSpeed > 2 * minSpeed)
                    {
                        currentSpeed = currentSpeed / 2;
                    }
                    collisionTime = Time.time;
                    ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Confine);//碰撞减血
                    base.transform.FindChild("HitLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    CameraShake.Shake(StopHitLeftParticle);
                }
            }
        }
    }

    //激光塔减速
    public void YunChaoSlow(int direction)
    {
        // Shares the collisionTime stamp with rail hits, with a 0.7 s gap.
        if (Time.time - collisionTime > 0.7f)
        {
            if (currentSpeed > 2 * minSpeed)     //碰撞减速 
            {
                currentSpeed = currentSpeed * 0.5f;
            }

            collisionTime = Time.time;
            // 1, 2 and 3 pick the front, left and right effects; any other value still halves
            // speed, resets the cooldown and plays the gun sound but leaves durable unchanged.
            switch (direction)
            {
                case 1:
                    ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Gun);//碰撞减血
                    base.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    CameraShake.Shake(StopHitFrontParticle);
                    break;
                case 2:
                    ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Gun);//碰撞减血
                    base.transform.FindChild("HitLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    CameraShake.Shake(StopHitLeftParticle);
                    break;
                case 3:
                    ComponentFactory.gamePlayModel.durable += GameStatus.GetDeplete(CollisonType.Gun);//碰撞减血
                    base.transform.FindChild("HitRight").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
                    CameraShake.Shake(StopHitRightParticle);
                    break;
            }
            ComponentFactory.soundEffect.Gun();
        }
    }

    //碰撞粒子停止播放
    void StopHitFrontParticle()
    {
        // Callback handed to CameraShake.Shake; plays the collision sound and stops the effect the
        // hit switched on.
        ComponentFactory.soundEffect.Collision();
        base.transform.FindChild("HitFront").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }

    void StopHitRightParticle()
    {
        ComponentFactory.soundEffect.Collision();
        base.transform.FindChild("HitRight").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }

    void StopHitLeftParticle()
    {
        ComponentFactory.soundEffect.Collision();
        base.transform.FindChild("HitLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }

    #region 加速相关暂停，播放
    //开始加速
    public void StartSpeedUp()
    {
        base.transform.FindChild("SpeedUp").transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
        // At exactly the cap acceleration becomes 30, below 80% of it 7.5, between 80% and the cap
        // 15; with cap 25.25, speed 18 is under 20.2 and gets 7.5. Above the cap acceleration is
        // left unchanged.
        if (currentSpeed == limitSpeed)
        {
            acceleration = accelerationN2o;
        }
        else if (currentSpeed < limitSpeed * 0.8f)
        {
            acceleration = accelerationN2o / 4;
        }
        else if (currentSpeed < limitSpeed)
        {
            acceleration = accelerationN2o / 2;
        }
        // Set from oriLimitSpeed rather than added to the current cap, so repeated calls do not
        // stack.
        limitSpeed = oriLimitSpeed + Config.speedUpOffset;
    }

    //停止加速
    public void StopSpeedUp()
    {
        if (!isUsedBoss5Skill && !isN2O)//加速器与氮气互斥，只有当加速器使用时，才需要去做重置。
        {
            limitSpeed = oriLimitSpeed;
            acceleration = oriAcceleration;
        }

        // If speed is still above the cap, isSpeedup makes SpeedControl drain it at deceleration
        // instead of cutting it.
        if (currentSpeed > limitSpeed)
        {
            isSpeedup = true;
        }
        else
        {
            isSpeedup = false;
        }

    }

    //开始使用氮气
    public void StartN2O()
    {
        // Raises cap and acceleration only when n2oSpeed exceeds the current cap; otherwise the
        // existing values stay.
        if (limitSpeed < n2oSpeed)
        {
            oriCurrentSpeed = currentSpeed;
            limitSpeed = n2oSpeed;
            acceleration = accelerationN2o;
        }

            
        isN2O = true;
        ComponentFactory.cameraFollow.isSpeedUp = true;
        ComponentFactory.cameraFollow.SpeedUpMode = true;
        ComponentFactory.cameraFollow.isN2o = true;
        base.gameObject.transform.FindChild("n2o2").transform.FindChild("sword arua 13").GetComponent<MeshRenderer>().enabled = true;           //打开氮气沿摩托车发出的刀形光效
        base.gameObject.transform.FindChild("n2o2").transform.FindChild("line").GetComponent<ParticleEmitter>().emit = true;                    //开启机尾发出的蓝色光束
        base.gameObject.transform.FindChild("n2o2").transform.FindChild("line2").GetComponent<ParticleEmitter>().emit = true;

        // Update ends N2O once durationN2OTime has passed since this stamp; calling again restarts
        // the timer.
        n2oStartTime = Time.time;
        if (GameStatus.GetCurrentMoto() == 7)
        {
            base.gameObject.transform.FindChild("M_06BXyanguan").gameObject.SetActive(true);                //根据特定摩托车刷新对应的驱动力动画
            TweenPosition.Begin(base.gameObject.transform.FindChild("M_06BXyanguan").gameObject, 0.5f, new Vector3(0.007f, 0.3471454f, 0.4091097f));
            TweenRotation.Begin(base.gameObject.transform.FindChild("M_06BXyanguan").gameObject, 0.5f, Quaternion.Euler(new Vector3(-0.6389008f, -180, 0f)));
        }
    }

    //结束使用氮气
    public void StopN2O()
    {
        isN2O = false;
        // Lets SpeedControl drain speed from the N2O cap down to the restored one; cap and
        // acceleration are restored regardless of other boosts.
        isN2OSpeed = true;
        ComponentFactory.cameraFollow.isSpeedUp = false;
        limitSpeed = oriLimitSpeed;
        acceleration = oriAcceleration;

        base.gameObject.transform.FindChild("n2o2").transform.FindChild("sword arua 13").GetComponent<MeshRenderer>().enabled = false;      //关闭氮气沿摩托车发出的刀形光效
        base.gameObject.transform.FindChild("n2o2").transform.FindChild("line").GetComponent<ParticleEmitter>().emit = false;               //关闭机尾发出的蓝色光束
        base.gameObject.transform.FindChild("n2o2").transform.FindChild("line2").GetComponent<ParticleEmitter>().emit = false;
    }
    #endregion

    #region 功能性道具相关暂停，播放
    //开始隐身
    public void StartHidden()
    {
        // Update calls StopHidden after durationHiddenTime, testing carManager.isHidden as the
        // flag.
        hiddenStartTime = Time.time;
        ComponentFactory.carManager.isHidden = true;
        // StopHidden undoes this with CarAllTriggerFalse.
        ComponentFactory.carManager.CarAllTriggerTrue();

        // Only the shader of each material is swapped, so the materials keep their own properties;
        // StopHidden swaps the normal shaders back.
        base.transform.FindChild("cheshen").GetComponent<MeshRenderer>().materials[0].shader = cheshen_hidden_material.shader;    //摩托车车身变透明（颜色暗）
        base.transform.FindChild("houlun").GetComponent<MeshRenderer>().materials[0].shader = cheshen_hidden_material.shader;     //摩托车后轮变透明（颜色暗）
        base.transform.FindChild("qianlun").GetComponent<MeshRenderer>().materials[0].shader = cheshen_hidden_material.shader;     //摩托车前轮变透明（颜色暗）
        base.transform.FindChild("role").GetComponent<MeshRenderer>().materials[0].shader = cloth_hidden_material.shader;
        base.transform.FindChild("role").GetComponent<MeshRenderer>().materials[1].shader = face_hidden_material.shader;
        base.transform.FindChild("chuanyue").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
    }

    //结束隐身
    public void StopHidden()
    {
        ComponentFactory.carManager.isHidden = false;

        base.transform.FindChild("cheshen").GetComponent<MeshRenderer>().materials[0].shader = cheshen_material.shader;
        base.transform.FindChild("houlun").GetComponent<MeshRenderer>().materials[0].shader = cheshen_material.shader;
        base.transform.FindChild("qianlun").GetComponent<MeshRenderer>().materials[0].shader = cheshen_material.shader;
        base.transform.FindChild("role").GetComponent<MeshRenderer>().materials[0].shader = cloth_material.shader;
        base.transform.FindChild("role").GetComponent<MeshRenderer>().materials[1].shader = face_material.shader;
        base.transform.FindChild("chuanyue").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        ComponentFactory.carManager.CarAllTriggerFalse();
    }

    //开启吸铁石
    public void StartXitieshi()
    {
        // Timer start; the magnet flag lives in goldManager.isLodestone, which Update checks.
        xitieshiStartTime = Time.time;
        ComponentFactory.goldManager.StartXitieshi();
    }

    //关闭吸铁石
    public void StopXitieshi()
    {
        ComponentFactory.goldManager.StopXitieshi();
    }

    //开始急救包
    public void StartSaveMe()
    {
        isSaveMe = true;
        // Throttle 0 sends SpeedControl to the first-aid braking branch.
        translation = 0;
        savemeForCarTime = Time.time;
        isStopAllCarFirst = true;
        // Active N2O, invisibility and magnet are ended so no timed effect keeps running while
        // stopped.
        if (isN2O)
        {
            StopN2O();
        }
        if (ComponentFactory.carManager.isHidden)
        {
            StopHidden();
        }

        if (ComponentFactory.goldManager.isLodestone)
        {
            StopXitieshi();
        }
    }

    //急救包使得汽车停下
    void StopAllCarSaveMe()
    {
        ComponentFactory.carManager.StopAllCarForSaveMe();
    }

    //结束急救包
    public void StopSaveMe()
    {
        isSaveMe = false;
        translation = 1;
        // Releases the cars stopped by StopAllCarSaveMe.
        ComponentFactory.carManager.ResumeAllCarForSaveMe();
    }
    #endregion

    #region Boss——Skill
    //Boss2技能
    public void StartBoss2Skill()
    {
        isUsedBoss2Skill = true;
        GameObject caiSe = Resources.Load("Item/Boss2/Moto_Lieyan") as GameObject;
        // Spawned at the bike's x and z with the prefab's own height; the instance is not kept.
        GameObject photon = GameObject.Instantiate(caiSe,new Vector3(base.transform.position.x, caiSe.transform.position.y, base.transform.position.z),Quaternion.Euler(new Vector3(30,-180,0))) as GameObject;
        ComponentFactory.soundEffect.SkillLaunchFire();
    }

    public void StopBoss2Skill()
    {
        // Invoke looks the method up by name, so renaming StopLieyanSkill breaks the 2 s delay
        // without a compile error.
        base.Invoke("StopLieyanSkill", 2f);
    }

    void StopLieyanSkill()
    {
        isUsedBoss2Skill = false;
    }

    //Boss3技能
    public void StartBoss3Skill()
    {
        isUsedBoss3Skill = true;
        boss3SkillLastTime = Time.time;
        // Update turns this off through StopBoss3Skill after the skill duration.
        base.transform.FindChild("Boss3").GetChild(0).transform.gameObject.SetActive(true);
    }

    public void StopBoss3Skill()
    {
        isUsedBoss3Skill = false;
        base.transform.FindChild("Boss3").GetChild(0).transform.gameObject.SetActive(false);
    }

    //Boss4技能
    public void StartBoss4Skill()
    {
        ComponentFactory.soundEffect.SkillPhantom();
        isUsedBoss4Skill = true;
        boss4SkillLastTime = Time.time;
        // Cars stay in trigger mode for the skill's duration; StopBoss4Skill restores them and
        // destroys the ground.
        ComponentFactory.carManager.CarAllTriggerTrue();
        GameObject ground = Resources.Load("Item/Boss4/Boss4_Ground") as GameObject;
        // Spawned at the origin; Update moves it under the bike every frame while the skill lasts.
        groundObj = GameObject.Instantiate(ground, new Vector3(0, ground.transform.position.y, 0), ground.transform.rotation) as GameObject;
    }

    public void StopBoss4Skill()
    {
        isUsedBoss4Skill = false;
        ComponentFactory.carManager.CarAllTriggerFalse();
        GameObject.Destroy(groundObj);
        groundObj = null;
    }

    //Boss5技能
    public void StartBoss5Skill()
    {
        ComponentFactory.soundEffect.SkillThunder();
        // Like N2O, but the cap is set to n2oSpeed without checking the current one, and
        // StopSpeedUp leaves these raised values in place while isUsedBoss5Skill is true.
        oriCurrentSpeed = currentSpeed;
        limitSpeed = n2oSpeed;
        acceleration = accelerationN2o;
        isUsedBoss5Skill = true;
        base.transform.FindChild("Boss5").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
        boss5SkillLastTime = Time.time;
    }

    public void StopBoss5Skill()
    {
        limitSpeed = oriLimitSpeed;
        acceleration = oriAcceleration;
        // Draining back to the restored cap reuses the N2O coast-down flag.
        isN2OSpeed = true;
        isUsedBoss5Skill = false;
        base.transform.FindChild("Boss5").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
    }

    //Boss6技能
    public void StartBoss6Skill()
    {
        isUsedBoss6Skill = true;
        GameObject caiSe = Resources.Load("Item/Boss6/Boss6") as GameObject;
        // Spawned at x 0 at the bike's current z, using the prefab's height and rotation.
        GameObject.Instantiate(caiSe, new Vector3(0, caiSe.transform.position.y, base.transform.position.z), caiSe.transform.rotation);
    }
    #endregion

    #region 破损特效DestroyMotoFunction
    public void DestoryMoto()
    {
        // Four damage effects start 0.2 s apart; Invoke finds each method by name.
        base.Invoke("DestoryMotoFront", 0f);
        base.Invoke("DestoryMotoBack", 0.2f);
        base.Invoke("DestoryMotoLeft", 0.4f);
        base.Invoke("DestoryMotoRight", 0.6f);
    }

    void DestoryMotoFront()
    {
        base.transform.FindChild("DestoryFront").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
    }

    void DestoryMotoBack()
    {
        base.transform.FindChild("DestoryBack").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
    }

    void DestoryMotoLeft()
    {
        base.transform.FindChild("DestoryLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
    }

    void DestoryMotoRight()
    {
        base.transform.FindChild("DestoryRight").GetChild(0).GetComponent<ParticleEmitter>().emit = true;
    }

    public void CancelDestory()
    {
        
        // Stops all four damage emitters at once.
        base.transform.FindChild("DestoryFront").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
        base.transform.FindChild("DestoryBack").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
        base.transform.FindChild("DestoryLeft").GetChild(0).GetComponent<ParticleEmitter>().emit = false;
        base.transform.FindChild("DestoryRight").GetChild(0).GetComponent<ParticleEmitter>().emit = false;

    }
    #endregion

    //放导弹
    public void StartDaoDan()
    {
        // Uses the prefab's own position and rotation.
        GameObject.Instantiate(daodanPre);
    }
}
