/*
 * Runs one police chase. Start loads five numbered police-car prefabs and creates one exit marker,
 * which it hides. GeneratePolice shuffles the prefabs, spawns one car per prefab in a column along
 * z, then moves the exit just past the last car and shows it. HiddenPolice destroys the spawned
 * cars, hides the exit again and moves the car manager's lastObj past the exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceAI : MonoBehaviour
{
    #region Private Global Variable
    /// <summary>
    /// Live cars spawned by GeneratePolice; HiddenPolice destroys them and empties the list.
    /// </summary>
    private List<GameObject> policeObjs = new List<GameObject>();
    /// <summary>
    /// Source prefabs loaded in Start; GeneratePolice uses their positions as the base for each
    /// spawned car.
    /// </summary>
    private List<GameObject> policePres = new List<GameObject>();
    private List<GameObject> randomList;

    private int total = 5;                              //总个数
    /// <summary>
    /// Gap in z between consecutive spawned cars, and between the last car and the exit.
    /// </summary>
    private int interval = 25;                           //时间间隔

    private GameObject policeExit;
    #endregion

    #region Public Global Variable
    /// <summary>
    /// Z offset added to every car's prefab position in GeneratePolice.
    /// </summary>
    public float lastDistance = 0;
    #endregion

    #region MonoBehaviou Function
    void Start()
    {
        // Loads PolicecObstacle1 to PolicecObstacle{total}, so list index i holds file number i+1.
        for (int i = 1; i <= total; i++)
        {
            GameObject policeObj = Resources.Load("PolicecObstacle/PolicecObstacle" + i) as GameObject;
            policePres.Add(policeObj);
        }
        policeExit = Instantiate(Resources.Load("PolicecObstacle/PoliceObstacleExit")) as GameObject;
        policeExit.SetActive(false);
    }
    #endregion

    #region Self Function
    /// <summary>
    /// 生成警车次序
    /// </summary>
    public void GeneratePolice()
    {

        //列表随机排序
        randomList = GetRandomList<GameObject>(policePres);

        for (int i = 0; i < randomList.Count; i++)
        {
            GameObject obj = Instantiate(randomList[i]) as GameObject;
            // Keeps the prefab's x and y; z gains lastDistance plus i*interval, so with
            // lastDistance 200 the five cars sit 200, 225, 250, 275 and 300 past their own prefab
            // z.
            obj.transform.position = new Vector3(randomList[i].transform.position.x,randomList[i].transform.position.y,randomList[i].transform.position.z+ lastDistance + i *interval);
            policeObjs.Add(obj);
        }

        // The exit goes one more interval past the last car spawned, which after the shuffle is
        // the car from whichever prefab came last.
        policeExit.transform.position = new Vector3(policeExit.transform.position.x, policeExit.transform.position.y, policeObjs[policeObjs.Count - 1].transform.position.z + interval);
        policeExit.SetActive(true);

    }

    /// <summary>
    /// 隐藏警车
    /// </summary>
    public void HiddenPolice()
    {
        if (policeObjs != null)
        {
            // The cars are destroyed and the list cleared, so the next chase starts from none.
            for (int i = 0; i < policeObjs.Count; i++)
            {
                Destroy(policeObjs[i]);
            }
            policeObjs.Clear();
            policeExit.SetActive(false);
            // lastObj is hidden and placed half of minDistance past the exit.
            GameObject lastObj = ComponentFactory.carManager.lastObj;
            lastObj.SetActive(false);
            // Above y 0, the stored original position gets the new z and lastObj takes that whole
            // position; otherwise lastObj keeps its current x and y and only its z changes.
            if (lastObj.transform.position.y > 0)
            {
                ComponentFactory.carManager.oriLastObjPosition = new Vector3(ComponentFactory.carManager.oriLastObjPosition.x, ComponentFactory.carManager.oriLastObjPosition.y, policeExit.transform.position.z + ComponentFactory.carManager.minDistance * 0.5f);
                lastObj.transform.position = ComponentFactory.carManager.oriLastObjPosition;
            }
            else
            {
                lastObj.transform.position = new Vector3(lastObj.transform.position.x, lastObj.transform.position.y, policeExit.transform.position.z + ComponentFactory.carManager.minDistance * 0.5f);
            }
        }
    }

    /// <summary>
    /// 打乱列表位置
    /// </summary>
    /// <param name="inputList"></param>
    /// <returns></returns>
    public List<T> GetRandomList<T>(List<T> inputList)
    {
        T[] inputArray = new T[inputList.Count];
        //将列表中元素从指定的目标数组索引处开始复制到一个指定的一维 System.Array 中。
        inputList.CopyTo(inputArray);

        List<T> tmpList = new List<T>();
        tmpList.AddRange(inputArray);

        List<T> resultList = new List<T>();
        // Seeded with the current millisecond, so the seed lies in 0..999.
        System.Random r = new System.Random(System.DateTime.Now.Millisecond);
        // Each pass removes a random remaining element and appends it, giving a random
        // permutation; the input list is only read.
        while (tmpList.Count > 0)
        {
            int index = r.Next(0, tmpList.Count);

            T obj = tmpList[index];

            tmpList.Remove(obj);

            resultList.Add(obj);
        }
        return resultList;
    }
    #endregion
}
