/*
 * Builds a scrollable NGUI list of achievements from a model list, decides which ones are finished
 * from saved GameData values, and pays out rewards when a receive button is clicked. SetList must
 * run first: it stores the shared model list and loads the item prefab that InitScrollView clones.
 * InitScrollView calls TestAchievement to refresh the rank flags, isFinish, isReceive and
 * Config.achievementCount, then clears the container and adds finished items before unfinished
 * ones. A click on a receive button reaches OnClick, and ReceiveOk finds the model by name, calls
 * ReceiveReward, greys the button and saves the claim under the name plus "isReceive".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementUI : MonoBehaviour
{
    //滚动容器
    public GameObject parentGameObj;

    //滚动条
    public GameObject scrollBar;

    //标题
    public GameObject achievement_Title;

    //奖励通知弹出框
    public GameObject dialog;

    /// <summary>
    /// Holds a Gold child with a Label child, whose text ReceiveReward rewrites with the total gold
    /// after a coin reward.
    /// </summary>
    public GameObject title_scene;

    //存放成就数据的列表
    private List<AchievementModel> achievementModelList;

    /// <summary>
    /// Fetched from parentGameObj in InitScrollView and used again in ReceiveOk, so InitScrollView
    /// must run before any receive click is handled.
    /// </summary>
    private UIGrid ngui_ui_grid;

    /// <summary>
    /// Item prefab loaded by SetList; InitScrollView clones it once for each achievement it shows
    /// under parentGameObj.
    /// </summary>
    private GameObject itemObj;

    // Use this for initialization
    void Start()
    {
        // The first child of achievement_Title must hold a UILabel, which receives the configured
        // title string.
        achievement_Title.transform.GetChild(0).GetComponent<UILabel>().text = StringConfig.Achievement_Title_Label;
    }
    
    /// <summary>
    /// Receives clicks from the receive buttons, whose UIButtonMessage target InitScrollView sets
    /// to this object; the clicked button is passed in.
    /// </summary>
    void OnClick(GameObject button)
    {
        switch (button.name)
        {
            case "Receive_Button1":
                // The achievement name is read back from the item's Name label, which
                // InitScrollView filled from the model, so the label text must match the model
                // name exactly.
                ReceiveOk(button.transform.parent.FindChild("Name").GetComponent<UILabel>().text, button);
                break;
        }
    }

    //初始化成就滚动容器
    public void InitScrollView()
    {
        // Must run before any item is built, because it sets the isFinish and isReceive flags that
        // choose the loop and the button state below.
        TestAchievement();

        ngui_ui_grid = parentGameObj.GetComponent<UIGrid>();

        // Old items are removed first so that repeated calls do not stack rows.
        DestoryItem();
        // i counts built items across both loops, so unfinished items carry on numbering after the
        // finished ones.
        int i = 0;

        // A letter placed after "Item" keeps names in build order when compared as text: i 0 to 9
        // give "Item0" to "Item9", and i 12 gives "Itema12", which sorts after "Item9" because 'a'
        // comes after '9', where "Item12" would not. From i 50 on, fixStr stays "d".
        string fixStr = string.Empty;

        //已达到的成就项
        for (int j = 0; j < achievementModelList.Count; j++)
        {
            // First pass: finished achievements only, so they are built before the unfinished
            // ones.
            if (achievementModelList[j].isFinish)
            {
                GameObject go = NGUITools.AddChild(parentGameObj, itemObj);
                if (i / 10 == 1) { fixStr = "a"; }
                if (i / 10 == 2) { fixStr = "b"; }
                if (i / 10 == 3) { fixStr = "c"; }
                if (i / 10 == 4) { fixStr = "d"; }
                go.name = "Item" + fixStr + i;
                go.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

                //序号
                Transform num_Label = go.transform.FindChild("Num_Label");
                //描述
                Transform desc_Label = go.transform.FindChild("Desc_Label");
                //值
                Transform value_Label = go.transform.FindChild("Value_Label");
                //成就进度条
                Transform progressBar = go.transform.FindChild("Achievement_ProgressBar");
                //数值提示
                Transform percentage_Label = go.transform.FindChild("Percentage_Label");
                //领取按钮
                Transform receive_Button = go.transform.FindChild("Receive_Button1");

                go.transform.FindChild("Name").GetComponent<UILabel>().text = achievementModelList[j].name;
                receive_Button.GetComponent<UIButtonMessage>().target = this.gameObject;
                // The number shown is the model's index in the list plus one, not its place on
                // screen; the third model shows 3 even when it is built first.
                num_Label.GetComponent<UILabel>().text = (j + 1).ToString();
                desc_Label.GetComponent<UILabel>().text = achievementModelList[j].cn_desc;
                value_Label.GetComponent<UILabel>().text = achievementModelList[j].gift_desc;

                // A finished item that is already claimed keeps its button, greyed with the
                // received text and with its collider left as the prefab has it; otherwise the
                // button is switched on so it can be clicked.
                if (achievementModelList[j].isReceive)
                {
                    UILabel label = go.transform.FindChild("Receive_Button1").GetChild(0).GetComponent<UILabel>();
                    label.text = StringConfig.Achievement_Receive_Label;
                    label.color = Color.gray;
                }

                else
                {
                    go.transform.FindChild("Receive_Button1").gameObject.SetActive(true);
                }

                // Counting achievements get a progress bar and a percentage, with the description
                // moved up to y 9.7 at font size 18. Enum.Parse needs the model name to match an
                // AchievementType member exactly, or it throws.
                if (achievementModelList[j].is_add)
                {
                    desc_Label.localPosition = new Vector3(-231, 9.7f, 0);
                    desc_Label.GetComponent<UILabel>().fontSize = 18;
                    progressBar.gameObject.SetActive(true);
                    percentage_Label.gameObject.SetActive(true);
                    ProgressHandler(progressBar, (AchievementType)Enum.Parse(typeof(AchievementType), achievementModelList[j].name), percentage_Label, achievementModelList[j]);
                }

                else
                {
                    // Non-counting achievements keep the description at y 0 and show no bar.
                    desc_Label.localPosition = new Vector3(-231, 0, 0);
                }
                i++;
            }
        }


        for (int j = 0; j < achievementModelList.Count; j++)
        {
            // Second pass: unfinished achievements, which after TestAchievement covers items still
            // in progress and items already claimed.
            if (!achievementModelList[j].isFinish)
            {
                GameObject go = NGUITools.AddChild(parentGameObj, itemObj);

                if (i / 10 == 1) { fixStr = "a"; }
                if (i / 10 == 2) { fixStr = "b"; }
                if (i / 10 == 3) { fixStr = "c"; }
                if (i / 10 == 4) { fixStr = "d"; }

                go.name = "Item" + fixStr + i;
                go.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

                //序号
                Transform num_Label = go.transform.FindChild("Num_Label");
                //描述
                Transform desc_Label = go.transform.FindChild("Desc_Label");
                //值
                Transform value_Label = go.transform.FindChild("Value_Label");
                //成就进度条
                Transform progressBar = go.transform.FindChild("Achievement_ProgressBar");
                //数值提示
                Transform percentage_Label = go.transform.FindChild("Percentage_Label");
                //领取按钮
                Transform receive_Button = go.transform.FindChild("Receive_Button1");

                go.transform.FindChild("Name").GetComponent<UILabel>().text = achievementModelList[j].name;
                receive_Button.GetComponent<UIButtonMessage>().target = this.gameObject;
                num_Label.GetComponent<UILabel>().text = (j + 1).ToString();
                desc_Label.GetComponent<UILabel>().text = achievementModelList[j].cn_desc;
                value_Label.GetComponent<UILabel>().text = achievementModelList[j].gift_desc;
                // The button is hidden by default here, so an unfinished item cannot be claimed.
                go.transform.FindChild("Receive_Button1").gameObject.SetActive(false);

                // A claimed item shows its button again, greyed with the received text and with
                // its collider off, so clicks on it never reach OnClick.
                if (achievementModelList[j].isReceive)
                {
                    UILabel label = go.transform.FindChild("Receive_Button1").GetChild(0).GetComponent<UILabel>();
                    label.text = StringConfig.Achievement_Receive_Label;
                    label.color = Color.gray;
                    go.transform.FindChild("Receive_Button1").gameObject.SetActive(true);
                    go.transform.FindChild("Receive_Button1").GetComponent<BoxCollider>().enabled = false;
                }

                if (achievementModelList[j].is_add)
                {
                    desc_Label.localPosition = new Vector3(-231, 9.7f, 0);
                    desc_Label.GetComponent<UILabel>().fontSize = 18;
                    progressBar.gameObject.SetActive(true);
                    percentage_Label.gameObject.SetActive(true);
                    ProgressHandler(progressBar, (AchievementType)Enum.Parse(typeof(AchievementType), achievementModelList[j].name), percentage_Label, achievementModelList[j]);
                }

                else
                {
                    desc_Label.localPosition = new Vector3(-231, 0, 0);
                }
                i++;
            }
        }
        // Asks the UIGrid to lay out its children again on its next update.
        ngui_ui_grid.repositionNow = true;
    }

    //设置数据列表
    public void SetList(List<AchievementModel> list)
    {
        // Stores the list without copying it; TestAchievement and ReceiveOk later write isFinish
        // and isReceive into these same model objects.
        achievementModelList = list;
        // The path is looked up under a Resources folder; the cast gives null if the asset is
        // missing or is not a GameObject.
        itemObj = Resources.Load("Achievement/Item") as GameObject;
    }

    //销毁物体
    public void DestoryItem()
    {
        // Does nothing when no container is assigned.
        if (parentGameObj != null)
        {
            // Counting up by index works because Destroy is deferred to the end of the frame, so
            // childCount and the child order do not change during the loop.
            for (int i = 0; i < parentGameObj.transform.childCount; i++)
            {
                Destroy(parentGameObj.transform.GetChild(i).gameObject);
            }
        }
    }

    //检测成就
    public void TestAchievement()
    {
        // One rank is looked up from the best mileage and one from the value saved under the
        // Reward key; a lower number is a better rank.
        int bestMileageRank = GameStatus.GetPlayerRank(GameStatus.GetBestMileage());
        int rewardRank = GameStatus.GetPlayerRank(GameData.GetInt(GameDataKey.Reward.ToString()));
        // The better of the two ranks. Each threshold it meets sets its flag: rank 250 meets 5000
        // through 300 and sets those seven flags, but not 200 or below. The flags are only ever
        // set to true here, never cleared.
        int 历史排名 = Mathf.Min(bestMileageRank, rewardRank);
        if (历史排名 <= 5000 && !GameData.GetBool(AchievementType.Before5000Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before5000Rank.ToString(), true); }
        if (历史排名 <= 4000 && !GameData.GetBool(AchievementType.Before4000Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before4000Rank.ToString(), true); }
        if (历史排名 <= 3000 && !GameData.GetBool(AchievementType.Before3000Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before3000Rank.ToString(), true); }
        if (历史排名 <= 2000 && !GameData.GetBool(AchievementType.Before2000Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before2000Rank.ToString(), true); }
        if (历史排名 <= 1000 && !GameData.GetBool(AchievementType.Before1000Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before1000Rank.ToString(), true); }
        if (历史排名 <= 500 && !GameData.GetBool(AchievementType.Before500Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before500Rank.ToString(), true); }
        if (历史排名 <= 300 && !GameData.GetBool(AchievementType.Before300Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before300Rank.ToString(), true); }
        if (历史排名 <= 200 && !GameData.GetBool(AchievementType.Before200Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before200Rank.ToString(), true); }
        if (历史排名 <= 100 && !GameData.GetBool(AchievementType.Before100Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before100Rank.ToString(), true); }
        if (历史排名 <= 50 && !GameData.GetBool(AchievementType.Before50Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before50Rank.ToString(), true); }
        if (历史排名 <= 30 && !GameData.GetBool(AchievementType.Before30Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before30Rank.ToString(), true); }
        if (历史排名 <= 10 && !GameData.GetBool(AchievementType.Before10Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before10Rank.ToString(), true); }
        if (历史排名 <= 3 && !GameData.GetBool(AchievementType.Before3Rank.ToString(), false)) { GameData.SetBool(AchievementType.Before3Rank.ToString(), true); }
        // Writes the new flags to storage before they are read back below as bool achievements.
        GameData.Flush();

        // Recounted from zero on each check; ReceiveOk then lowers it by one for each claim.
        Config.achievementCount = 0;

        for (int i = 0; i < achievementModelList.Count; i++)
        {
            // Claimed achievements are only marked isReceive here and are neither counted nor
            // marked finished.
            if (!GameData.GetBool(achievementModelList[i].name + "isReceive", false))
            {
                // Counting achievements finish when the int saved under their name reaches limit,
                // for example 50 with a limit of 50; the others finish when a bool saved under
                // their name is true.
                if (achievementModelList[i].is_add)
                {
                    //进行进度数值计算
                    if (GameData.GetInt(achievementModelList[i].name, 0) >= achievementModelList[i].limit)
                    {
                        // isFinish is never set back to false here; only ReceiveOk clears it.
                        achievementModelList[i].isFinish = true;
                        Config.achievementCount++;
                    }
                }

                else
                {
                    if (GameData.GetBool(achievementModelList[i].name, false))
                    {
                        achievementModelList[i].isFinish = true;
                        Config.achievementCount++;
                    }
                }
            }

            else
            {
                achievementModelList[i].isReceive = true;
            }
        }
    }

    /// <summary>
    /// Fills the slider with the saved count divided by limit, and shows that as a whole percent
    /// with the fraction cut off: 37 of 50 gives 0.74 and "74%". The text is worked out from the
    /// slider's value after it has been set, not from the raw ratio.
    /// </summary>
    private void ProgressHandler(Transform progressTrans, AchievementType itemType, Transform numberTrans, AchievementModel achievementModel)
    {
        progressTrans.GetComponent<UISlider>().value = (float)GameData.GetInt(itemType.ToString()) / (float)achievementModel.limit;
        numberTrans.GetComponent<UILabel>().text = (int)(progressTrans.GetComponent<UISlider>().value * 100) + "%";
    }

    /// <summary>
    /// Claims the first model whose name equals the clicked item's Name label; when no name
    /// matches, only the grid reposition below happens.
    /// </summary>
    private void ReceiveOk(string name, GameObject button)
    {
        for (int i = 0; i < achievementModelList.Count; i++)
        {
            if (achievementModelList[i].name.Equals(name))
            {
                // Undoes the count that TestAchievement made for this finished item.
                Config.achievementCount--;
                achievementModelList[i].isReceive = true;
                // Clearing isFinish puts the item into the second pass when the list is rebuilt,
                // where claimed items are shown greyed and disabled.
                achievementModelList[i].isFinish = false;
                // The reward is paid before the claim is saved; both happen within the same click.
                ReceiveReward(achievementModelList[i]);

                UILabel label = button.transform.GetChild(0).GetComponent<UILabel>();
                label.text = StringConfig.Achievement_Receive_Label;
                label.color = Color.gray;
                // Its collider goes off at once, as on a rebuilt claimed item, so it cannot pay twice.
                button.GetComponent<BoxCollider>().enabled = false;
                // The key is the name plus "isReceive", the same key TestAchievement reads to skip
                // claimed items.
                GameData.SetBool(achievementModelList[i].name + "isReceive", achievementModelList[i].isReceive);
                GameData.Flush();
                break;
            }
        }

        // The item is not rebuilt here; it is only greyed and made unclickable in place until the
        // list is next initialised.
        ngui_ui_grid.repositionNow = true;
    }

    //发放奖励
    private void ReceiveReward(AchievementModel achievementModel)
    {
        // Enum.Parse throws if the name is not an AchievementType member. A type with no case
        // below pays nothing but still shows the dialog.
        switch ((AchievementType)Enum.Parse(typeof(AchievementType), achievementModel.name))
        {
            case AchievementType.NewGift:
            case AchievementType.OneGasStation:
            case AchievementType.ThreeGasStation:
            case AchievementType.FiveGasStation:
            case AchievementType.TenGasStation:
            case AchievementType.FifteenGasStation:
            case AchievementType.TwentyGasStation:
            case AchievementType.GetLuBa:
            case AchievementType.Destory10Car:
            case AchievementType.Destory100Car:
            case AchievementType.Destory500Car:
            case AchievementType.Destory1000Car:
            case AchievementType.Destory2000Car:
            case AchievementType.Have50000Gold:
            case AchievementType.Have100000Gold:
            case AchievementType.Have200000Gold:
            case AchievementType.Reach100000M:
            case AchievementType.Reach200000M:
            case AchievementType.Reach500000M:
            case AchievementType.Reach1000000M:
            case AchievementType.FirstStrengthen:
            case AchievementType.StrengthenNum1:
            case AchievementType.StrengthenNum2:
            case AchievementType.StrengthenNum3:
                //奖励是金币
            case AchievementType.Before5000Rank:
            case AchievementType.Before4000Rank:
            case AchievementType.Before3000Rank:
            case AchievementType.Before2000Rank:
            case AchievementType.Before1000Rank:
            case AchievementType.Before500Rank:
            case AchievementType.Before300Rank:
            case AchievementType.Before200Rank:
            case AchievementType.Before100Rank:
            case AchievementType.Before50Rank:
            case AchievementType.Before30Rank:
            case AchievementType.Before10Rank:
            case AchievementType.Before3Rank:
                // Every case from NewGift through Before3Rank falls through to this coin reward,
                // including the rank flags set in TestAchievement; the gold label in title_scene
                // is then refreshed from the new total.
                GameStatus.ChangeCurrentGold(achievementModel.gift_coins, true);
                title_scene.transform.FindChild("Gold").FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold().ToString();
                break;

            case AchievementType.NoCollisionCar:
            case AchievementType.Reward1000:
                //获得磁铁道具
                GameStatus.AddItemNum(ItemType.Magnetic, achievementModel.gift_xitieshi);
                break;

            case AchievementType.FirstBlood:
            case AchievementType.StrengthenNum4:
            case AchievementType.Reward1800:
                //获得幻影道具
                GameStatus.AddItemNum(ItemType.Phantom, achievementModel.gift_huanying);
                break;

            case AchievementType.FirstUseGas:
            case AchievementType.StrengthenNum5:
            case AchievementType.Reward2600:
                //获得氮气道具
                GameStatus.AddItemNum(ItemType.N2o, achievementModel.gift_danqi);
                break;

            case AchievementType.Use5DaoDan:
            case AchievementType.Reward300:
                //获得导弹道具
                GameStatus.AddItemNum(ItemType.Aim, achievementModel.gift_daodan);
                break;

            case AchievementType.StrengthenNum6:
            case AchievementType.Reward3500:
                //获得汽油桶道具
                GameStatus.AddItemNum(ItemType.Gas, achievementModel.gift_qiyou);
                break;

            // Adds four of the item kinds; Gas is not among them.
            case AchievementType.StrengthenAll:
                //获得四种道具
                GameStatus.AddItemNum(ItemType.Magnetic, achievementModel.gift_xitieshi);
                GameStatus.AddItemNum(ItemType.Phantom, achievementModel.gift_huanying);
                GameStatus.AddItemNum(ItemType.N2o, achievementModel.gift_danqi);
                GameStatus.AddItemNum(ItemType.Aim, achievementModel.gift_daodan);
                break;
        }
        // The dialog shows gift_desc with every "可" character removed.
        dialog.GetComponent<DialogUI>().ShowDialogUI(achievementModel.gift_desc.Replace("可", string.Empty));
    }
}
