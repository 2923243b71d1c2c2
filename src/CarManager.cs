/*
 * Spawns and recycles the traffic cars that fill a five-lane road ahead of the player's motorbike,
 * and answers lane-change overlap questions for the cars' AI components. Each unpaused frame with
 * spawn budget left, Update takes a lane x from a shuffled queue and picks a category: a police or
 * armored car when a distance threshold has been passed and a roll succeeds, otherwise a weighted
 * random ordinary car. GetGameObject then either reuses an idle pooled car of that category or
 * instantiates a prefab, and places it further along z than lastObj. The pool is
 * carCacheDictionary, keyed by instance ID, whose isUsed flag marks cars on the road; taxis and
 * buses are also kept in specialCacheDictionary. TimerTask, throttled to every intervalTime
 * seconds, adds budget whenever lastObj is less than minDistance ahead of the motorbike, and it
 * tightens the spawn gaps as the motorbike travels further.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// 车管理类
/// </summary>
public class CarManager : MonoBehaviour
{

    /// <summary>
    /// Lane x positions 2.5 apart; RandomCarPosition draws from them, and FindIsRepeatForCommon
    /// treats ±5 as the two outermost lanes.
    /// </summary>
    private float[] carPositions = {-5f,-2.5f,0f,2.5f,5f };//用于整体随机

    /// <summary>
    /// Pool of every car this manager created, keyed by GetInstanceID; isUsed true means the car is
    /// on the road, false means GetGameObject may reuse it. Entries leave only through
    /// DestoryCarCacheByID or DestorySpecialCacheByID.
    /// </summary>
    private Dictionary<int, GameObjectConfig> carCacheDictionary = new Dictionary<int, GameObjectConfig>();//车缓存
    /// <summary>
    /// Taxis and buses are added here as well as to carCacheDictionary, so DestorySpecialCacheByID
    /// removes them from both.
    /// </summary>
    private Dictionary<int, GameObject> specialCacheDictionary = new Dictionary<int, GameObject>();//特殊车缓存，出租车，大巴车等
    /// <summary>
    /// Keyed by instance ID; FindNextRepeatTaxi and FindIsPepeatForCommonNext compare its values
    /// with a target lane x, so a car with no entry is never treated as blocking those lane
    /// changes.
    /// </summary>
    public Dictionary<int, float> nextCacheDictionary = new Dictionary<int, float>();//记录Taxi下一步的缓存

    /// <summary>
    /// TimerTask adds spawn budget while lastObj is fewer than this many units ahead of the
    /// motorbike, and RecoveryAllCar parks lastObj exactly this far ahead.
    /// </summary>
    public int minDistance = 160;//两车业务上的最小距离160m
    /// <summary>
    /// Every new car is placed relative to this object's z, and it is replaced after each
    /// successful spawn; Start dereferences it, so it has to be assigned before the scene starts.
    /// </summary>
    public GameObject lastObj;//上一个生成的车辆
    /// <summary>
    /// Spawn budget: Update spends one unit per successful spawn. A spawn that returns null exits
    /// before the decrement, so the same unit is retried on a later frame.
    /// </summary>
    private int totalCount = 0;//总共要生成的车辆
    /// <summary>
    /// Budget added per TimerTask tick, multiplied by motorLevel.
    /// </summary>
    private int generationCount = 4;//每次产生四辆车

    /// <summary>
    /// Spawn gaps indexed 0 small, 1 middle, 2 big. GetCarVector adds the full gap of the previous
    /// car's size plus half the gap of the new car's size. TimerTask swaps this reference to the
    /// Normal or Difficult array.
    /// </summary>
    private int[] carLength = {10,12,14 };//超车最小距离值,小中大车最小距离
    private int[] carLengthEasy = { 10, 12, 14 };//简单难度是小中大车最小距离
    private int[] carLengthNormal = { 8, 11, 12 };//普通难度是小中大车最小距离
    private int[] carLengthDifficult = { 7, 9, 11 };//困难难度是小中大车最小距离


    /// <summary>
    /// Body lengths of short, middle and long cars used by the overlap tests; half of an entry
    /// added to a car's z gives its far end, e.g. a bus at z 200 ends at 204.
    /// </summary>
    private float[] carLength2 = {2.5f,4f,8f };//现在最小距离值,段车，中车，长车，
    /// <summary>
    /// Seeded in Start and used only to shuffle lanes in RandomCarPosition.
    /// </summary>
    private System.Random random;//随机数对象
    /// <summary>
    /// Minimum number of seconds between two runs of the body of TimerTask.
    /// </summary>
    private float intervalTime = 0.5f;//一次生成车辆的时间
    /// <summary>
    /// Holds one permutation of the five lanes; Update refills it only when it is empty, so five
    /// consecutive spawn attempts use each lane exactly once.
    /// </summary>
    private Queue<float> carPositionQueue = new Queue<float>();//存储产生车的队列，五车道
    /// <summary>
    /// Time.time of the last TimerTask run, used for the interval check.
    /// </summary>
    private float gameTime;//游戏时间
    /// <summary>
    /// Used as the y of every position GetCarVector builds.
    /// </summary>
    private float carHeight;//车辆高度

    /// <summary>
    /// While true, Update returns at once, so neither spawning nor TimerTask runs. DestoryALlCar
    /// sets it and RecoveryAllCar clears it.
    /// </summary>
    public bool isPause = false;//是否暂停游戏
    /// <summary>
    /// Cars activated or created while this is true get trigger colliders, so they do not
    /// physically block anything.
    /// </summary>
    public bool isHidden = false;//是否无车

    /// <summary>
    /// Set when a police car is rolled and cleared by LostCarCacheByID when a police car is
    /// released; while it is true, RandomYunChao does nothing.
    /// </summary>
    private  bool isPolice = false;//是否已经产生了警车
    /// <summary>
    /// Mirror of isPolice for armored cars: while it is true, RandomPolice does nothing.
    /// </summary>
    private bool isYunChao = false;//是否已经产生了装甲车

    //车子皮肤
    public Texture2D[] smallCarTextures;//小车车身所有皮肤
    /// <summary>
    /// Indexed by GetCarColor, which returns 0, 1 or 2, so this array, smallCarTextures and
    /// normalCarTextures each need at least three entries.
    /// </summary>
    public Texture2D[] smallCar2Textures;//小车2车身所有皮肤
    public Texture2D[] normalCarTextures;//中车车身所有皮肤
    public Texture2D[] bigCarTextures;//大车车身所有皮肤

    //随机警车距离
    private float minPoliceDistance = 1000.0f;//最小值 
    /// <summary>
    /// A police check starts once the motorbike's z passes randomDistance, which is drawn from
    /// [last + min, last + max).
    /// </summary>
    private float maxPoliceDistance = 2000.0f;//最大值
    /// <summary>
    /// The threshold that was passed most recently, used as the base of the next window.
    /// </summary>
    private float lastPoliceDistance = 0.0f;
    /// <summary>
    /// Example: Start draws it from [1000, 2000), say 1400; once the motorbike passes 1400, the
    /// next value comes from [2400, 3400).
    /// </summary>
    private float randomDistance = 0.0f;//当随机的警车距离到达之后才开始产生警车

    //随机装甲车距离
    private float minYunChaoDistance = 1000.0f;//最小值 
    /// <summary>
    /// Same windowing as the police thresholds, applied to armored cars and driven by
    /// RandomYunChao.
    /// </summary>
    private float maxYunChaoDistance = 2000.0f;//最大值
    private float lastYunChaoDistance = 0.0f;
    private float randomYunChaoDistance = 0.0f;//当随机的警车距离到达之后才开始产生装甲车

    //摩托车等级
    private int motorLevel = 1;//当等级为2的时候总数量也应该乘以2

    //车辆最后位置
    private float randomValue = 50f;//警车出现的概率
    /// <summary>
    /// Saved by DestoryCarCacheByID and DestorySpecialCacheByID when asked to remove lastObj, and
    /// restored by JudgeLastObjIsDestory when lastObj is found lifted above y 10.
    /// </summary>
    public Vector3 oriLastObjPosition;//最后一辆车消失的时候的位置
    /// <summary>
    /// A roll of 0 to 99 succeeds when it is at least this value; success raises it by 25 and
    /// failure lowers it by 25. randomValue works the same way for police cars. Example: at 50 the
    /// chance is 50%, after a success it is 25%, and after a failure at 50 it is 75%.
    /// </summary>
    private int randomYunChaoValue = 50;//装甲车出现的概率

    /// <summary>
    /// Prepares the spawn chain and the random sources before the first Update.
    /// </summary>
    private void Start()
    {
        // Moves lastObj to z 60 so the first spawned car is placed relative to that z.
        lastObj.transform.position = new Vector3(lastObj.transform.position.x, lastObj.transform.position.y, 60f);
        long tick = DateTime.Now.Ticks;
        // Folds the 64-bit tick count into the int seed by OR-ing its low and high halves; the
        // cast keeps the low 32 bits.
        random = new System.Random((int)((tick & 0xffffffffL) | (tick >> 32)));//修复所有的车都是一样的样子
        // lastPoliceDistance is still 0 here, so the first police threshold falls in [1000, 2000).
        randomDistance = UnityEngine.Random.Range(minPoliceDistance + lastPoliceDistance, maxPoliceDistance + lastPoliceDistance);//警车之间的随机距离  
        randomYunChaoDistance = UnityEngine.Random.Range(minYunChaoDistance + lastYunChaoDistance, maxYunChaoDistance + lastYunChaoDistance);
    }

    /// <summary>
    /// 模拟队列生成0~5的随机数
    /// </summary>
    private void RandomCarPosition()
    {
        // Draws random lane indices and rejects any lane already queued, looping until all five
        // distinct lanes are queued.
        while (carPositionQueue.Count < carPositions.Length)
        {
            int randNumber = random.Next(0, carPositions.Length);

            if (!carPositionQueue.Contains(carPositions[randNumber]))
            {
                carPositionQueue.Enqueue(carPositions[randNumber]);
            }

        }
    }

    /// <summary>
    /// 定时更新车辆状态。
    /// </summary>
    private void Update()
    {
        // Pausing also skips TimerTask, so no budget is added while paused.
        if (isPause)
        {
            return;
        }

        // At most one car is spawned per frame, however large the budget is.
        if (totalCount > 0)
        {

            if (carPositionQueue.Count == 0)
            {
                
                RandomCarPosition();
            }

            // The lane is consumed even when the spawn below fails and returns early.
            float carPositionX = carPositionQueue.Dequeue();//取出队列里面的X轴位置

            string category = null;

            // Police comes first, and both rolls change their own thresholds when they fire, so a
            // police check that advances its threshold without success still lets the armored
            // check run in the same frame.
            if (RandomPolice())
            {
                category = CarCategory.PoliceCar.ToString();
            }
            else if (RandomYunChao())
            {
                category = CarCategory.ArmoredCar.ToString();
            }
            else
            {
                // GetCarCategory returns only the five ordinary categories.
                category = GetCarCategory();
            }


            // Every branch follows the same steps: restore a parked lastObj, fetch or create the
            // car, stop on null, make it the new lastObj, and register it if it is new.
            if (category.Equals(CarCategory.SmallCar.ToString()))
            {

                // Must run before GetGameObject, because GetCarVector reads lastObj's z to place
                // the new car.
                JudgeLastObjIsDestory();//消除上一个车
                GameObject smallCar = GetGameObject(CarCategory.SmallCar.ToString(), carPositionX, lastObj);

              
                // Null means the spot overlaps the boss motor; returning skips both the budget
                // decrement and TimerTask for this frame.
                if (smallCar == null)
                {
                    return;
                }

                lastObj = smallCar;

                // Reused cars are already in the pool; only freshly instantiated ones are added
                // here, already marked in use.
                if (!carCacheDictionary.ContainsKey(smallCar.GetInstanceID()))
                {
                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = smallCar;
                    goconfig.category = CarCategory.SmallCar.ToString();
                    carCacheDictionary.Add(smallCar.GetInstanceID(), goconfig);
                }


            }
            else if (category.Equals(CarCategory.MiddleCar.ToString()))
            {
                JudgeLastObjIsDestory();//消除上一个车
                GameObject middleCar = GetGameObject(CarCategory.MiddleCar.ToString(), carPositionX, lastObj);
                if (middleCar == null)
                {
                    return;
                }

                lastObj = middleCar;

                if (!carCacheDictionary.ContainsKey(middleCar.GetInstanceID()))
                {
                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = middleCar;
                    goconfig.category = CarCategory.MiddleCar.ToString();
                    carCacheDictionary.Add(middleCar.GetInstanceID(), goconfig);
                }

            }
            else if (category.Equals(CarCategory.BigCar.ToString()))
            {


                JudgeLastObjIsDestory();//消除上一个车
                GameObject bigCar = GetGameObject(CarCategory.BigCar.ToString(), carPositionX, lastObj);

                if (bigCar == null)
                {
                    return;
                }
                lastObj = bigCar;

                if (!carCacheDictionary.ContainsKey(bigCar.GetInstanceID()))
                {
                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = bigCar;
                    goconfig.category = CarCategory.BigCar.ToString();
                    carCacheDictionary.Add(bigCar.GetInstanceID(), goconfig);
                }

            }
            else if (category.Equals(CarCategory.Taxi.ToString()))
            {

                JudgeLastObjIsDestory();//消除上一个车
                GameObject taxi = GetGameObject(CarCategory.Taxi.ToString(), carPositionX, lastObj);

                if (taxi == null)
                {
                    return;
                }
                lastObj = taxi;

                if (!carCacheDictionary.ContainsKey(taxi.GetInstanceID()))
                {
                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = taxi;
                    goconfig.category = CarCategory.Taxi.ToString();
                    carCacheDictionary.Add(taxi.GetInstanceID(), goconfig);
                }

                // Taxis also go into the special cache, which JudgeSpecialRegion and the trigger
                // toggles scan.
                if (!specialCacheDictionary.ContainsKey(taxi.GetInstanceID()))
                {
                    specialCacheDictionary.Add(taxi.GetInstanceID(), taxi);
                }

            }
            else if (category.Equals(CarCategory.Bus.ToString()))
            {

                JudgeLastObjIsDestory();//消除上一个车
                GameObject bus = GetGameObject(CarCategory.Bus.ToString(), carPositionX, lastObj);

                if (bus == null)
                {
                    return;
                }
                lastObj = bus;

                if (!carCacheDictionary.ContainsKey(bus.GetInstanceID()))
                {

                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = bus;
                    goconfig.category = CarCategory.Bus.ToString();
                    carCacheDictionary.Add(bus.GetInstanceID(), goconfig);
                }

                if (!specialCacheDictionary.ContainsKey(bus.GetInstanceID()))
                {
                    specialCacheDictionary.Add(bus.GetInstanceID(), bus);
                }

            }
            else if (category.Equals(CarCategory.PoliceCar.ToString()))
            {

                // Police and armored cars are kept only in the main pool, not in the special
                // cache.
                JudgeLastObjIsDestory();//消除上一个车
                GameObject policeCar = GetGameObject(CarCategory.PoliceCar.ToString(), carPositionX, lastObj);

                if (policeCar == null)
                {
                    return;
                }
                lastObj = policeCar;

                if (!carCacheDictionary.ContainsKey(policeCar.GetInstanceID()))
                {
                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = policeCar;
                    goconfig.category = CarCategory.PoliceCar.ToString();
                    carCacheDictionary.Add(policeCar.GetInstanceID(), goconfig);
                }
            }

            else if (category.Equals(CarCategory.ArmoredCar.ToString()))
            {
                JudgeLastObjIsDestory();//消除上一个车
                GameObject yunChaoCar = GetGameObject(CarCategory.ArmoredCar.ToString(), carPositionX, lastObj);

                if (yunChaoCar == null)
                {
                    return;
                }

                lastObj = yunChaoCar;

                if (!carCacheDictionary.ContainsKey(yunChaoCar.GetInstanceID()))
                {
                    GameObjectConfig goconfig = new GameObjectConfig();
                    goconfig.isUsed = true;
                    goconfig.gameObject = yunChaoCar;
                    goconfig.category = CarCategory.ArmoredCar.ToString();
                    carCacheDictionary.Add(yunChaoCar.GetInstanceID(), goconfig);
                }

            }

            // Reached only after a successful spawn, since every failure path returns earlier.
            totalCount--;
        }

        //本来想放在一个方法里面的，但显示效果不太好
        TimerTask();
    }

    /// <summary>
    /// 判断上一个车是否已经销毁掉
    /// </summary>
    private void JudgeLastObjIsDestory()
    {
        // A lastObj lifted above y 10 is treated as parked out of play; moving it back to the
        // position saved when its removal was requested keeps the z chain continuing from that
        // spot.
        if (lastObj.transform.position.y > 10f)
        {
            lastObj.transform.position = oriLastObjPosition;
        }
    }
    /// <summary>
    /// 获取小车的具体位置
    /// </summary>
    /// <returns>The car vector.</returns>
    /// <param name="curCategory">当前车的种类.</param>
    /// <param name="curCarPositionX">当前车的位置.</param>
    /// <param name="lastObj">最后一辆车.</param>
    private Vector3 GetCarVector(string curCategory, float curCarPositionX, GameObject lastObj)
    {
        // Result z = lastObj z + the full gap for the previous car's size + half the gap for the
        // new car's size. Example with the easy gaps: previous small car at z 100, new big car,
        // 100 + 10 + 14 × 0.5 = 117. x is the lane taken from the queue.
        Vector3 carVector = Vector3.zero;
        if (lastObj != null)
        {
            string lastCategory = string.Empty;//之前的车辆种类

            CommonAI commonAI = lastObj.GetComponent<CommonAI>();
            TaxiAI taxiAI = lastObj.GetComponent<TaxiAI>();
            BusAI busAI = lastObj.GetComponent<BusAI>();
            PoliceCommonAI policeAI = lastObj.GetComponent<PoliceCommonAI>();
            YunChaoAI yunChaoAI = lastObj.GetComponent<YunChaoAI>();

            if (commonAI != null)
            {
                // The category comes from the carTag of whichever AI component the car has.
                lastCategory = commonAI.carTag;
            }
            else if (taxiAI != null)
            {
                lastCategory = taxiAI.carTag;
            }
            else if (busAI != null)
            {
                lastCategory = busAI.carTag;
            }
            else if (policeAI != null)
            {
                lastCategory = policeAI.carTag;
            }
            else if (yunChaoAI != null)
            {
                lastCategory = yunChaoAI.carTag;
            }

            // Taxis and police cars count as small and buses as big; armored cars count as middle.
            if (lastCategory.Equals(CarCategory.SmallCar.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[0]);
            }
            else if (lastCategory.Equals(CarCategory.MiddleCar.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[1]);
            }
            else if (lastCategory.Equals(CarCategory.BigCar.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[2]);
            }
            else if (lastCategory.Equals(CarCategory.Taxi.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[0]);
            }
            else if (lastCategory.Equals(CarCategory.Bus.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[2]);
            }
            else if (lastCategory.Equals(CarCategory.PoliceCar.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[0]);
            }
            else if (lastCategory.Equals(CarCategory.ArmoredCar.ToString()))
            {
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z + carLength[1]);
            }
            else
            {
                // An unknown tag adds no gap for the previous car, only the new car's half gap
                // below.
                carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z);
            }


            // Armored cars take the middle half gap, and taxis and police cars take the small one;
            // any other category adds nothing.
            if (curCategory.Equals(CarCategory.BigCar.ToString()) || curCategory.Equals(CarCategory.Bus.ToString()))
            {
                carVector = new Vector3(carVector.x, carVector.y, carVector.z + carLength[2] * 0.5f);
            }
            else if (curCategory.Equals(CarCategory.MiddleCar.ToString()) || curCategory.Equals(CarCategory.ArmoredCar.ToString()))
            {
                carVector = new Vector3(carVector.x, carVector.y, carVector.z + carLength[1] * 0.5f);
            }
            else if (curCategory.Equals(CarCategory.SmallCar.ToString()) || curCategory.Equals(CarCategory.Taxi.ToString()) || curCategory.Equals(CarCategory.PoliceCar.ToString()))
            {
                carVector = new Vector3(carVector.x, carVector.y, carVector.z + carLength[0] * 0.5f);
            }

        }
        else
        {
            carVector = new Vector3(curCarPositionX, carHeight, lastObj.transform.position.z);
        }

        return carVector;
    }

    /// <summary>
    /// 将已经完成的car，丢掉缓存
    /// </summary>
    /// <param name="objectID">Object I.</param>
    public void LostCarCacheByID(int objectID)
    {
        // Marks the car idle so GetGameObject can reuse it; an unknown ID is ignored. Releasing a
        // police or armored car clears its flag, so the other kind can be rolled again.
        if (carCacheDictionary.ContainsKey(objectID))
        {
            carCacheDictionary[objectID].isUsed = false;
            if (carCacheDictionary[objectID].category.Equals(CarCategory.PoliceCar.ToString()))
            {
                isPolice = false;
            }
            else if (carCacheDictionary[objectID].category.Equals(CarCategory.ArmoredCar.ToString()))
            {
                isYunChao = false;
            }

        }
    }

    /// <summary>
    /// 摧毁车子
    /// </summary>
    /// <returns>The car cache by I.</returns>
    /// <param name="objectID">Object I.</param>
    public bool DestoryCarCacheByID(int objectID)
    {
        // The current lastObj is never dropped, because the spawn chain depends on it; its
        // position is saved instead so JudgeLastObjIsDestory can bring it back. Only the
        // dictionary entry is removed here, and the result is true only when an entry was removed.
        if (lastObj.GetInstanceID() != objectID)
        {
            if (carCacheDictionary.ContainsKey(objectID))
            {
                return carCacheDictionary.Remove(objectID);
            }
        }
        else
        {
            oriLastObjPosition = lastObj.transform.position;
        }

        return false;

    }

    /// <summary>
    /// 摧毁临时车子，公交车、出租车
    /// </summary>
    /// <returns><c>true</c>, if special cache by I was destoryed, <c>false</c> otherwise.</returns>
    /// <param name="objectID">Object I.</param>
    public bool DestorySpecialCacheByID(int objectID)
    {
        if (lastObj.GetInstanceID() != objectID)
        {
            // Requires the ID in both caches; once both membership checks pass, both removals
            // succeed and the method returns true.
            if (carCacheDictionary.ContainsKey(objectID) && specialCacheDictionary.ContainsKey(objectID))
            {
                if (carCacheDictionary.Remove(objectID) && specialCacheDictionary.Remove(objectID))
                {
                    return true;
                }
            }
        }
        else
        {
            oriLastObjPosition = lastObj.transform.position;
        }

        return false;
    }

    /// <summary>
    /// 摧毁所有已经生成的车
    /// </summary>
    public void DestoryALlCar()
    {
        // Pauses spawning, then deactivates every pooled car and marks each one idle.
        isPause = true;
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            carCacheDictionary[kvp.Key].gameObject.SetActive(false);
            carCacheDictionary[kvp.Key].isUsed = false;
        }
    }

    /// <summary>
    /// 回复所有的车
    /// </summary>
    public void RecoveryAllCar()
    {
        // Unpauses, then reactivates every pooled car and marks each idle so it can be reused.
        isPause = false;
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            carCacheDictionary[kvp.Key].gameObject.SetActive(true);
            carCacheDictionary[kvp.Key].isUsed = false;
            // Runs after each activation, so lastObj ends inactive even though it is in the pool.
            // It is parked minDistance ahead of the motorbike: with the motorbike at z 500 it goes
            // to 660, and TimerTask adds no budget until the gap drops below 160.
            lastObj.SetActive(false);
            lastObj.transform.position = new Vector3(lastObj.transform.position.x, lastObj.transform.position.y, ComponentFactory.motoManager.motoControl.GetCurPosition().z + minDistance);
        }
    }

    /// <summary>
    /// 判断是否该车和之前的车是否重合，BossMotor优先级最高
    /// </summary>
    /// <param name="minZ">Minimum z.</param>
    /// <param name="maxZ">Max z.</param>
    public List<GameObject> FindIsRepeat(float minZ, float maxZ)
    {
        // Collects in-use cars whose z lies strictly between minZ and maxZ; cars exactly on either
        // bound are left out.
        List<GameObject> gameObjectList = new List<GameObject>();

        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            if (carCacheDictionary[kvp.Key].isUsed)
            {
                GameObject gameObject = carCacheDictionary[kvp.Key].gameObject;
                float carMinZ = gameObject.transform.position.z;//前车一般为1米中间
                if (carMinZ < maxZ && carMinZ > minZ)
                {
                    gameObjectList.Add(gameObject);
                }
            }
        }

        return gameObjectList;
    }

    /// <summary>
    /// 判断是否该车和之前的车是否重合，这个只针对中小长型车，BossMotor优先级最高
    /// </summary>
    /// <param name="minZ">Minimum z.</param>
    /// <param name="maxZ">Max z.</param>
    /// <param name="positionX">Position x.</param>
    /// <param name="curCategory">当前车的类型.</param>
    /// <param name="objId">车的ID.</param>
    public int FindIsRepeatForCommon(float minZ, float maxZ, float positionX, string curCategory, int objId)
    {

        // Result codes: 0 means either side is free, 1 means left, 2 means right, and -1 means
        // neither. The outermost lanes can turn only inward, and only when that lane is free.
        bool leftCheck = true;
        bool rightCheck = true;

        // The outermost lanes are at x ±5, so a car there can turn only inward.
        if (positionX >= 5f)
        {
            rightCheck = false;//向左转
        }

        if (positionX <= -5f)
        {
            leftCheck = false;//向右转
        }

        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            if (carCacheDictionary[kvp.Key].isUsed)//如果是使用切过的
            {

                // Skips the asking car so it never blocks itself.
                if (kvp.Key == objId)
                {
                    continue;
                }

                GameObject carObj = carCacheDictionary[kvp.Key].gameObject;//游戏对象
                float carMinZ = carObj.transform.position.z;//前车一般为1米中间
                string decodeCategory = carCacheDictionary[kvp.Key].category;//判断种类

                // Police and armored cars match none of the branches below, so their far end stays
                // at 0.
                float carMaxZ = 0;//后车一般为3米后边

                if (decodeCategory.Equals(CarCategory.BigCar.ToString()) || decodeCategory.Equals(CarCategory.Bus.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[2] / 2;
                }
                else if (decodeCategory.Equals(CarCategory.MiddleCar.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[1] / 2;
                }
                else if (decodeCategory.Equals(CarCategory.SmallCar.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[0] / 2;
                }
                else if (decodeCategory.Equals(CarCategory.Taxi.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[0] / 2;
                }

                string searchCategory = string.Empty;//搜索车的种类，当该车在后车范围之内则取该后车的种类，否则取该车的种类

                // When the asking car's far end is level with or beyond the other car's far end,
                // the asking car's category sets the overlap threshold; otherwise the other car's
                // does.
                if (maxZ >= carMaxZ)
                {
                    searchCategory = curCategory;//取当前车的种类
                }
                else
                {
                    searchCategory = decodeCategory;//取后车种类
                }

                if (JudgeRepeat(maxZ, carMaxZ, searchCategory))
                {
                    // Only a neighbour exactly one lane away counts: an x difference of +2.5
                    // blocks the right side and −2.5 the left. Example: asking car at 0 and
                    // neighbour at 2.5 gives 1, so rightCheck is cleared; a car between lanes
                    // matches neither.
                    if ((carObj.transform.position.x - positionX) / 2.5f == 1)
                    {
                        rightCheck = false;
                    }
                    if ((carObj.transform.position.x - positionX) / 2.5f == -1)
                    {
                        leftCheck = false;
                    }
                }
            }
        }

        if (rightCheck && leftCheck)
        {
            return 0;
        }
        else if (rightCheck && !leftCheck)
        {
            return 2;
        }
        else if (!rightCheck && leftCheck)
        {
            return 1;
        }

        return -1;

    }

    /// <summary>
    /// 判断是否该车和之前的车是否重合
    /// </summary> 
    /// <param name="targetMax">当前车的最大值.</param>
    /// <param name="currentMax">blocking车的最大值</param>
    /// <param name="category">blocking车的种类.</param>
    private bool JudgeRepeat(float targetMax, float currentMax, string category)
    {
        // Distance between the two far ends, compared with a per-category threshold: small and
        // taxi 2.5 × 2 = 5, middle 4 × 1.5 = 6, big and bus 8 × 1.2 = 9.6. Other categories never
        // overlap. Example: ends at 110 and 104 give space 6, which overlaps only for big or bus.
        float space = Mathf.Abs(Mathf.Max(targetMax, currentMax) - Mathf.Min(targetMax, currentMax));
        if (category.Equals(CarCategory.SmallCar.ToString()))
        {
            if (space < carLength2[0] * 2)
            {
                return true;
            }
        }
        else if (category.Equals(CarCategory.MiddleCar.ToString()))
        {
            if (space < carLength2[1] * 1.5f)
            {
                return true;
            }
        }
        else if (category.Equals(CarCategory.BigCar.ToString()) || category.Equals(CarCategory.Bus.ToString()))
        {
            if (space < carLength2[2] * 1.2f)
            {
                return true;
            }
        }
        else if (category.Equals(CarCategory.Taxi.ToString()))
        {
            if (space < carLength2[0] * 2)
            {
                return true;
            } 
        }

        return false;
    }

    /// <summary>
    /// 判断出租车变道
    /// </summary>
    /// <returns>Left orRight.0表示中间，1表示左边，2表示右边. </returns>
    /// <param name="curPosition">Current position.</param>
    /// <param name="objId">X index.</param>
    public int FindIsRepeatFormTaxi(Vector3 curPosition, int objId)
    {
        bool leftCheck = true;
        bool rightCheck = true;

        // The taxi's far end is taken as z + 4, half the long-car length, whatever the taxi's own
        // size.
        float maxZ = curPosition.z + carLength2[2] / 2;

        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            if (kvp.Value.isUsed)//如果是使用切过的
            {
                if (kvp.Key == objId)
                {
                    continue;
                }

                float xSpace = kvp.Value.gameObject.transform.position.x - curPosition.x;

                // Unlike FindIsRepeatForCommon, any car whose x difference falls in [−2.5, 0)
                // blocks the left and any in (0, 2.5] blocks the right, so cars between lanes
                // count too.
                if (xSpace >= -2.5f && xSpace < 0)
                {
                    if (JudgeCarTurn(carCacheDictionary[kvp.Key], maxZ))
                    {
                        leftCheck = false;
                    }
                }
                if (xSpace <= 2.5f && xSpace > 0)
                {
                    if (JudgeCarTurn(carCacheDictionary[kvp.Key], maxZ))
                    {
                        rightCheck = false;
                    }
                }
            }
        }

        if (rightCheck && leftCheck)
        {
            // The lanes at 0 and ±2.5 lie inside ±3.9, so both turns are allowed; the lane at −5
            // can only turn right (2) and the lane at +5 only left (1). An x outside ±6.5 falls
            // through to −1.
            if (curPosition.x > -3.9f && curPosition.x < 3.9f)//当大于0米的时候可以进行左右转
            {
                return 0; //可以左右转
            }
            else
            {
                if (curPosition.x > -6.5f && curPosition.x <= -3.9f)//在第2车道上
                {
                    return 2; //不可以向左转，但可以向右转
                }
                else if (curPosition.x >= 3.9f && curPosition.x < 6.5f)//在第4车道上
                {
                    return 1; //不可以向右转，但可以向左转
                }
            }
        }
        else
        {
            if (rightCheck && !leftCheck)
            {
                // Only the right is free, but a taxi already on the +5 lane cannot go right, so
                // neither turn is possible.
                if (curPosition.x >= 3.9f && curPosition.x < 6.5f)//第四车道和第五车道
                {
                    return -1;//向左向右都不可转 
                }
                else
                {
                    return 2;
                }
            }
            else if (!rightCheck && leftCheck)
            {
                // Only the left is free, but a taxi already on the −5 lane cannot go left.
                if (curPosition.x > -6.5f && curPosition.x <= -3.9f)//第0车道和第二车道
                {
                    return -1;//向左向右都不可转 
                }
                else
                {
                    return 1;//向左
                }
            }
            else
            {
                return -1;//向左向右都不可转
            }
        }

        return -1;
    }

    /// <summary>
    /// 判断车辆和前方的出租车是否发生重合
    /// </summary>
    /// <returns>The repeat taxi.</returns>
    /// <param name="curNext">Current next.</param>
    /// <param name="curPosition">Current position.</param>
    /// <param name="objId">Object identifier.</param>
    public int FindNextRepeatTaxi(float curNext, Vector3 curPosition, int objId,int leftOrRight)
    {
        // Uses the small-car half length for the asking car's far end. Only other in-use taxis are
        // checked: one that overlaps and whose recorded next lane equals curNext returns −1;
        // otherwise leftOrRight passes through unchanged.
        float carMinZ = curPosition.z + carLength2[0] / 2;

        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            if (kvp.Value.isUsed)//如果是使用过的
            {
                if (kvp.Key == objId)
                {
                    continue;
                }

                if (kvp.Value.category.Equals(CarCategory.Taxi.ToString()))
                {
                    if (JudgeCarTurn(kvp.Value, carMinZ))
                    {
                        if (nextCacheDictionary.ContainsKey(kvp.Key))
                        {
                            if (nextCacheDictionary[kvp.Key] == curNext)
                            {
                                return -1;
                            }
                        }
                    }
                }
            }
        }

        return leftOrRight;
    }

    /// <summary>
    /// 判断对象是否发生重合
    /// </summary>
    /// <param name="objConfig">Object config.</param>
    /// <param name="maxZ">Max z.</param>
    private bool JudgeCarTurn(GameObjectConfig objConfig, float maxZ)
    {
        // Works out the other car's far end and applies JudgeRepeat to it and maxZ. The threshold
        // is the taxi's when maxZ is at or beyond that end, and the other car's category
        // otherwise. Police and armored cars keep a far end of 0.
        GameObject curObj = objConfig.gameObject;
        float curCarMinZ = curObj.transform.position.z;//前车一般为1米中间
        string decodeCategory = objConfig.category;//判断种类

        float curCarMaxZ = 0;//后车一般为3米后边

        if (decodeCategory.Equals(CarCategory.BigCar.ToString()))
        {
            curCarMaxZ = curCarMinZ + carLength2[2] / 2;
        }
        else if (decodeCategory.Equals(CarCategory.MiddleCar.ToString()))
        {
            curCarMaxZ = curCarMinZ + carLength2[1] / 2;
        }
        else if (decodeCategory.Equals(CarCategory.SmallCar.ToString()))
        {
            curCarMaxZ = curCarMinZ + carLength2[0] / 2;
        }
        else if (decodeCategory.Equals(CarCategory.Taxi.ToString()))
        {
            curCarMaxZ = curCarMinZ + carLength2[0] / 2;
        }
        else if (decodeCategory.Equals(CarCategory.Bus.ToString()))
        {
            curCarMaxZ = curCarMinZ + carLength2[2] / 2;
        }

        string searchCategory = string.Empty;//搜索车的种类，当该车在后车范围之内则取该后车的种类，否则取该车的种类

        if (maxZ >= curCarMaxZ)
        {
            searchCategory = CarCategory.Taxi.ToString();//取当前车的种类
        }
        else
        {
            searchCategory = decodeCategory;//取后车种类
        }
        ;

        if (JudgeRepeat(maxZ, curCarMaxZ, searchCategory))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 当下一轮的时候判断小车的左右变道，重合问题
    /// </summary>
    /// <returns><c>true</c>, if is pepeat for common next was finded, <c>false</c> otherwise.</returns>
    /// <param name="minZ">Minimum z.</param>
    /// <param name="maxZ">Max z.</param>
    /// <param name="positionX">Position x.</param>
    /// <param name="leftOrRight">Left or right.</param>
    /// <param name="curCategory">Current category.</param>
    /// <param name="objId">Object identifier.</param>
    public bool FindIsPepeatForCommonNext(float minZ, float maxZ, float positionX, int leftOrRight, string curCategory, int objId)
    {

        // True when an overlapping in-use car has a recorded next lane equal to the lane this car
        // wants. With leftOrRight 1 that lane is positionX − 2.5 and with 2 it is positionX + 2.5;
        // other values never match. Example: positionX 2.5 turning left looks for a next lane of
        // 0.
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            if (carCacheDictionary[kvp.Key].isUsed)//如果是使用切过的
            {
                if (kvp.Key == objId)
                {
                    continue;
                }

                GameObject carObj = carCacheDictionary[kvp.Key].gameObject;//游戏对象

                float carMinZ = carObj.transform.position.z;//前车一般为1米中间
                string decodeCategory = carCacheDictionary[kvp.Key].category;//判断种类

                float carMaxZ = 0;//后车一般为3米后边

                if (decodeCategory.Equals(CarCategory.BigCar.ToString()) || decodeCategory.Equals(CarCategory.Bus.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[2] / 2;
                }
                else if (decodeCategory.Equals(CarCategory.MiddleCar.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[1] / 2;
                }
                else if (decodeCategory.Equals(CarCategory.SmallCar.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[0] / 2;
                }
                else if (decodeCategory.Equals(CarCategory.Taxi.ToString()))
                {
                    carMaxZ = carMinZ + carLength2[0] / 2;
                }

                string searchCategory = string.Empty;//搜索车的种类，当该车在后车范围之内则取该后车的种类，否则取该车的种类

                if (maxZ >= carMaxZ)
                {
                    searchCategory = curCategory;//取当前车的种类
                }
                else
                {
                    searchCategory = decodeCategory;//取后车种类
                }
                ;

                if (JudgeRepeat(maxZ, carMaxZ, searchCategory) && nextCacheDictionary.ContainsKey(carObj.GetInstanceID()))
                {
                    switch (leftOrRight)
                    {
                        case 1:
                            if (nextCacheDictionary[carObj.GetInstanceID()] == positionX - 2.5f)
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (nextCacheDictionary[carObj.GetInstanceID()] == positionX + 2.5f)
                            {
                                return true;
                            }
                            break;
                    }
                }
            }
        }
        return false;

    }
    /// <summary>
    /// 是否已经发生剩余的临时车辆，便于时间执行
    /// </summary>
    /// <returns><c>true</c>, if special region was judged, <c>false</c> otherwise.</returns>
    /// <param name="curPosition">Current position.</param>
    public bool JudgeSpecialRegion(Vector3 curPosition)
    {
        // True if any taxi or bus is strictly within 30 units of curPosition along z; at z 400 the
        // window is (370, 430). The state of isUsed is not consulted.
        float minZ = curPosition.z - 30;
        float maxZ = curPosition.z + 30;

        foreach (KeyValuePair<int, GameObject> kvp in specialCacheDictionary)
        {


            if (kvp.Value.transform.position.z > minZ)
            {
                if (kvp.Value.transform.position.z < maxZ)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// BossMotor重要检测场面区间
    /// </summary>
    /// <returns><c>true</c>, if BOSS region was judged, <c>false</c> otherwise.</returns>
    /// <param name="curPosition">Current position.</param>
    public bool JudgeBossRegion(Vector3 curPosition)
    {
        // Only challenge mode has a boss motor to test; other modes return false. The same ±30
        // window is used as in JudgeSpecialRegion.
        if (Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
        {
            float minZ = curPosition.z - 30;
            float maxZ = curPosition.z + 30;

            float BossZ = ComponentFactory.bossManager.bossMotorAI.transform.position.z;

            if (minZ < BossZ && BossZ < maxZ)
            {
                return true;
            }
        }

        return false;
    }




    /// <summary>
    /// 获取对象
    /// </summary>
    /// <param name="category">车辆种类.</param>
    /// <param name="curCarPositionX">当前车X的值.</param>
    /// <param name="lastObj">前一辆车.</param>
    private GameObject GetGameObject(string category, float curCarPositionX, GameObject lastObj)
    {
        // Takes the first idle pooled car of the category. If that car's spot overlaps the boss
        // motor, the method returns null at once instead of trying other pooled cars or creating
        // one.
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            if (kvp.Value.category.Equals(category) && kvp.Value.isUsed == false)
            {
                GameObject gameObject = kvp.Value.gameObject;

                Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

                if (isRepeatCommonAndBossMotor(carVector, kvp.Value.category))
                {
                    return null;
                }

                // The car is marked in use and activated before it is moved onto its spot.
                carCacheDictionary[kvp.Key].isUsed = true;
                carCacheDictionary[kvp.Key].gameObject.SetActive(true);
                gameObject.transform.position = carVector;

                // Retrograde mode uses the identity rotation; otherwise the car is turned 180
                // degrees about y.
                if (Config.isRetrograde)
                {
                    gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }
                else
                {
                    gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                }

                // Reused cars get their collider re-enabled, and their trigger mode follows the
                // current isHidden either way.
                gameObject.GetComponent<BoxCollider>().enabled = true;
                if (isHidden)//无车启动的时候
                {
                    gameObject.GetComponent<BoxCollider>().isTrigger = true;
                }
                else
                {
                    gameObject.GetComponent<BoxCollider>().isTrigger = false;
                }


                if (carCacheDictionary[kvp.Key].category.Equals(CarCategory.SmallCar.ToString()) || carCacheDictionary[kvp.Key].category.Equals(CarCategory.MiddleCar.ToString()) || carCacheDictionary[kvp.Key].category.Equals(CarCategory.BigCar.ToString()))
                {
                    // All three ordinary sizes share CommonAI; each category calls setFirst(true)
                    // on its own AI component.
                    gameObject.GetComponent<CommonAI>().setFirst(true);
                }
                else if (carCacheDictionary[kvp.Key].category.Equals(CarCategory.Taxi.ToString()))
                {
                    gameObject.GetComponent<TaxiAI>().setFirst(true);
                }
                else if (carCacheDictionary[kvp.Key].category.Equals(CarCategory.Bus.ToString()))
                {
                    gameObject.GetComponent<BusAI>().setFirst(true);
                }
                else if (carCacheDictionary[kvp.Key].category.Equals(CarCategory.PoliceCar.ToString()))
                {
                    gameObject.GetComponent<PoliceCommonAI>().setFirst(true);
                }
                else if (carCacheDictionary[kvp.Key].category.Equals(CarCategory.ArmoredCar.ToString()))
                {
                    gameObject.GetComponent<YunChaoAI>().setFirst(true);
                }

                return gameObject;
            }
        }

        //如果有空闲车辆，就不再执行下面的代码了

        //这种表现形式可以保证对象池中不会有null对象
        if (category.Equals(CarCategory.SmallCar.ToString()))
        {
            // The spot is checked before any prefab is loaded, so a rejected spot creates nothing.
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            // An even roll of 0 to 99 picks the smallCar prefab and an odd roll picks smallCar2,
            // 50 values each; both are tagged SmallCar.
            int RandNumber = UnityEngine.Random.Range(0, 100);

            if (RandNumber % 2 == 0)
            {
                GameObject prefab = Resources.Load<GameObject>("Cars/smallCar");
                GameObject go;

                if (Config.isRetrograde)
                {
                    go = Instantiate(prefab, carVector, Quaternion.Euler(Vector3.zero)) as GameObject;
                }
                else
                {
                    // Outside retrograde mode the prefab's own rotation is kept.
                    go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;
                }

                // The skin is set on the first material of the child mesh that has the same name
                // as the prefab.
                go.transform.FindChild("smallCar").GetComponent<MeshRenderer>().materials[0].mainTexture = smallCarTextures[GetCarColor()];
                // The AI component is added at runtime and given its carTag, which GetCarVector
                // later reads to size the gap behind this car.
                CommonAI commonAI = go.AddComponent<CommonAI>();
                commonAI.carTag = CarCategory.SmallCar.ToString();
                // New cars change their trigger only when isHidden is true; otherwise the prefab's
                // collider setting is kept.
                if (isHidden)
                {
                    go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
                }
                return go;
            }
            else
            {
                GameObject prefab = Resources.Load<GameObject>("Cars/smallCar2");
                GameObject go;

                if (Config.isRetrograde)
                {
                    go = Instantiate(prefab, carVector, Quaternion.Euler(Vector3.zero)) as GameObject;
                }
                else
                {
                    go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;
                }

                go.transform.FindChild("smallCar2").GetComponent<MeshRenderer>().materials[0].mainTexture = smallCar2Textures[GetCarColor()];

                CommonAI commonAI = go.AddComponent<CommonAI>();
                commonAI.carTag = CarCategory.SmallCar.ToString();
                if (isHidden)
                {
                    go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
                }
                return go;
            }

        }
        else if (category.Equals(CarCategory.MiddleCar.ToString()))
        {
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            GameObject prefab = Resources.Load<GameObject>("Cars/middleCar");
            GameObject go;

            if (Config.isRetrograde)
            {
                go = Instantiate(prefab, carVector, Quaternion.Euler(Vector3.zero)) as GameObject;
            }
            else
            {
                go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;
            }

            go.transform.FindChild("middleCar").GetComponent<MeshRenderer>().materials[0].mainTexture = normalCarTextures[GetCarColor()];
            CommonAI commonAI = go.AddComponent<CommonAI>();
            commonAI.carTag = CarCategory.MiddleCar.ToString();
            if (isHidden)
            {
                go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
            }

            return go;

        }
        else if (category.Equals(CarCategory.BigCar.ToString()))
        {
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            GameObject prefab = Resources.Load<GameObject>("Cars/bigCar");
            GameObject go;

            if (Config.isRetrograde)
            {
                go = Instantiate(prefab, carVector, Quaternion.Euler(Vector3.zero)) as GameObject;
            }
            else
            {
                go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;
            }

            // Big cars get no skin texture.
            CommonAI commonAI = go.AddComponent<CommonAI>();
            commonAI.carTag = CarCategory.BigCar.ToString();
            if (isHidden)
            {
                go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
            }

            return go;

        }
        else if (category.Equals(CarCategory.Taxi.ToString()))
        {
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            GameObject prefab = Resources.Load<GameObject>("Cars/TaxiCar");
            GameObject go;

            if (Config.isRetrograde)
            {
                go = Instantiate(prefab, carVector, Quaternion.Euler(Vector3.zero)) as GameObject;
            }
            else
            {
                go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;
            }

            TaxiAI taxiAI = go.AddComponent<TaxiAI>();
            taxiAI.carTag = CarCategory.Taxi.ToString();
            if (isHidden)
            {
                go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
            }
            return go;
        }
        else if (category.Equals(CarCategory.Bus.ToString()))
        {
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            GameObject prefab = Resources.Load<GameObject>("Cars/Bus");
            GameObject go;

            if (Config.isRetrograde)
            {
                go = Instantiate(prefab, carVector, Quaternion.Euler(Vector3.zero)) as GameObject;
            }
            else
            {
                go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;
            }

            BusAI busAI = go.AddComponent<BusAI>();
            busAI.carTag = CarCategory.Bus.ToString();
            if (isHidden)
            {
                go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
            }
            return go;
        }
        else if (category.Equals(CarCategory.PoliceCar.ToString()))
        {
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            GameObject prefab = Resources.Load<GameObject>("Cars/Copcar");
            // Police and armored cars are created with the prefab rotation whatever
            // Config.isRetrograde says; RandomPolice never fires in retrograde mode.
            GameObject go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;

            PoliceCommonAI policeCommonAI = go.AddComponent<PoliceCommonAI>();
            policeCommonAI.carTag = CarCategory.PoliceCar.ToString();
            if (isHidden)
            {
                go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
            }
            return go;
        }
        else if (category.Equals(CarCategory.ArmoredCar.ToString()))
        {
            Vector3 carVector = GetCarVector(category, curCarPositionX, lastObj);

            //先检测此为止是否能生成车辆
            if (isRepeatCommonAndBossMotor(carVector, category))
            {
                return null;
            }

            GameObject prefab = Resources.Load<GameObject>("Cars/ArmoredCar");
            GameObject go = Instantiate(prefab, carVector, prefab.transform.rotation) as GameObject;

            YunChaoAI yunChaoAI = go.AddComponent<YunChaoAI>();
            yunChaoAI.carTag = CarCategory.ArmoredCar.ToString();
            if (isHidden)
            {
                go.GetComponent<BoxCollider>().isTrigger = true;//无车状态下
            }
            return go;
        }

        // An unknown category yields null, so Update returns without spawning.
        return null;
    }

    /// <summary>
    /// 检测该位置是否与Boss重合
    /// </summary>
    /// <returns><c>true</c>, if common position is repeat, <c>false</c> otherwise.</returns>
    /// <param name="commonPosition">Common position.</param>
    /// <param name="category">Category.</param>
    private bool isRepeatCommonAndBossMotor(Vector3 commonPosition, string category)
    {
        // Only challenge mode has a boss. The new car spans z ± half its length, and the spot is
        // rejected when the boss's z lies strictly inside that span; e.g. a small car at z 300
        // spans (298.75, 301.25).
        if (Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
        {
            float minZ = 0;
            float maxZ = 0;

            float BossZ = ComponentFactory.bossManager.bossMotorAI.transform.position.z;

            if (category.Equals(CarCategory.BigCar.ToString()) || category.Equals(CarCategory.Bus.ToString()))
            {
                minZ = commonPosition.z - carLength2[2] / 2;
                maxZ = commonPosition.z + carLength2[2] / 2;
            }
            else if (category.Equals(CarCategory.MiddleCar.ToString()))
            {
                minZ = commonPosition.z - carLength2[1] / 2;
                maxZ = commonPosition.z + carLength2[1] / 2;
            }
            else if (category.Equals(CarCategory.SmallCar.ToString()))
            {
                minZ = commonPosition.z - carLength2[0] / 2;
                maxZ = commonPosition.z + carLength2[0] / 2;
            }
            else if (category.Equals(CarCategory.Taxi.ToString()))
            {
                minZ = commonPosition.z - carLength2[0] / 2;
                maxZ = commonPosition.z + carLength2[0] / 2;
            }
            else if (category.Equals(CarCategory.PoliceCar.ToString()))
            {
                minZ = commonPosition.z - carLength2[0] / 2;
                maxZ = commonPosition.z + carLength2[0] / 2;
            }
            else if (category.Equals(CarCategory.ArmoredCar.ToString()))
            {
                minZ = commonPosition.z - carLength2[1] / 2;
                maxZ = commonPosition.z + carLength2[1] / 2;
            }
            else
            {
                minZ = commonPosition.z - carLength2[0] / 2;
                maxZ = commonPosition.z + carLength2[0] / 2;
            }

            if (minZ < BossZ && BossZ < maxZ)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 检测该位置是否与Special重合
    /// </summary>
    /// <returns><c>true</c>, if common and special was judged, <c>false</c> otherwise.</returns>
    /// <param name="commonPosition">Common position.</param>
    /// <param name="category">Category.</param>
    /// <param name="lastObj">Last object.</param>
    private bool isRepeatCommonAndSpecial(Vector3 commonPosition, string category, GameObject lastObj)
    {

        // Far end of the new car; police and armored cars leave it at 0.
        float carMaxZ = 0;//后车一般为3米后边

        if (category.Equals(CarCategory.BigCar.ToString()))
        {
            carMaxZ = commonPosition.z + carLength2[2] / 2;
        }
        else if (category.Equals(CarCategory.MiddleCar.ToString()))
        {
            carMaxZ = commonPosition.z + carLength2[1] / 2;
        }
        else if (category.Equals(CarCategory.SmallCar.ToString()))
        {
            carMaxZ = commonPosition.z + carLength2[0] / 2;
        }
        else if (category.Equals(CarCategory.Taxi.ToString()))
        {
            carMaxZ = commonPosition.z + carLength2[0] / 2;
        }


        foreach (KeyValuePair<int, GameObject> kvp in specialCacheDictionary)
        {
            // Each special car's reference point is its z plus half the short-car length.
            float carMinZ = kvp.Value.transform.position.z + carLength2[0] / 2;//前车一般为1米中间

            string searchCategory = string.Empty;//搜索车的种类，当该车在后车范围之内则取该后车的种类，否则取该车的种类

            if (carMinZ >= carMaxZ)
            {
                searchCategory = CarCategory.Taxi.ToString();//取当前车的种类
            }
            else
            {
                searchCategory = category;//取后车种类
            }

            // On an overlap the new position is written to lastObj and true is returned; with no
            // special cars the result is false.
            if (JudgeRepeat(carMinZ, carMaxZ, category))
            {
                //不进行生成
                //还原车辆位置

                lastObj.transform.position = commonPosition;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 时间任务
    /// </summary>
    private void TimerTask()
    {
        // The body runs at most once per intervalTime. Example: motorbike at z 500 and lastObj at
        // 620 gives a gap of 120 < 160, so 4 × motorLevel cars are added to the budget.
        if (Time.time - gameTime > intervalTime)
        {
            //当多一个摩托车启动的时候多一定翻倍单元模式，具体参数需要实验整定
            if (lastObj.transform.position.z - ComponentFactory.motoManager.motoControl.GetCurPosition().z < minDistance)
            {
                totalCount += generationCount * motorLevel;
            }

            //难度时间到达之后进行
            if (ComponentFactory.motoManager.motoControl.GetCurPosition().z > 1000)
            {
                // Between z 1000 and 3000 the normal gaps apply and beyond 3000 the difficult
                // ones; at exactly 3000 nothing changes. carLength is repointed to the shared
                // array rather than copied.
                if (ComponentFactory.motoManager.motoControl.GetCurPosition().z < 3000)
                {
                    carLength = carLengthNormal;
                }
                else if (ComponentFactory.motoManager.motoControl.GetCurPosition().z > 3000)
                {
                    carLength = carLengthDifficult;
                }
            }

            // Reset only after a run, so a frame that skips the body keeps the old timestamp.
            gameTime = Time.time;
        }
    }


    /// <summary>
    /// 候选对象对
    /// </summary>
    class CandidatePair
    {
        /// <summary>
        /// Bounds are inclusive at both ends in the queries below, so neighbouring pairs share
        /// their boundary value.
        /// </summary>
        public string Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }
    /// <summary>
    /// Same bucket shape as CandidatePair with an int result, used for skin indices.
    /// </summary>
    class CandidatePair2
    {
        public int Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }

    /// <summary>
    /// 随机小车
    /// </summary>
    /// <returns>小车，中车，大车</returns>
    private string GetCarCategory()
    {
        // Rand is 0 to 107. Because the bounds are inclusive and First takes the earliest match,
        // the shares are small 0–70 (71 of 108), middle 71–95 (25), big 96–100 (5), taxi 101–105
        // (5) and bus 106–107 (2).
        int Rand;
        //随机范围是0,1...107

        List<CandidatePair> values = new List<CandidatePair>()
        {
            new CandidatePair(){Value = CarCategory.SmallCar.ToString(), Min=0,Max=70},//小车
            new CandidatePair(){Value = CarCategory.MiddleCar.ToString(), Min=70,Max=95},//中车
            new CandidatePair(){Value = CarCategory.BigCar.ToString(), Min=95,Max=100},//大车
            new CandidatePair(){Value = CarCategory.Taxi.ToString(), Min=100,Max=105}, //出租车
            new CandidatePair(){Value = CarCategory.Bus.ToString(), Min=105,Max=108} //公交车
        };

        do
        {
            // The hash can be negative, and C# % keeps the sign of the dividend, so negative
            // results are redrawn.
            Rand = System.Guid.NewGuid().GetHashCode() % 108;

        } while (Rand < 0);

        var result = from cp in values where Rand >= cp.Min && Rand <= cp.Max select cp.Value;

        // Every value from 0 to 107 falls in some bucket, so First always finds one.
        return result.First();

    }

    /// <summary>
    /// 当随机的时候检测然后产生一个车辆
    /// </summary>
    /// <returns><c>true</c>, if police was randomed, <c>false</c> otherwise.</returns>
    private bool RandomPolice()
    {
        // Needs normal mode, no retrograde, a passed distance threshold and no active armored car;
        // any missing condition leaves all state unchanged.
        if (Config.gameMode.Equals(GameMode.NormalMode.ToString()))
        {
            if (!Config.isRetrograde)
            {
                if (ComponentFactory.motoManager.motoControl.GetCurPosition().z > randomDistance)
                {
                    //已经生成装甲车时不生成警车
                    if (!isYunChao)
                    {
                        int RandNumber = UnityEngine.Random.Range(0, 100);

                        // The threshold advances whether or not the roll succeeds, so each window
                        // gives exactly one roll.
                        lastPoliceDistance = randomDistance;
                        randomDistance = UnityEngine.Random.Range(minPoliceDistance + lastPoliceDistance, maxPoliceDistance + lastPoliceDistance);

                        // Succeeds when the 0 to 99 roll is at least randomValue; at 50 that is 50
                        // of 100 outcomes.
                        if (RandNumber >= randomValue)
                        {
                            randomValue += 25;//下一次警车生成的概率将减少

                            isPolice = true;//产生警车

                            //弹出警车警告
                            ComponentFactory.gameTipsManager.tipsView(DataManger.GetInstance().GetWarning(WarningType.PoliceDiscover));
                            return true;
                        }
                        else
                        {
                            randomValue -= 25;//下一次警车生成的概率将增加
                            return false;
                        }
                    }
                }
            }

        }
        return false;
    }

    /// <summary>
    /// 当随机的时候检测然后产生一个装甲车
    /// </summary>
    /// <returns><c>true</c>, if armored car was randomed, <c>false</c> otherwise.</returns>
    private bool RandomYunChao()
    {
        // Needs challenge mode, a passed distance threshold and no active police car; unlike
        // RandomPolice there is no retrograde condition.
        if (Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
        {

            if (ComponentFactory.motoManager.motoControl.GetCurPosition().z > randomYunChaoDistance)
            {
                if (!isPolice)
                {
                    int RandNumber = UnityEngine.Random.Range(0, 100);

                    lastYunChaoDistance = randomYunChaoDistance;
                    randomYunChaoDistance = UnityEngine.Random.Range(minYunChaoDistance + lastYunChaoDistance, maxYunChaoDistance + lastYunChaoDistance);

                    if (RandNumber >= randomYunChaoValue)
                    {
                        randomYunChaoValue += 25;//下一次装甲车生成的概率将减少
                        isYunChao = true;//产生装甲车

                        //弹出装甲车警告
                        ComponentFactory.gameTipsManager.tipsView(DataManger.GetInstance().GetWarning(WarningType.ArmoredCarDiscover));
                        return true;
                    }
                    else
                    {

                        randomYunChaoValue -= 25;//下一次装甲车生成的概率将增加
                        return false;
                    }



                }
            }
        }
        return false;
    }


    /// <summary>
    /// 随机小车皮肤
    /// </summary>
    private int GetCarColor()
    {
        // Rand is 0 to 89; with inclusive bounds and First, skin 0 takes 0–30 (31 values), skin 1
        // takes 31–60 (30) and skin 2 takes 61–89 (29).
        int Rand;
        //随机范围是0,1...89

        List<CandidatePair2> values = new List<CandidatePair2>()
        {
            new CandidatePair2(){Value = 0, Min=0,Max=30},//皮肤0
            new CandidatePair2(){Value = 1, Min=30,Max=60},//皮肤1
            new CandidatePair2(){Value = 2, Min=60,Max=90}//皮肤2
        };

        do
        {
            // Negative remainders are rejected and redrawn, as in GetCarCategory.
            Rand = System.Guid.NewGuid().GetHashCode() % 90;

        } while (Rand < 0);

        var result = from cp in values where Rand >= cp.Min && Rand <= cp.Max select cp.Value;

        return result.First();

    }

    /// <summary>
    /// 停止所有车辆
    /// </summary>
    public void StopAllCar()
    {

        // Every pooled car is stopped, idle or not, through the first AI component found in the
        // order CommonAI, PoliceCommonAI, TaxiAI, BusAI, YunChaoAI.
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            GameObject lastObj = kvp.Value.gameObject;

            if (lastObj.GetComponent<CommonAI>() != null)
            {
                lastObj.GetComponent<CommonAI>().PoliceStop();
            }
            else if (lastObj.GetComponent<PoliceCommonAI>() != null)
            {
                lastObj.GetComponent<PoliceCommonAI>().PoliceStop();
            }
            else if (lastObj.GetComponent<TaxiAI>() != null)
            {
                lastObj.GetComponent<TaxiAI>().PoliceStop();
            }
            else if (lastObj.GetComponent<BusAI>() != null)
            {
                lastObj.GetComponent<BusAI>().PoliceStop();
            }
            else if (lastObj.GetComponent<YunChaoAI>() != null)
            {
                lastObj.GetComponent<YunChaoAI>().PoliceStop();
            }

        }
    }


    /// <summary>
    /// 暂停所有车辆
    /// </summary>
    public void StopAllCarForSaveMe()
    {

        // Same component order as StopAllCar, calling SaveMeStop on every pooled car.
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            GameObject lastObj = kvp.Value.gameObject;

            if (lastObj.GetComponent<CommonAI>() != null)
            {
                lastObj.GetComponent<CommonAI>().SaveMeStop();
            }
            else if (lastObj.GetComponent<PoliceCommonAI>() != null)
            {
                lastObj.GetComponent<PoliceCommonAI>().SaveMeStop();
            }
            else if (lastObj.GetComponent<TaxiAI>() != null)
            {
                lastObj.GetComponent<TaxiAI>().SaveMeStop();
            }
            else if (lastObj.GetComponent<BusAI>() != null)
            {
                lastObj.GetComponent<BusAI>().SaveMeStop();
            }
            else if (lastObj.GetComponent<YunChaoAI>() != null)
            {
                lastObj.GetComponent<YunChaoAI>().SaveMeStop();
            }

        }
    }

    /// <summary>
    /// 回复所有车辆
    /// </summary>
    public void ResumeAllCarForSaveMe()
    {

        // While the manager is paused nothing resumes, so RecoveryAllCar has to clear isPause
        // first.
        if (!ComponentFactory.carManager.isPause)
        {

            foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
            {
                GameObject lastObj = kvp.Value.gameObject;

                if (lastObj.GetComponent<CommonAI>() != null)
                {
                    lastObj.GetComponent<CommonAI>().SaveMeResume();
                }
                else if (lastObj.GetComponent<PoliceCommonAI>() != null)
                {
                    lastObj.GetComponent<PoliceCommonAI>().SaveMeResume();
                }
                else if (lastObj.GetComponent<TaxiAI>() != null)
                {
                    lastObj.GetComponent<TaxiAI>().SaveMeResume();
                }
                else if (lastObj.GetComponent<BusAI>() != null)
                {
                    lastObj.GetComponent<BusAI>().SaveMeResume();
                }
                else if (lastObj.GetComponent<YunChaoAI>() != null)
                {
                    lastObj.GetComponent<YunChaoAI>().SaveMeResume();
                }
            }
        }
    }

    /// <summary>
    /// 车辆全开区
    /// </summary>
    public void CarAllTriggerTrue()
    {
        // Taxis and buses sit in both caches, so their colliders are set twice with the same
        // value.
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            kvp.Value.gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }

        foreach (KeyValuePair<int, GameObject> kvp in specialCacheDictionary)
        {
            kvp.Value.gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// 车辆全关区
    /// </summary>
    public void CarAllTriggerFalse()
    {
        // Reverses CarAllTriggerTrue for every pooled and special car, whether in use or idle.
        foreach (KeyValuePair<int, GameObjectConfig> kvp in carCacheDictionary)
        {
            kvp.Value.gameObject.GetComponent<BoxCollider>().isTrigger = false;
        }

        foreach (KeyValuePair<int, GameObject> kvp in specialCacheDictionary)
        {
            kvp.Value.gameObject.GetComponent<BoxCollider>().isTrigger = false;
        }
    }

}
