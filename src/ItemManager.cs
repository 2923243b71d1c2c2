/*
 * Spawns item packages ahead of the rider, shows the gift popup for items won, and rolls weighted
 * random gifts. In normal mode, Update drops a regular package every 30 seconds outside magic
 * state and one yellow package each time magic state begins. YellowPackageItem fills the popup
 * icon and label and starts ItemAnim, which adds the item to GameStatus only after the popup
 * finishes. RandomGift, GetGift and GetItem are static and share one pattern: a non-negative
 * random value is matched against inclusive ranges in a CandidatePair list, and the first matching
 * entry wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class ItemManager : MonoBehaviour
{
    /// <summary>
    /// Same five lanes as the coins.
    /// </summary>
    private float[] randomX = { -5f, -2.5f, 0, 2.5f, 5 };
    private GameObject item, itemYellow;
    private GameObject gift;
    private GameObject playUI;
    private UISprite giftIcon;
    private UILabel giftDesc;
    /// <summary>
    /// Time.time of the last regular package; it starts at 0, so the first package appears once
    /// Time.time passes 30.
    /// </summary>
    private float createTime;
    /// <summary>
    /// Latch that allows only one yellow package per magic period; it is cleared on any frame
    /// outside magic state.
    /// </summary>
    private bool isYellow;

    void Start()
    {
        if (Config.gameMode.Equals(GameMode.NormalMode.ToString()))
        {
            // Prefabs and UI references are only assigned here in normal mode; YellowPackageItem
            // and ItemAnim use giftIcon, giftDesc and playUI.
            item = Resources.Load("Item/" + "Package") as GameObject;
            itemYellow = Resources.Load("Item/" + "Package_yellow") as GameObject;
            gift = GameObject.FindGameObjectWithTag("Gift");
            playUI = GameObject.FindGameObjectWithTag("GamePlayUI");
            giftIcon = gift.transform.FindChild("Icon").GetComponent<UISprite>();
            giftDesc = gift.transform.FindChild("Label").GetComponent<UILabel>();
            gift.SetActive(false);
        }
        else
        {
            // Outside normal mode only the popup is looked up, so that it can be hidden.
            gift = GameObject.FindGameObjectWithTag("Gift");
            gift.SetActive(false);
        }
    }

    void Update()
    {
        if (Config.gameMode.Equals(GameMode.NormalMode.ToString()))
        {
            if (Config.isMagic)
            {
                if (!isYellow)
                {
                    InitYellowPackage();
                    isYellow = true;
                }
            }
            else
            {
                // Example: a package made at Time.time 31 sets createTime to 31, so the next one
                // comes after 61.
                if (Time.time - createTime > 30f)
                {
                    InitItem();
                    createTime = Time.time;
                }
                // Reset on every non-magic frame so the next magic period spawns another yellow
                // package.
                isYellow = false;
            }
        }
    }

    private void InitItem()
    {
        // Placed 150 units ahead of the rider's current z, at height 1, in a random lane.
        Instantiate(item, new Vector3(randomX[UnityEngine.Random.Range(0, randomX.Length)], 1, ComponentFactory.motoManager.motoControl.GetCurPosition().z + 150), Quaternion.Euler(0, 0, 0));
    }

    public void InitYellowPackage()
    {
        Instantiate(itemYellow, new Vector3(randomX[UnityEngine.Random.Range(0, randomX.Length)], 1, ComponentFactory.motoManager.motoControl.GetCurPosition().z + 150), Quaternion.Euler(0, 0, 0));
    }

    /// <summary>
    /// Each known item name sets its sprite, size and a gain label ending in x1; an unknown name
    /// leaves the popup as it was, but ItemAnim still runs and adds nothing.
    /// </summary>
    public void YellowPackageItem(string itemName)
    {
        // PlayUI界面添加一个动画显示获得的道具
        switch (itemName)
        {
            case "Aim":
                giftIcon.SetDimensions(150, 150);
                giftIcon.spriteName = "daodan";
                giftDesc.text = StringConfig.GamePlay_Gain + StringConfig.Configure_Aim + " x1";
                break;
            case "Magnetic":
                giftIcon.SetDimensions(150, 150);
                giftIcon.spriteName = "citie";
                giftDesc.text = StringConfig.GamePlay_Gain + StringConfig.Configure_Magnetic + " x1";
                break;
            case "Phantom":
                // Phantom uses a wider 200 by 140 icon; the others are 150 square.
                giftIcon.SetDimensions(200, 140);
                giftIcon.spriteName = "wudi";
                giftDesc.text = StringConfig.GamePlay_Gain + StringConfig.Configure_Phantom + " x1";
                break;
            case "N2o":
                giftIcon.SetDimensions(150, 150);
                giftIcon.spriteName = "danqi";
                giftDesc.text = StringConfig.GamePlay_Gain + StringConfig.Configure_N2o + " x1";
                break;
        }
        StartCoroutine(ItemAnim(itemName));

    }

    /// <summary>
    /// Shows the popup for 3 seconds, then shrinks it to 0.1 scale while sliding it to (470, -250)
    /// over 0.5 seconds. Zero-length tweens then snap it back to full scale at (0, 200), so the
    /// next popup starts from the same place.
    /// </summary>
    IEnumerator ItemAnim(string itemName)
    {
        gift.SetActive(true);
        yield return new WaitForSeconds(3);
        TweenScale.Begin(gift, 0.5f, new Vector3(0.1f, 0.1f, 0.1f));
        TweenPosition.Begin(gift, 0.5f, new Vector3(470f, -250f, 0));
        yield return new WaitForSeconds(0.5f);
        TweenScale.Begin(gift, 0f, Vector3.one);
        TweenPosition.Begin(gift, 0f, new Vector3(0f, 200f, 0f));
        // The item is granted only after the 3.5 seconds of animation, and the play UI is told to
        // refresh its counts afterwards.
        switch (itemName)
        {
            case "Aim":
                GameStatus.AddItemNum(ItemType.Aim, 1);
                break;
            case "Magnetic":
                GameStatus.AddItemNum(ItemType.Magnetic, 1);
                break;
            case "Phantom":
                GameStatus.AddItemNum(ItemType.Phantom, 1);
                break;
            case "N2o":
                GameStatus.AddItemNum(ItemType.N2o, 1);
                break;
        }
        playUI.SendMessage("RefreshItemNum");
        gift.SetActive(false);
    }

    /// <summary>
    /// Returns one gift and its number: 6 for Aim, 4 for Magnetic, 2 for Phantom, 1 for N2o and the
    /// Moto entries, and 1.2 for the gold and distance multipliers.
    /// </summary>
    public static GiftModel RandomGift()
    {
        GiftModel giftModel = new GiftModel();

        switch (GetGift())
        {
            case ItemGift.Aim:
                giftModel.curItemGift = ItemGift.Aim; giftModel.number = 6;
                break;
            case ItemGift.Magnetic:
                giftModel.curItemGift = ItemGift.Magnetic; giftModel.number = 4;
                break;
            // A Moto gift the player already has, judged by GetCurrentMoto being at least its
            // number, is replaced by a roll from GetItem's item-only table; for example, Moto4
            // with a current value of 5 rerolls.
            case ItemGift.Moto2:
                if (GameStatus.GetCurrentMoto() >= 2)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto2; giftModel.number = 1;
                }
                break;
            case ItemGift.Moto3:
                if (GameStatus.GetCurrentMoto() >= 3)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto3; giftModel.number = 1;
                }
                break;
            case ItemGift.Phantom:
                giftModel.curItemGift = ItemGift.Phantom; giftModel.number = 2;
                break;
            case ItemGift.Moto4:
                if (GameStatus.GetCurrentMoto() >= 4)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto4; giftModel.number = 1;
                }
                break;
            case ItemGift.N2o:
                giftModel.curItemGift = ItemGift.N2o; giftModel.number = 1;
                break;
            case ItemGift.Moto5:
                if (GameStatus.GetCurrentMoto() >= 5)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto5; giftModel.number = 1;
                }
                break;
            case ItemGift.GoldAddition:
                giftModel.curItemGift = ItemGift.GoldAddition; giftModel.number = 1.2f;
                break;
            case ItemGift.Moto6:
                if (GameStatus.GetCurrentMoto() >= 6)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto6; giftModel.number = 1;
                }
                break;
            case ItemGift.DistanceAddition:
                giftModel.curItemGift = ItemGift.DistanceAddition; giftModel.number = 1.2f;
                break;
            case ItemGift.Moto7:
                if (GameStatus.GetCurrentMoto() >= 7)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto7; giftModel.number = 1;
                }
                break;
            case ItemGift.Moto8:
                if (GameStatus.GetCurrentMoto() >= 8)
                {
                    RandomItem(giftModel);
                }
                else
                {
                    giftModel.curItemGift = ItemGift.Moto8; giftModel.number = 1;
                }
                break;
        }
        return giftModel;
    }

    private static void RandomItem(GiftModel giftModel)
    {
        switch (GetItem())
        {
            case ItemGift.Aim:
                giftModel.curItemGift = ItemGift.Aim; giftModel.number = 6;
                break;
            case ItemGift.Magnetic:
                giftModel.curItemGift = ItemGift.Magnetic; giftModel.number = 4;
                break;
            case ItemGift.Phantom:
                giftModel.curItemGift = ItemGift.Phantom; giftModel.number = 2;
                break;
            case ItemGift.N2o:
                giftModel.curItemGift = ItemGift.N2o; giftModel.number = 1;
                break;
            case ItemGift.GoldAddition:
                giftModel.curItemGift = ItemGift.GoldAddition; giftModel.number = 1.2f;
                break;
            case ItemGift.DistanceAddition:
                giftModel.curItemGift = ItemGift.DistanceAddition; giftModel.number = 1.2f;
                break;
        }
    }

    /// <summary>
    /// Weights come from range widths out of 159 values. Both ends are inclusive and neighbouring
    /// ranges share a bound, so a shared value goes to the earlier entry: 30 gives Aim, not Moto3.
    /// That makes Aim 31 values (0..30), Moto3 10 (31..40), and Moto2 9 (150..158), since 159
    /// itself cannot be drawn.
    /// </summary>
    private static ItemGift GetGift()
    {
        List<CandidatePair> CandidateList = new List<CandidatePair>(){
            new CandidatePair() {Value = ItemGift.Aim, Min = 0 , Max = 30},
            new CandidatePair() {Value = ItemGift.Moto3, Min = 30 , Max = 40},
            new CandidatePair() {Value = ItemGift.Magnetic, Min = 40 , Max = 60},
            new CandidatePair() {Value = ItemGift.Moto4, Min = 60 , Max = 70},
            new CandidatePair() {Value = ItemGift.Phantom, Min = 70 , Max = 90},
            new CandidatePair() {Value = ItemGift.Moto5, Min = 90 , Max = 95},
            new CandidatePair() {Value = ItemGift.N2o, Min = 95 , Max = 110},
            new CandidatePair() {Value = ItemGift.Moto6, Min = 110 , Max = 115},
            new CandidatePair() {Value = ItemGift.GoldAddition, Min = 115 , Max = 130},
            new CandidatePair() {Value = ItemGift.Moto7, Min = 130 , Max = 132},
            new CandidatePair() {Value = ItemGift.DistanceAddition, Min = 132 , Max = 147},
            new CandidatePair() {Value = ItemGift.Moto8, Min = 147 , Max = 149},
            new CandidatePair() {Value = ItemGift.Moto2, Min = 149 , Max = 159},
        };
        while (true)
        {   
            //随机得到数值  
            var Rand = Guid.NewGuid().GetHashCode() % 159;
            // The hash of a new Guid can be negative, so the remainder ranges from -158 to 158;
            // negatives are retried, leaving 0 to 158, all of which fall in some range, so First
            // finds a match.
            if (Rand < 0) continue;
            //匹配范围  
            var pairs = from cp in CandidateList
                        where (Rand >= cp.Min && Rand <= cp.Max)
                        select cp.Value;
            //赋值  
            return pairs.First<ItemGift>();
        }
    }

    /// <summary>
    /// Item-only table over 130 values: Aim gets 0..30 (31 values), then Magnetic, Phantom, N2o and
    /// GoldAddition get 20 each, and DistanceAddition gets 19 (111..129).
    /// </summary>
    private static ItemGift GetItem()
    {
        List<CandidatePair> CandidateList = new List<CandidatePair>(){
            new CandidatePair() {Value = ItemGift.Aim, Min = 0 , Max = 30},
            new CandidatePair() {Value = ItemGift.Magnetic, Min = 30 , Max = 50},
            new CandidatePair() {Value = ItemGift.Phantom, Min = 50 , Max = 70},
            new CandidatePair() {Value = ItemGift.N2o, Min = 70 , Max = 90},
            new CandidatePair() {Value = ItemGift.GoldAddition, Min = 90 , Max = 110},
            new CandidatePair() {Value = ItemGift.DistanceAddition, Min = 110 , Max = 130},
        };

        while (true)
        {
            //随机得到数值  
            var Rand = Guid.NewGuid().GetHashCode() % 130;
            // Negative remainders are retried; every value from 0 to 129 lies in a range, so First
            // finds one.
            if (Rand < 0) continue;
            //匹配范围  
            var pairs = from cp in CandidateList
                        where (Rand >= cp.Min && Rand <= cp.Max)
                        select cp.Value;
            //赋值  
            return pairs.First<ItemGift>();
        }
    }

    /// <summary>
    /// Range entry for the lookups; Min and Max are both inclusive bounds of the random value.
    /// </summary>
    private class CandidatePair
    {
        public ItemGift Value { get; set; }
        // 此机型出现的最小获取率
        public int Min { get; set; }
        // 此机型出现的最大获取率
        public int Max { get; set; }
    }
}
