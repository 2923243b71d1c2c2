/*
 * Paces and steers a boss motorbike against the player's bike from d, the boss's z minus the
 * player's z. Each Update, TestBossSpeedAndDistance uses distance bands to rewrite limitSpeed,
 * currentSpeed, the collider's trigger flag and the hold timers. GetInput then feeds the
 * translation and rotation fields into SpeedControl and DirectionControl. Each FixedUpdate,
 * MotoDriveManage turns currentSpeed and rotationSpeed into Rigidbody velocity. After
 * BossTopTrigger calls setFirst, the next FixedUpdate picks a lane change through JudgeTurn, and
 * later steps steer until the target x is reached. Random hold times depend on
 * BossManager.motorFlag and on this boss's index compared with the player's.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class BossMotorAI : MonoBehaviour
{

    /// <summary>
    /// Ceiling that SpeedControl accelerates toward; the distance bands rewrite it as a percentage
    /// of oriLimitSpeed.
    /// </summary>
    public float limitSpeed;
    public float rotationSpeed;
    public float translation;
    public float rotation;
    public float acceleration;
    public float deceleration;
    public float n2oLimitSpeed;

    /// <summary>
    /// Forward z velocity applied every FixedUpdate; the projectile scripts also read it in
    /// challenge mode.
    /// </summary>
    public float currentSpeed = 2.0f;
    public float accelerationN2O = 20.0f;
    /// <summary>
    /// Floor that speed decays to when there is no throttle; FixedUpdate raises it to 7.9 when the
    /// boss blocks the player, and nothing shown lowers it again.
    /// </summary>
    public float minSpeed = 3.0f;

    private int gear;

    /// <summary>
    /// Compared with the player's motoControl.index; values 4 to 8 pick behaviour, and 7 and 8 get
    /// separate rules.
    /// </summary>
    public int index;

    /// <summary>
    /// -1 means no lane change, 1 means a move of 2.5 units toward -x and 2 a move toward +x;
    /// turnCompleted stays false while a move is in progress.
    /// </summary>
    public int leftOrRight = -1;
    public bool turnCompleted = true;

    private int maxDistance = 160;
    /// <summary>
    /// Band edges on d: 60 and 40 units ahead, and 2 units behind for backDistance.
    /// </summary>
    private int minDistance = 60;
    private int frontDistance = 40;
    private int backDistance = -2;

    /// <summary>
    /// Seconds the boss holds the front band before isFront is set, and seconds spent behind before
    /// a catch-up step.
    /// </summary>
    private int frontRandomInt = 10;
    private int backRandomInt = 10;

    /// <summary>
    /// isInitFirst stays true until the boss has been at least 60 units ahead, and the front-band
    /// logic waits for that.
    /// </summary>
    private bool isInitFirst = true;
    private bool isInitBack = true;

    /// <summary>
    /// One-shot latches: from60To100 gates the 40 to 60 speed pick and fromTo2 gates the catch-up
    /// step behind the player; the 0 to 40 band rearms both.
    /// </summary>
    private bool from60To100 = true;
    private int from60To100Random = 50;

    private bool fromTo2 = true;

    /// <summary>
    /// Base percent chances used by JudgeLimitSpeed for index 4, 5 or 6, 7 and 8.
    /// </summary>
    private int easyTemp = 75;
    private int normalTemp = 60;
    private int diffcultTemp = 40;
    private int hardTemp = 30;

    // Use this for initialization
    void Start()
    {
        // oriLimitSpeed must capture the inspector limit before any band rewrites limitSpeed,
        // because every percentage below is taken from it.
        oriLimitSpeed = limitSpeed;

        nextX = transform.position.x;
        currentSpeed = minSpeed;
 
        // Integer Random.Range excludes its max, so flag 1 gives a 10 to 14 s front hold and a 5
        // to 7 s back hold; flags outside 1 to 5 keep the defaults of 10 and 10.
        switch (BossManager.motorFlag) {
        case 1:
            frontRandomInt = UnityEngine.Random.Range (10, 15);
            backRandomInt = UnityEngine.Random.Range (5, 8);
            break;
        case 2:
            frontRandomInt = UnityEngine.Random.Range (6, 12);
            backRandomInt = UnityEngine.Random.Range (5, 8);
            break;
        case 3:
            frontRandomInt = UnityEngine.Random.Range (8, 12);
            backRandomInt = UnityEngine.Random.Range (4, 7);
            break;
        case 4:
            frontRandomInt = UnityEngine.Random.Range (4, 8);
            backRandomInt = UnityEngine.Random.Range (3, 6);
            break;
        case 5:
            frontRandomInt = UnityEngine.Random.Range (4, 6);
            backRandomInt = UnityEngine.Random.Range (3, 6);
            break;
        }
 
    }

    void Update()
    {
        // Distance logic runs first so that SpeedControl in the same frame already sees the new
        // limit.
        TestBossSpeedAndDistance();

        GetInput();

    }

    private void TestBossSpeedAndDistance()
    {
        // More than 100 units ahead, the ceiling drops to 85 % of the original (80 % for index 8)
        // and the collider becomes a trigger, so the player passes through.
        if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z > 100)
        {
            if (index == 8)
            {
                limitSpeed = oriLimitSpeed * 0.8f;
            }
            else
            {
                limitSpeed = oriLimitSpeed * 0.85f;
            }
            GetComponent<BoxCollider>().isTrigger = true;
            isInitFirst = false;
        }

        if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z <= 100)
        {
            if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z >= minDistance)
            {
                if (index != 7 && index != 8)
                {
                    // Eases off to 85 % of the original limit, held while the boss stays here.
                    limitSpeed = oriLimitSpeed * 0.85f;
                    // currentSpeed jumps to 72.25 % of the original limit; with oriLimitSpeed 20
                    // the limit becomes 17 and the speed 14.45, and SpeedControl climbs back
                    // toward 17.
                    currentSpeed = limitSpeed * 0.85f;
                    isInitFirst = false;
                }
                GetComponent<BoxCollider>().isTrigger = false;
                isFront = false;
                frontTime = 0;
                // Each pass through this band rerolls both hold times, so a fresh front/back cycle
                // starts from here; flags 3 and 4 use different windows than Start.
                switch (BossManager.motorFlag) {
                case 1:
                    frontRandomInt = UnityEngine.Random.Range (10, 15);
                    backRandomInt = UnityEngine.Random.Range (5, 8);
                    break;
                case 2:
                    frontRandomInt = UnityEngine.Random.Range (6, 12);
                    backRandomInt = UnityEngine.Random.Range (5, 8);
                    break;
                case 3:
                    frontRandomInt = UnityEngine.Random.Range (6, 10);
                    backRandomInt = UnityEngine.Random.Range (4, 7);
                    break;
                case 4:
                    frontRandomInt = UnityEngine.Random.Range (8, 12);
                    backRandomInt = UnityEngine.Random.Range (4, 8);
                    break;
                case 5:
                    frontRandomInt = UnityEngine.Random.Range (4, 6);
                    backRandomInt = UnityEngine.Random.Range (3, 6);
                    break;
                }
                from60To100 = true;
            }
        }
        if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z > frontDistance)
        {
            if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < minDistance)
            {
                // Between 40 and 60 units ahead this runs once per latch, and only when the boss's
                // index is not above the player's. With seg 0 the threshold is 50, so 50 of the
                // 101 rolls give 0.8 × limit. With seg 1 the threshold is 25 and 75 rolls give 0.8
                // × limit, and from seg 2 on almost every roll does.
                if (from60To100)
                {
                    if (index <= ComponentFactory.motoManager.motoControl.index)
                    {
                        int random = UnityEngine.Random.Range(0, 101);
                        int seg = ComponentFactory.motoManager.motoControl.index - index;
                        if (random > from60To100Random - seg * 25)
                        {
                            limitSpeed = oriLimitSpeed;
                            currentSpeed = limitSpeed * 0.8f;
                        }
                        else
                        {
                            limitSpeed = oriLimitSpeed;
                            currentSpeed = limitSpeed * 0.9f;
                        }
                    }

                    from60To100 = false;
                }
            }
        }
        if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < frontDistance)
        {
            // Between 0 and 40 units ahead this block runs every frame until isFront is set.
            if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z > 0)
            {
                if (!isFront)
                {
                    if (!isInitFirst)
                    {
                        Boss3Skill boss3Skill = transform.GetComponent<Boss3Skill>();
                        // While Boss3Skill is active the collider stays a trigger, because that
                        // skill needs the boss to be passable.
                        if (boss3Skill == null || !boss3Skill.isUsed)
                        {
                            GetComponent<BoxCollider>().isTrigger = false;
                        }

                        // A frontTime of 0 means the hold has not started. On the first frame, if
                        // the last move was a lane change, the limit is re-picked through
                        // JudgeLimitSpeed (skipped while Boss5Skill is active) and speed jumps to
                        // 92 % of it.
                        if (frontTime == 0)
                        {
                            frontTime = Time.time;
                            if (leftOrRight != -1)
                            {

                                Boss5Skill boss5Skill = transform.GetComponent<Boss5Skill>();
                                if (boss5Skill == null || !boss5Skill.isUsed)
                                {
                                    JudgeLimitSpeed();
                                }
                                currentSpeed = limitSpeed * 0.92f;
                            }
                        }

                        // After frontRandomInt seconds the limit returns to the original and
                        // isFront ends this block, until the 60 to 100 band or the behind band
                        // clears isFront.
                        if (Time.time - frontTime > frontRandomInt)
                        {
                            if (leftOrRight != -1)
                            {
                                limitSpeed = oriLimitSpeed;
                            }
                            isFront = true;
                            frontTime = 0;
                        }
                        
                            
                        
                        backTime = 0;

                        isInitBack = false;

                    }

                    // These latches are rearmed even while isInitFirst is still true.
                    from60To100 = true;
                    fromTo2 = true;
                }
            }

        }

        // More than 2 units behind the player.
        if (transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < backDistance)
        {
            // isKa is set when the boss was braked to 7.9 while blocking the player. On the first
            // frame behind, speed snaps to 60 % (index 7 or 8) or 92 % of the player's
            // currentSpeed, while minSpeed stays at 7.9.
            if (isKa)
            {
                if (index == 7 || index == 8)
                {
                    currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.6f;
                }
                else
                {
                    currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.92f;
                }
                isKa = false;
            }
            translation = 1f;
            // Throttle goes on and the collider becomes a trigger, so the boss can overlap the
            // player while it catches up.
            GetComponent<BoxCollider>().isTrigger = true;
            // A backTime of 0 marks the first frame in this band: the timer starts and the wait is
            // rerolled; Range(3, 4) always gives 3 for flags 4 and 5.
            if (backTime == 0)
            {
                backTime = Time.time;
                switch (BossManager.motorFlag) {
                    case 1:
                        backRandomInt = UnityEngine.Random.Range (5, 8);
                        break;
                    case 2:
                        backRandomInt = UnityEngine.Random.Range (5, 8);
                        break;
                    case 3:
                        backRandomInt = UnityEngine.Random.Range (4, 7);
                        break;
                    case 4:
                        backRandomInt = UnityEngine.Random.Range (3, 4);
                        break;
                    case 5:
                        backRandomInt = UnityEngine.Random.Range (3, 4);
                        break;
                }
            }
            

            // With no lane change, a fixed wait replaces the rolled one every frame: 4, 4, 4, 3
            // and 2 seconds for flags 1 to 5.
            if (leftOrRight == -1) {
                switch (BossManager.motorFlag) {
                    case 1:
                        backRandomInt = 4;
                        break;
                    case 2:
                        backRandomInt = 4;
                        break;
                    case 3:
                        backRandomInt = 4;
                        break;
                    case 4:
                        backRandomInt = 3;
                        break;
                    case 5:
                        backRandomInt = 2;
                        break;
                }
            }
            isFront = false;
            if (fromTo2)
            {

                if ((Time.time - backTime) > backRandomInt)
                {
                    // With oriLimitSpeed 20 the cut-off is 18: a player at 17 gives 16.49. A
                    // player at 19 gives 17.48, or 17.86 for index 7 or 8 when this boss's index
                    // is above the player's.
                    if (ComponentFactory.motoManager.motoControl.currentSpeed < oriLimitSpeed * 0.9f) {
                        currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.97f;
                    } else if (index > ComponentFactory.motoManager.motoControl.index)
                    {
                        if (index == 7 || index == 8)
                        {
                            currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.94f;
                        }
                        else
                        {
                            currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.92f;
                        }
                    }
                    else
                    {
                        currentSpeed = ComponentFactory.motoManager.motoControl.currentSpeed * 0.92f;
                    }
                    // Indices 4 to 8 get a ceiling of 110 % of the original, except that 7 and 8
                    // keep the original ceiling when their index is above the player's. Other
                    // indices keep their current limit, and SpeedControl then accelerates from the
                    // assigned speed.
                    switch (index)
                    {
                        case 4:
                            if (index <= ComponentFactory.motoManager.motoControl.index)
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            else
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            break;
                        case 5:
                            if (index <= ComponentFactory.motoManager.motoControl.index)
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            else
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            break;
                        case 6:
                            if (index <= ComponentFactory.motoManager.motoControl.index)
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            else
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            break;
                        case 7:
                            if (index <= ComponentFactory.motoManager.motoControl.index)
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            else
                            {
                                limitSpeed = oriLimitSpeed;
                            }
                            break;
                        case 8:
                            if (index <= ComponentFactory.motoManager.motoControl.index)
                            {
                                limitSpeed = oriLimitSpeed * 1.1f;
                            }
                            else
                            {
                                limitSpeed = oriLimitSpeed;
                            }
                            break;
                    }
                    // fromTo2 stays cleared, so no further catch-up happens until the boss has
                    // been in the 0 to 40 band again.
                    backTime = Time.time;

                    fromTo2 = false;
                }
            }
        }
    }

    private void JudgeLimitSpeed()
    {
        // seg is this boss's index minus the player's, the reverse of the 40 to 60 band. A roll
        // from 0 to 100 below base − 25·seg makes the boss trail at 95 % of the player's limit;
        // otherwise the limit is 110 % of the original. Index 5 against player 4 gives threshold
        // 35 and a 35/101 chance to trail. Index 7 against 5 gives −10, so it never trails.
        // Indices outside 4 to 8 leave the limit unchanged.
        int seg = index - ComponentFactory.motoManager.motoControl.index;
        if (index == 4)
        {
            int random = UnityEngine.Random.Range(0, 101);
            if (random < easyTemp - seg * 25)
            {
                limitSpeed = ComponentFactory.motoManager.motoControl.limitSpeed * 0.95f;
            }
            else
            {
                limitSpeed = oriLimitSpeed * 1.1f;
            }
        }
        else if (index == 5 || index == 6)
        {
            int random = UnityEngine.Random.Range(0, 101);
            if (random < normalTemp - seg * 25)
            {
                limitSpeed = ComponentFactory.motoManager.motoControl.limitSpeed * 0.95f;
            }
            else
            {
                limitSpeed = oriLimitSpeed * 1.1f;
            }
        }
        else if (index == 7)
        {
            int random = UnityEngine.Random.Range(0, 101);
            if (random < diffcultTemp - seg * 25)
            {
                limitSpeed = ComponentFactory.motoManager.motoControl.limitSpeed * 0.95f;
            }
            else
            {
                limitSpeed = oriLimitSpeed * 1.1f;
            }
        }
        else if (index == 8)
        {
            int random = UnityEngine.Random.Range(0, 101);
            if (random < hardTemp - seg * 25)
            {
                limitSpeed = ComponentFactory.motoManager.motoControl.limitSpeed * 0.95f;
            }
            else
            {
                limitSpeed = oriLimitSpeed * 1.1f;
            }
        }
    }

    void GetInput()
    {
        // translation works as the throttle and rotation as the steering input; the distance bands
        // and FixedUpdate set both.
        SpeedControl(translation);
        DirectionControl(rotation);
    }

    void FixedUpdate()
    {
        // Velocity is applied first, then the one-shot lane decision armed by setFirst is taken.
        MotoDriveManage();

        if (isFirst)
        {
            JudgeTurn();
            if (leftOrRight == 1)
            {
                // The target is 2.5 units aside: leftOrRight 1 moves toward -x and 2 toward +x.
                middleCenter = transform.position.x - 1.25f;
                nextX = transform.position.x - 2.5f;
            }
            else if (leftOrRight == 2)
            {
                middleCenter = transform.position.x + 1.25f;
                nextX = transform.position.x + 2.5f;
            }

            if (leftOrRight == -1)
            {
                // No lane change. If a boss skill is active, the boss keeps 95 % of its original
                // speed with throttle on. If the collider is solid, the boss is blocking the
                // player, so it drops to 7.9, makes that the floor, cuts throttle and sets isKa
                // for the behind band to undo. A trigger collider changes nothing here.
                if (transform.GetComponent<Boss3Skill>() != null && transform.GetComponent<Boss3Skill>().isUsed || transform.GetComponent<Boss5Skill>() != null && transform.GetComponent<Boss5Skill>().isUsed)
                {
                    currentSpeed = oriLimitSpeed * 0.95f;
                    translation = 1f;
                }
                else if (!transform.GetComponent<BoxCollider>().isTrigger)
                {
                    currentSpeed = 7.9f;
                    minSpeed = currentSpeed;
                    translation = 0.0f;
                    isKa = true;
                }
            }
            else {
                translation = 1f;
            }

            isFirst = false;
        }
        else
        {
            if (leftOrRight == 1)
            {
                if (!turnCompleted && !startToRestore)
                {
					// DirectionControl clamps this to −0.2, so the sideways speed is −0.2 ×
					// currentSpeed; at speed 15 that is −3 units/s.
					rotation = -1f;
                }
                if (transform.position.x <= nextX)
                {
                    rotation = 0f;
                    turnCompleted = true;
                    // Snapping exactly onto nextX ends the turn, which lets BossTopTrigger arm the
                    // next decision.
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else if (leftOrRight == 2)
            {
                if (!turnCompleted && !startToRestore)
                {
					rotation = 1f;
                }
                if (transform.position.x >= nextX)
                {
                    rotation = 0f;
                    turnCompleted = true;
                    transform.position = new Vector3(nextX, transform.position.y, transform.position.z);
                }
            }
            else
            {
                if (!turnCompleted)
                {
                    // With no lane change, the turn counts as done once x is within 0.5 of nextX,
                    // the last lane target or the starting x.
                    if (transform.position.x <= nextX + .5f)
                    {
                        if (transform.position.x >= nextX - .5f)
                        {
                            turnCompleted = true;
                        }
                    }
                }
            }
        }
    }

    private float oriLimitSpeed;

    /// <summary>
    /// A value of 0 means the timer has not started; the band logic resets these to 0.
    /// </summary>
    private float frontTime;
    private float backTime;

    private float middleCenter;
    private float nextX;
    private bool isFirst;
    private bool isFront;
    private bool startToRestore;

    private void JudgeTurn()
    {
        // JudgeEdge returns 0 inside ±3.9, 2 in (−6.5, −3.9], 1 in [3.9, 6.5) and −1 beyond.
        // Direction 2 is kept only when isRight is true, which BossRightTrigger clears while a Car
        // is inside it, and direction 1 only when isLeft is true. A 0 becomes whichever side is
        // free, or a random side if both are free, so leftOrRight is never 0 afterward.
        leftOrRight = JudgeEdge(transform.position);
        BossLeftTrigger leftTriggerScript = transform.FindChild("BossLeftTrigger").GetComponent<BossLeftTrigger>();
        BossRightTrigger rightTriggerScript = transform.FindChild("BossRightTrigger").GetComponent<BossRightTrigger>();
        if (leftOrRight != -1)
        {
            if (!leftTriggerScript.isLeft && !rightTriggerScript.isRight)
            {
                leftOrRight = -1;
            }
            else if (!leftTriggerScript.isLeft && rightTriggerScript.isRight)
            {
                if (leftOrRight == 1)
                {
                    leftOrRight = -1;
                }
                else if (leftOrRight == 0)
                {
                    leftOrRight = 2;
                }
            }
            else if (leftTriggerScript.isLeft && !rightTriggerScript.isRight)
            {
                if (leftOrRight == 2)
                {
                    leftOrRight = -1;
                }
                else if (leftOrRight == 0)
                {
                    leftOrRight = 1;
                }
            }
            else if (leftOrRight == 0)
            {
                leftOrRight = GetLeftOrRight();
            }
        }
    }
    private bool isKa;
    private void MotoDriveManage()
    {
        // With rotationSpeed 0.2 and speed 50, rotV would be 10, so it is held at 8; the cap
        // applies only to positive values.
        float rotV = rotationSpeed * currentSpeed;
        if (rotV > 8)
        {
            rotV = 8;
        }

        // Once the boss mode finishes, speed is zeroed before velocity is set, which stops the
        // boss.
        if (Config.isBossModeFinish != 0)
        {
            currentSpeed = 0f;
        }

        if (!turnCompleted)
        {
			GetComponent<Rigidbody>().velocity = new Vector3(rotV, 0f, currentSpeed);
        }
        else
        {
			GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, currentSpeed);
        }          

        // The lean rate scales with speed: dt × currentSpeed / 6, so at zero speed the rotation
        // holds.
        transform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(rotationSpeed, 1f, 0f, -rotationSpeed / 2.5f), Time.deltaTime * currentSpeed / 6f);
    }

    private void SpeedControl(float throttle)
    {
        // Any screen touch counts as throttle, whatever the translation value.
        if (throttle != 0f || Input.touchCount > 0)
        {
            if (currentSpeed != limitSpeed)
            {
                // Acceleration tapers over the span from minSpeed to limitSpeed. With min 3 and
                // limit 23, up to 8 it gains 4 × acceleration × dt, up to 13 it gains 1.5 ×, up to
                // 18 it gains 0.5 × and above that 0.2 ×.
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
                    currentSpeed += acceleration * Time.deltaTime * .5f;
                }
                else
                {
                    currentSpeed += acceleration * Time.deltaTime * .2f;
                }
                
                // When the bands have lowered limitSpeed below currentSpeed, the last branch adds
                // speed and this clamp drops it straight to the new limit in the same frame.
                if (currentSpeed > limitSpeed)
                {
                    currentSpeed = limitSpeed;
                }
            }
        }
        else
        {
            if (currentSpeed != minSpeed)
            {
                currentSpeed -= deceleration * Time.deltaTime;
                if (currentSpeed < minSpeed)
                {
                    currentSpeed = minSpeed;
                }
            }
        }
        if (currentSpeed <= minSpeed)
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

    private void DirectionControl(float steer)
    {
        if (steer != 0)
        {
            if (steer < -0.2f)
            {
                steer = -.2f;
            }
            if (steer > 0.2f) {
                steer = 0.2f;
            }
        }
        // Mathf.Lerp clamps t to 1, so any frame of 0.005 s or longer sets rotationSpeed directly
        // to the clamped steer.
        rotationSpeed = Mathf.Lerp(rotationSpeed, steer, Time.deltaTime * 200f);
    }

    private int JudgeEdge(Vector3 curPosition)
    {
        bool leftBool = true;
        bool rightBool = true;
        if (leftBool && rightBool)
        {
            if (curPosition.x > -3.9f && curPosition.x < 3.9f)
            {
                return 0;
            }
            else if (curPosition.x > -6.5f && curPosition.x <= -3.9f)
            {
                return 2;
            }
            else if (curPosition.x >= 3.9f && curPosition.x < 6.5f)
            {
                return 1;
            }
        }
        else if (leftBool && !rightBool)
        {
            if (curPosition.x >= 3.9f && curPosition.x < 6.5f)
            {
                return -1;
            }
            else
            {
                return 2;
            }
        }
        else if (!leftBool && rightBool)
        {
            if (curPosition.x > -6.5f && curPosition.x <= -3.9f)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            return -1;
        }

        return -1;
    }

    public void setFirst(bool isFirst)
    {
        // Clearing turnCompleted stops BossTopTrigger from re-arming until this move ends; the
        // next FixedUpdate consumes isFirst.
        turnCompleted = false;
        startToRestore = false;
		this.isFirst = isFirst;
    }

    private int GetLeftOrRight()
    {
        List<CandidatePair> range = new List<CandidatePair>() {
            new CandidatePair() { Value = 1, Min = 0, Max = 50 },
            new CandidatePair() { Value = 2, Min = 50, Max = 100 },
        };

        int Rand;
        do
        {
            // The hash modulo 100 lies in −99 to 99, and the loop retries negatives. A roll of 0
            // to 50 gives 1, because 50 falls in both ranges and First picks 1, and 51 to 99 gives
            // 2, so 1 wins 51 of 100.
            Rand = Guid.NewGuid().GetHashCode() % 100;
        } while (Rand < 0);

        IEnumerable<int> candidates = 
            from cp in range
                where Rand >= cp.Min && Rand <= cp.Max
                select cp.Value;

        return candidates.First<int>();
    }

    /// <summary>
    /// Pairs a result Value with an inclusive Min to Max roll range for GetLeftOrRight.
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
}
