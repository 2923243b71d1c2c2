/*
 * Shows floating reward labels when obstacles are hit. Start loads the label prefab and scales the
 * layout values by screen height relative to 768. Start must run before the first CrashObstacles
 * call. Each call picks a random amount for the reward type and spawns a label at a cycling height
 * that slides in from the left. The call returns the same signed amount the label shows.
 */
using UnityEngine;
using System.Xml.Serialization;

public class RewardManger : MonoBehaviour
{
    private GameObject rewardObject;
    private float height = 100;
    private float postion_y = 60;
    private float scalingY = 0;
    void Start()
    {
        rewardObject = Resources.Load("Item/Reward") as GameObject;
        // Example: a 1536-pixel-high screen gives 2, so the step becomes 120 and the starting
        // height becomes 200.
        scalingY = Screen.height / 768f;
        postion_y *= scalingY;
        height *= scalingY;
    }

    void Update()
    {

    }

    public int CrashObstacles(string rewardType, bool isAdd)
    {
        // The height advances before the first label. At scale 1 this gives 160, 220, 280, 340,
        // 400, then resets to 100 and repeats.
        if (height < 350 * scalingY) height += postion_y;
        else height = 100 * scalingY;
        RewardModel reward = DataManger.GetInstance().GetRewardInfo(rewardType);
        // With int arguments the max is exclusive, so the amount falls between reward_min and
        // reward_max minus one; equal bounds give reward_min.
        int target = Random.Range(reward.reward_min, reward.reward_max);
        GameObject rewardObj = Instantiate(rewardObject) as GameObject;
        // After reparenting, the local scale is reset to one so the label appears at its own size
        // under this object.
        rewardObj.transform.parent = transform;
        rewardObj.transform.localScale = Vector3.one;
        rewardObj.transform.localPosition = new Vector3(-700, -height, 0);
        UILabel rewardLabel = rewardObj.transform.FindChild("Label").GetComponent<UILabel>();
        if (isAdd) rewardLabel.text = "   + " + target;
        else rewardLabel.text = "   " + -target * 4;
        // The label slides 100 units right, from x -700 to -600, over 0.2 seconds at the same
        // height.
        TweenPosition.Begin(rewardObj, 0.2f, new Vector3(-600, -height, 0));

        if (isAdd) return target;
        else return -target * 4;
    }


}
