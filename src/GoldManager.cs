/*
 * Spawns and recycles coins ahead of the rider, and moves the magnet object along with the rider.
 * During gameplay in normal mode outside magic state, Update places a group of coins in one lane.
 * Each coin comes from GetGoldGameObject, which reuses a released pooled coin or instantiates a
 * new one, and Update then records new coins in goldCacheDictionary. Coins hand themselves back
 * through LostGoldCacheByID, which frees their pool slot and lowers groupCount so spawning can
 * resume. StartXitieshi and StopXitieshi toggle isLodestone, which Update and each coin's magnet
 * pull read.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldManager : MonoBehaviour
{
    /// <summary>
    /// Pool keyed by GameObject instance ID; an entry with isUsed false is a released coin that
    /// GetGoldGameObject may hand out again.
    /// </summary>
    private Dictionary<int, GameObjectConfig> goldCacheDictionary = new Dictionary<int, GameObjectConfig>();
    // 金币生成距离
    private float lastDistance = 160f;
    // 两组金币生成距离
    private float interval = 50f;
    // 前后间隔
    private float preGold = 2;
    // 每组金币旋转
    private int goldRotation = 30;
    // 控制金币分布区域
    private float totalCount = 6;
    /// <summary>
    /// Lane X positions; curX is drawn from these at start and again after each finished group.
    /// </summary>
    private float[] randomX = { -5f, -2.5f, 0, 2.5f, 5};
    // 当前的X位置
    private float curX;
    private float motoDistance = 60f;
    /// <summary>
    /// Counts coins currently placed, not groups: each spawned coin adds one and each release
    /// subtracts one.
    /// </summary>
    private int groupCount;
    // 一次出现在地图上的数量
    private int groupLimit = 12;

    /// <summary>
    /// 引力石
    /// </summary>
    public bool isLodestone;
    private GameObject xitieshiObj;
    void Start()
    {
        Config.currentMode = SceneMode.GamePlayMode;
        this.curX = randomX[UnityEngine.Random.Range(0, randomX.Length)];
    }

    void Update()
    {
        if (Config.currentMode == SceneMode.GamePlayMode)
        {
            // The limit is checked once before the loop, so a full group of totalCount coins is
            // placed whenever groupCount is below groupLimit; with groupLimit 12 and groups of 6,
            // a third group waits until at least one coin is released.
            if (Config.gameMode.Equals(GameMode.NormalMode.ToString()) && !Config.isMagic && groupCount < groupLimit)
            {
                for (int i = 0; i < totalCount; i++)
                {
                    // Coins in a group step forward by preGold along z; with lastDistance 160 they
                    // sit at z 160, 162, ... 170.
                    Vector3 position = new Vector3(curX, 0.375f, lastDistance + i * preGold);
                    // Each coin is turned a further goldRotation degrees about Y: 0, 30, ... 150.
                    Quaternion rotation = Quaternion.Euler(new Vector3(0, i * goldRotation, 0));
                    GameObject goldInstance = GetGoldGameObject(position, rotation, i);
                    // Lift that a newly instantiated coin receives in GoldRotation.Start, which
                    // runs after this assignment; front coins get more: 0.3 for the first and 0.05
                    // for the sixth.
                    goldInstance.GetComponent<GoldRotation>().delay = 0.3f / (i + 1);
                    // Only newly instantiated coins are missing here; reused coins already have
                    // their entry.
                    if (!goldCacheDictionary.ContainsKey(goldInstance.GetInstanceID()))
                    {
                        GameObjectConfig poolObj = new GameObjectConfig();
                        poolObj.isUsed = true;
                        poolObj.gameObject = goldInstance;
                        goldCacheDictionary.Add(goldInstance.GetInstanceID(), poolObj);
                    }
                    if (i == totalCount - 1)
                    {
                        // The next group starts interval past the last coin: 170 + 50 = 220.
                        lastDistance = position.z + interval;
                        curX = randomX[UnityEngine.Random.Range(0, randomX.Length)];
                    }
                    groupCount++;
                }
            }
            // Relies on StartXitieshi having created xitieshiObj before it set the flag.
            if (isLodestone)
            {
                Vector3 currentMotoPositon = ComponentFactory.motoManager.motoControl.GetCurPosition();
                // Follows the rider in x and z while keeping the object's own height.
                xitieshiObj.transform.position = new Vector3(currentMotoPositon.x, xitieshiObj.transform.position.y, currentMotoPositon.z);
            }
        }
    }

    /// <summary>
    /// 获取金币
    ///     1，如果丢失金币池中存在，直接取出并设置状态为查看使用状态
    ///     2，获得不存在，生成新对象并添加进对象池	
    /// </summary>
    /// <returns></returns>
    private GameObject GetGoldGameObject(Vector3 position, Quaternion rotation,int i)
    {
        // Linear scan; the first released coin found is reused, otherwise a new one is made.
        foreach (KeyValuePair<int, GameObjectConfig> kv in goldCacheDictionary)
        {
            if (!kv.Value.isUsed)
            {
                kv.Value.isUsed = true;
                kv.Value.gameObject.transform.position = position;
                kv.Value.gameObject.transform.rotation = rotation;
                // Clears the coin's isStop and resets moveZ so it spins, bobs and can be attracted
                // again.
                kv.Value.gameObject.GetComponent<GoldRotation>().start();
                // Re-applies the per-index lift that a fresh coin gets from GoldRotation.Start,
                // because Start does not run again for a pooled object.
                kv.Value.gameObject.transform.position = new Vector3(kv.Value.gameObject.transform.position.x, kv.Value.gameObject.transform.position.y + 0.3f / (i + 1), kv.Value.gameObject.transform.position.z);
                kv.Value.gameObject.SetActive(true);
                // Renderer and collider are switched back on because GoldRotation can turn them
                // off on pickup.
                kv.Value.gameObject.GetComponent<MeshRenderer>().enabled = true;
                kv.Value.gameObject.GetComponent<BoxCollider>().enabled = true;

                return kv.Value.gameObject;
            }
        }

        // Not added to the pool here; Update registers it under its instance ID after this
        // returns.
        UnityEngine.Object prefab = Resources.Load("Item/Coins") as GameObject;
        GameObject instance = Instantiate(prefab, position, rotation) as GameObject;

        instance.GetComponent<GoldRotation>().start();

        return instance;
    }


    /// <summary>
    /// Called by GoldRotation when a coin is collected or left behind; unknown IDs are ignored, and
    /// the entry stays in the dictionary for reuse.
    /// </summary>
    public void LostGoldCacheByID(int objID)
    {
        if (goldCacheDictionary.ContainsKey(objID))
        {
            goldCacheDictionary[objID].isUsed = false;
            goldCacheDictionary[objID].gameObject.SetActive(false);
            groupCount--;
        }
    }
    /// <summary>
    /// 启动引力石
    /// </summary>
    public void StartXitieshi()
    {
        if (xitieshiObj == null)
        {
            // First use creates the magnet object from resources; later uses only show it again.
            xitieshiObj = Instantiate(Resources.Load("Item/" + "xitieshi")) as GameObject;
        }
        else
        {
            // 如果Obj存在，重新显示地图上的显示
            xitieshiObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
        }
        isLodestone = true;
    }
    public void StopXitieshi()
    {
        // The object is kept and only its first child's renderer hidden, so StartXitieshi can show
        // it again.
        if (xitieshiObj != null)
            xitieshiObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        isLodestone = false;
    }
}
