/*
 * Builds and runs the upgrade screen. When Config.strongthen_enter is set, Update relabels the
 * header, destroys any earlier rows and spawns one row per StrongthenModel from DataManger. Each
 * row's button is renamed with its index and routed back to this object, so OnActive can map a
 * click to the same index in list and strongthenModelList. Both lists are filled in one loop and
 * must stay aligned. upLevel charges the next level's price, stores the level, bumps achievement
 * counters and redraws the row through updateProgress; without enough gold it opens the coins
 * purchase.
 */
using UnityEngine;
using System.Collections.Generic;
public class StrongthenUI : MonoBehaviour {
	public GameObject strongthen_scene;
	public GameObject strongthen_Panel;
	public GameObject dialog;
	/// <summary>
	/// Running vertical offset for spawned rows. It is reset to 0 on each rebuild and lowered by
	/// 120 per row.
	/// </summary>
	private int y;
	/// <summary>
	/// Spawned row objects, index-aligned with strongthenModelList.
	/// </summary>
	private List<GameObject> list = new List<GameObject>();
	public GameObject gold;
	private List<StrongthenModel> strongthenModelList = new List<StrongthenModel>();
    public GameObject achievementUI;
    private static Dictionary<string, int> gg;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
// The rebuild runs only while the flag is set, and it clears the flag at the end. Later frames
// skip all of this until the flag is set again.
if (Config.strongthen_enter) {
		strongthen_scene.transform.FindChild("Title_Top_Bg").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Upgrade;
		strongthen_scene.transform.FindChild("Strongthen_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Strongthen_OneClick;
		strongthen_scene.transform.FindChild("LabelDesc").GetComponent<UILabel>().text = StringConfig.Strongthen_OneClickDesc;
		strongthen_scene.transform.FindChild("LabelNum").GetComponent<UILabel>().text = StringConfig.Strongthen_OneClickDescNum;
		strongthen_scene.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.Strongthen_OneClickDescLabel;
		string x = string.Empty;
// Old rows are destroyed first so that re-entering the screen does not stack a second set.
if (list.Count > 0) {
    for (int z = 0; z < list.Count; z++) {
    Destroy(list[z]);
    }
    list.Clear();
}
		y = 0;
		strongthenModelList = DataManger.GetInstance().GetStrongthen();
		for (int i = 0; i < strongthenModelList.Count; i++) {
    GameObject item = NGUITools.AddChild(strongthen_Panel, (GameObject)Resources.Load("Strongthen/StrongthenItem"));
    if (i / 10 == 1) x = "a";
    if (i / 10 == 2) x = "b";
    if (i / 10 == 3) x = "c";
    if (i / 10 == 4) x = "d";
    item.name = "item" + x + i;
    if (i > 9) item.name = "item" + x + i % 10;
    item.name = "StrongthenItem" + i;
    // The index suffix makes each button name unique. OnActive and updateProgress look the button
    // up by that name, and UIButtonMessage sends its click to this object.
    item.transform.FindChild("Button_Strongthen").name = "Button_Strongthen" + i;
    item.transform.FindChild("Button_Strongthen" + i).GetComponent<UIButtonMessage>().target = gameObject;
    // Rows land at local y = 50, -70, -190 and so on, 120 apart.
    item.transform.localPosition = new Vector3(0, (float)(50 + y), 0);
			y -= 120;

    item.transform.FindChild("Label_Title").GetComponent<UILabel>().text = strongthenModelList[i].cn_name;
    item.transform.FindChild("Sprite_Icon").GetComponent<UISprite>().spriteName = strongthenModelList[i].spritename;
    // Only the Gold row shows its bonus, at five percent per level; level 3 appends "15%".
    if (strongthenModelList[i].node == Strongthen.Gold) {
        item.transform.FindChild("Label_Desc").GetComponent<UILabel>().text = strongthenModelList[i].cn_desc + GameStatus.GetStrongthenLevel(Strongthen.Gold) * 5 + "%";
    }
    else {
        item.transform.FindChild("Label_Desc").GetComponent<UILabel>().text = strongthenModelList[i].cn_desc;
    }
    item.transform.FindChild("Button_Strongthen" + i).FindChild("Label").GetComponent<UILabel>().text = StringConfig.Strongthen_Pay;
    updateProgress(item, i);
    list.Add(item);
		}
		Config.strongthen_enter = false;
		}
    }

    /// <summary>
    /// Redraws one row from its model's stored level. The bar fills 0.2 per level (level 2 gives
    /// 0.4, level 5 gives 1.0). The price label shows the next level's cost, from price1 at level 0
    /// to price5 at level 4.
    /// </summary>
    private void updateProgress(GameObject o, int i) {
        int strongthenLevel = 0;
        // A node outside these six cases leaves the level at 0.
        switch (strongthenModelList[i].node) {
            case Strongthen.Gold:
                strongthenLevel = GameStatus.GetStrongthenLevel(Strongthen.Gold);
                break;
            case Strongthen.Aim:
                strongthenLevel = GameStatus.GetStrongthenLevel(Strongthen.Aim);
                break;
            case Strongthen.Magnetic:
                strongthenLevel = GameStatus.GetStrongthenLevel(Strongthen.Magnetic);
                break;
            case Strongthen.N2o:
                strongthenLevel = GameStatus.GetStrongthenLevel(Strongthen.N2o);
                break;
            case Strongthen.Phantom:
                strongthenLevel = GameStatus.GetStrongthenLevel(Strongthen.Phantom);
                break;
            case Strongthen.Skill:
                strongthenLevel = GameStatus.GetStrongthenLevel(Strongthen.Skill);
                break;
        }
        o.transform.FindChild("ProgressBar").GetComponent<UIProgressBar>().value = (float)strongthenLevel * 0.2f;
        switch (strongthenLevel) {
            case 0: {
                o.transform.FindChild("Sprite_GoldBg").FindChild("Label_Num").GetComponent<UILabel>().text = strongthenModelList[i].price1 + "";
                }
                break;
            case 1: {
                o.transform.FindChild("Sprite_GoldBg").FindChild("Label_Num").GetComponent<UILabel>().text = strongthenModelList[i].price2 + "";
                }
                break;
            case 2:
                {
                    o.transform.FindChild("Sprite_GoldBg").FindChild("Label_Num").GetComponent<UILabel>().text = strongthenModelList[i].price3 + "";
                }
                break;
            case 3:
                {
                    o.transform.FindChild("Sprite_GoldBg").FindChild("Label_Num").GetComponent<UILabel>().text = strongthenModelList[i].price4 + "";
                }
                break;
            case 4:
                {
                    o.transform.FindChild("Sprite_GoldBg").FindChild("Label_Num").GetComponent<UILabel>().text = strongthenModelList[i].price5 + "";
                }
                break;
            case 5:
                {
                    // At the cap of 5 there is no next price, so the price background, gold icon
                    // and upgrade button are hidden. A level outside 0–5 changes only the bar.
                    o.transform.FindChild("Sprite_GoldBg").gameObject.SetActive(false);
                    o.transform.FindChild("Sprite_Gold").gameObject.SetActive(false);
                    o.transform.FindChild("Button_Strongthen" + i).gameObject.SetActive(false);
                }
                break;
        }
    }

	/// <summary>
	/// Handles the one-click button by starting the Strongthen store payment; any other name does
	/// nothing.
	/// </summary>
	private void  UIActive (GameObject obj){
		switch (obj.name) {
		case "Strongthen_Button":
			PaymentManger.GetInstance ().StorePayment (PaymentItemType.Strongthen);
			break;
		}
	}

	/// <summary>
	/// Finds which row's button was clicked by rebuilding each expected name from the row index. It
	/// then passes that row's node and index to upLevel. The names are unique, so at most one row
	/// matches.
	/// </summary>
	void OnActive(GameObject obj)
	{
		for (int i = 0; i < list.Count; i++) {		
		if(list[i].transform.FindChild("Button_Strongthen" + i).name.Equals(obj.name)){
		switch (strongthenModelList[i].node) {
		case Strongthen.Gold:
			upLevel(Strongthen.Gold,i,obj);
			break;
		case Strongthen.Aim:
			upLevel(Strongthen.Aim,i,obj);
			break;
		case Strongthen.Magnetic:
			upLevel(Strongthen.Magnetic,i,obj);
			break;
		case Strongthen.N2o:
			upLevel(Strongthen.N2o,i,obj);
			break;
		case Strongthen.Phantom:
			upLevel(Strongthen.Phantom,i,obj);
			break;
		case Strongthen.Skill:
			upLevel(Strongthen.Skill,i,obj);
			break;			
		}}}
	}

	
	/// <summary>
	/// Buys one level of node for the row at index. It reads the current level again from
	/// GameStatus rather than from the row.
	/// </summary>
	private void upLevel(Strongthen node,int index,GameObject o){
		int count = 0;
		// count is the price of the level being bought. At level 5, or any level outside 0–4, no
		// case matches and count stays 0.
		switch (GameStatus.GetStrongthenLevel (node)) {
		case 0: count = strongthenModelList[index].price1;
			break;
		case 1: count = strongthenModelList[index].price2;
			break;
		case 2: count = strongthenModelList[index].price3;
			break;
		case 3: count = strongthenModelList[index].price4;
			break;
		case 4: count = strongthenModelList[index].price5;
			break;
		}
		// Example: at level 2 with gold at least price3, the level becomes 3, the bar moves to 0.6
		// and the label switches to price4. The new level is capped at 5 and stored as a string.
		if (GameStatus.GetTotalGold() >= count) {
            int strongthenLevel = GameStatus.GetStrongthenLevel(node) + 1;
            if (strongthenLevel >= 5) {
                strongthenLevel = 5;
            }
            GameStatus.SetStrongthenLevel(node, strongthenLevel + "");
        // The cost goes through ChangeCurrentGold with false. The gold label is then refreshed
        // from the new total.
        GameStatus.ChangeCurrentGold (count, false);
		gold.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold ()+"";
		updateProgress(list[index],index);
        if (node == Strongthen.Gold) {
            list[index].transform.FindChild("Label_Desc").GetComponent<UILabel>().text = strongthenModelList[index].cn_desc + GameStatus.GetStrongthenLevel(Strongthen.Gold) * 5 + "%";
        }
            // The first purchase ever adds one achievement, guarded by a persisted flag.
            if (!GameData.GetBool("FirstStrengthen")) {
                GameData.SetBool("FirstStrengthen", true);
                Config.achievementCount++;
            }
            // Each node writes its level to its own persisted key: Gold 1, Aim 2, Magnetic 3,
            // Phantom 4, N2o 5, Skill 6. That numbering differs from the case order elsewhere.
            // Reaching 5 adds one achievement.
            switch (node) {
                case Strongthen.Gold: {
                        GameData.SetInt("StrengthenNum1", strongthenLevel);
                        if (strongthenLevel == 5) {
                            Config.achievementCount++;
                        }
                    }
                    break;
                case Strongthen.Aim: {
                        GameData.SetInt("StrengthenNum2", strongthenLevel);
                        if (strongthenLevel == 5) {
                            Config.achievementCount++;
                        }
                    }
                    break;
                case Strongthen.Magnetic: {
                        GameData.SetInt("StrengthenNum3", strongthenLevel);
                        if (strongthenLevel == 5) {
                            Config.achievementCount++;
                        }
                    }
                    break;
                case Strongthen.Phantom: {
                        GameData.SetInt("StrengthenNum4", strongthenLevel);
                        if (strongthenLevel == 5) {
                            Config.achievementCount++;
                        }
                    }
                    break;
                case Strongthen.N2o: {
                        GameData.SetInt("StrengthenNum5", strongthenLevel);
                        if (strongthenLevel == 5) {
                            Config.achievementCount++;
                        }
                    }
                    break;
                case Strongthen.Skill: {
                        GameData.SetInt("StrengthenNum6", strongthenLevel);
                        if (strongthenLevel == 5) {
                            Config.achievementCount++;
                        }
                    }
                    break;
            }
            // The all-maxed check runs only until its flag is set, so its achievement counts once.
            // It passes only when all six nodes are at 5.
            if (!GameData.GetBool("StrengthenAll")) {
                bool isStrengthenAll = true;
                if (GameStatus.GetStrongthenLevel(Strongthen.Gold) < 5) {
                    isStrengthenAll = false;
                }
                if (GameStatus.GetStrongthenLevel(Strongthen.Aim) < 5) {
                    isStrengthenAll = false;
                }
                if (GameStatus.GetStrongthenLevel(Strongthen.Magnetic) < 5) {
                    isStrengthenAll = false;
                }
                if (GameStatus.GetStrongthenLevel(Strongthen.N2o) < 5) {
                    isStrengthenAll = false;
                }
                if (GameStatus.GetStrongthenLevel(Strongthen.Phantom) < 5) {
                    isStrengthenAll = false;
                }
                if (GameStatus.GetStrongthenLevel(Strongthen.Skill) < 5) {
                    isStrengthenAll = false;
                }
                if (isStrengthenAll) {
                    GameData.SetBool("StrengthenAll", true);
                    Config.achievementCount++;
                }
            }
		}else{
		// Not enough gold opens the coins gift purchase instead of changing any level.
		PaymentManger.GetInstance().StorePayment(PaymentItemType.CoinsGift);
		}
	}

    /// <summary>
    /// Maxes every node at once. It sets the first-upgrade and all-maxed flags, each counted once,
    /// and writes 5 to every per-node key. TestAchievement on achievementUI runs after the keys are
    /// written but before the GameStatus levels are set. Unlike upLevel, it adds no per-node
    /// achievement.
    /// </summary>
    private void upLevelAll() {
        if (!GameData.GetBool("FirstStrengthen")) {
            GameData.SetBool("FirstStrengthen", true);
            Config.achievementCount++;
        }
        if (!GameData.GetBool("StrengthenAll")) {
            GameData.SetBool("StrengthenAll", true);
            Config.achievementCount++;
        }
        GameData.SetInt("StrengthenNum1", 5);
        GameData.SetInt("StrengthenNum2", 5);
        GameData.SetInt("StrengthenNum3", 5);
        GameData.SetInt("StrengthenNum4", 5);
        GameData.SetInt("StrengthenNum5", 5);
        GameData.SetInt("StrengthenNum6", 5);
        achievementUI.transform.GetComponent<AchievementUI>().TestAchievement();
        GameStatus.SetStrongthenLevel(Strongthen.Gold, "5");
        GameStatus.SetStrongthenLevel(Strongthen.Aim, "5");
        GameStatus.SetStrongthenLevel(Strongthen.Magnetic, "5");
        GameStatus.SetStrongthenLevel(Strongthen.Phantom, "5");
        GameStatus.SetStrongthenLevel(Strongthen.N2o, "5");
        GameStatus.SetStrongthenLevel(Strongthen.Skill, "5");
        // Every row is redrawn at level 5, which hides its button. Only row 0 gets the Gold
        // percentage text ("25%"), so the Gold model must come first in GetStrongthen's list.
        for (int j = 0; j < list.Count; j++) {
            updateProgress(list[j], j);
            if(j == 0 )
            list[j].transform.FindChild("Label_Desc").GetComponent<UILabel>().text = strongthenModelList[j].cn_desc + GameStatus.GetStrongthenLevel(Strongthen.Gold) * 5 + "%";
        }
    }
}
