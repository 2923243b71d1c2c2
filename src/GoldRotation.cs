/*
 * Drives one coin: it spins and bobs each frame, is released back to GoldManager once the rider is
 * more than 3 units past it, is pulled toward the rider in FixedUpdate while the magnet is active,
 * and awards gold on contact. isStop freezes all of this after pickup or release, and GoldManager
 * calls start() to clear it when it places the coin again. oriPosition, taken once in Start, is
 * both the bobbing floor and where the coin is put back on release.
 */
using UnityEngine;

public class GoldRotation : MonoBehaviour
{
    private bool isStop;
    /// <summary>
    /// 吸附范围
    /// </summary>
    private float attractionDistance = 12f;
    /// <summary>
    /// Per-physics-step z move during attraction; a positive value moves the coin toward lower z, a
    /// negative one toward higher z.
    /// </summary>
    private float moveZ = 0.9f;
    /// <summary>
    /// Extra height added in Start; GoldManager sets it before Start runs.
    /// </summary>
    public float delay;
    private Vector3 oriPosition;
    /// <summary>
    /// 上下浮动范围
    /// </summary>
    private float upY = 0.3f;
    private bool isUp = true;
    void Start()
    {
        // Captured before the lift, so bobbing is measured from the unlifted height.
        oriPosition = transform.localPosition;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + delay, transform.localPosition.z);
    }

    void Update()
    {
        if (!isStop)
        {
            transform.Rotate(new Vector3(0, 100 * Time.deltaTime, 0));
            UpToDownLoop();

            // 当金币距离主角超过过移动范围3米时，金币回位，并回收
            if (ComponentFactory.motoManager.motoControl.GetCurPosition().z - transform.position.z > 3f)
            {
                transform.localPosition = oriPosition;
                // 魔幻状态不回收金币
                if (!Config.isMagic)
                    ComponentFactory.goldManager.LostGoldCacheByID(gameObject.GetInstanceID());
                // Stops spin, bob, attraction and further release calls until start() is called.
                isStop = true;
            }
        }
    }

    void FixedUpdate()
    {
        if (!isStop)
        {
            if (ComponentFactory.goldManager.isLodestone)
            {
                // 如果引力石可用
                Vector3 curPosition = ComponentFactory.motoManager.motoControl.GetCurPosition();
                float distance = Vector3.Distance(curPosition, transform.position);
                if (distance < attractionDistance)
                {
                    float distanceX = curPosition.x - transform.position.x;
                    // Beyond 7 units sideways the coin is left alone, even inside
                    // attractionDistance.
                    if (distanceX > 7 || distanceX < -7)
                    {
                        // 如果吸附时，金币的x坐标与摩托手的x坐标差超过7时，不吸附
                        return;
                    }
                    float val = curPosition.z - transform.position.z;
                    // Once the rider is ahead, moveZ stays -0.9 so the coin follows forward; only
                    // start() restores 0.9.
                    if (curPosition.z > transform.position.z)
                        moveZ = -0.9f;
                    if (distanceX == 0)
                    {
                        transform.position = new Vector3(curPosition.x, transform.position.y, transform.position.z - moveZ);
                    }
                    else
                    {
                        // Scales the x step so x and z close in proportion. Example: dx 2, val -8
                        // (rider 8 behind), moveZ 0.9 gives tempX -0.225, so x rises 0.225 toward
                        // the rider while z drops 0.9. When val is 0, float division gives an
                        // infinity, but the snap branch below is taken then.
                        float tempX = moveZ * (distanceX / val);
                        // A coin that is further off sideways than along z snaps straight onto the
                        // rider.
                        if (Mathf.Abs(distanceX) > Mathf.Abs(val))
                        {
                            transform.position = curPosition;
                        }
                        else
                        {
                            transform.position = new Vector3(transform.position.x - tempX, transform.position.y, transform.position.z - moveZ);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by GoldManager on every placement; this is separate from Unity's Start.
    /// </summary>
    public void start()
    {
        moveZ = 0.9f;
        isStop = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
        {
            ComponentFactory.gamePlayModel.gold++;
            ComponentFactory.gamePlayModel.statistics_gold++;
            ComponentFactory.soundEffect.CoinsPick();
            if (!Config.isMagic)
            {
                ComponentFactory.gamePlayModel.gold_process++;
                // Every 100 coins picked up outside magic state switch magic on: the 100th sets it
                // and resets the counter to 0, and that coin is still released below because the
                // branch was already chosen.
                if (ComponentFactory.gamePlayModel.gold_process >= 100)
                {
                    Config.isMagic = true;
                    ComponentFactory.gamePlayModel.gold_process = 0;
                }
                ComponentFactory.goldManager.LostGoldCacheByID(gameObject.GetInstanceID());
            }
            else
            {
                // In magic state the coin is hidden rather than returned to the pool, so it stays
                // marked as in use.
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                gameObject.GetComponent<BoxCollider>().enabled = false;
                transform.localPosition = oriPosition;
            }
            isStop = true;
        }
    }

    private void UpToDownLoop()
    {
        if (isUp)
            transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * 0.5f, transform.position.z);
        else
            transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * 0.5f, transform.position.z);

        // Bounces between oriPosition.y and upY above it, moving 0.5 units per second.
        if (transform.position.y > oriPosition.y + upY)
            isUp = false;
        else if (transform.position.y < oriPosition.y)
            isUp = true;
    }
}
