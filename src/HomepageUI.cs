/*
 * Runs the game's home screen. On wake it sets localized labels and the date. On start it hides
 * every sub-panel. Each frame in home-page mode it refreshes the badge and date, and once per
 * entry it plays the entry animation and unlocks boss slots whose bounty requirement is met.
 * Button presses reach UIActive, which dispatches on the pressed object's name to open panels,
 * toggle sound, pay for and launch boss challenges, exchange gold for bounty, redeem codes and
 * start payments. Panel visibility goes through UIStatusChange, which takes one flag per panel,
 * opens the requested panels and closes the others with tweens. The private before flag makes the
 * next opening wait one tween length so a closing panel can finish first. Shared state lives in
 * static Config, GameStatus and GameData values, and each boss's blacklist status (0, 1 or 2)
 * decides whether its challenge can be paid for.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

public class HomepageUI : MonoBehaviour
{

    /// <summary>
    /// Scene objects assigned in the Inspector. The code reaches their children through fixed names
    /// such as "Label", "Setting_Button" or "Win_Bg", so renaming a child in the scene breaks the
    /// matching FindChild chain at runtime.
    /// </summary>
    public GameObject windowsCenter;
    public GameObject chooseCar_scene;
    public GameObject blacklist_scene;
    public GameObject rankList_scene;
    public GameObject settings_scene;
    public GameObject achievement_scene;
    public GameObject strongthen_scene;
    public GameObject achievementPanel;
    public GameObject strongthenPanel;
    public GameObject storeUI;
    public GameObject storeList;
    public GameObject message_scene;
    public GameObject table_scene;
    public GameObject configure_scene;
    public GameObject date_scene;
    /// <summary>
    /// Must contain children M_00 to M_07. Start hides all eight, and Start_Button shows the one
    /// that matches GameStatus.GetCurrentMoto().
    /// </summary>
    public GameObject zhuantai;
    public GameObject ranking_scene;
    public GameObject texture;
    public GameObject homePage_Bg;
    public GameObject bounty;
    public GameObject gold;
    public GameObject diamond;
    public GameObject night_Bg;

    public GameObject start;
    public GameObject strongthen;
    public GameObject setting;
    public GameObject helpUI;
    public GameObject blackList;
    public GameObject blackList_Bg;
    public GameObject ranking;
    public GameObject recharge;
    public GameObject achievement;
    public GameObject date;

    /// <summary>
    /// Must carry a DialogUI component. Every message this class shows to the player goes through
    /// its ShowDialogUI.
    /// </summary>
    public GameObject dialog;
    public GameObject newPack;
    public GameObject rateView;
    public GameObject updateName;
    public GameObject help;
    public GameObject custom;

    /// <summary>
    /// giftPackage is the side button that slides with the other side buttons. novicePackage and
    /// goldPackage are the two popups, picked by the NewGift flag. packageButton's icon changes
    /// with that same flag.
    /// </summary>
    public GameObject giftPackage;
    public GameObject novicePackage;
    public GameObject goldPackage;
    public GameObject packageButton;

    /// <summary>
    /// Shown and hidden only through its scale, never by SetActive in this class. Its first child
    /// holds the Name_Input whose Label text Submit_Button reads.
    /// </summary>
    public GameObject DuihuanDialog;

    /// <summary>
    /// Duration in seconds shared by the panel tweens and by the waitAnim, waitEnterAnim, Change,
    /// ChangeStore and DestoryItem delays, so each delayed step lands as its tween ends. Changing
    /// it changes both the tweens and the delays together.
    /// </summary>
    private float time = 0.5f;

	private float timeMission;
    private float timeMessageAnim;

    /// <summary>
    /// True while the home page still needs its entry pass in Update. It starts true, and
    /// Start_Button sets it true again so the pass runs the next time Update sees home-page mode.
    /// </summary>
    private bool enter = true;
    /// <summary>
    /// Set to true after a panel opens and back to false by the back buttons. While it is true,
    /// opening another panel goes through waitEnterAnim, which delays the opening by time seconds
    /// so the panel being closed in the same UIStatusChange call can finish its exit tween.
    /// </summary>
    private bool before = false;
    /// <summary>
    /// Makes the currency bars slide in only on the first entry pass, not on every return to the
    /// home page.
    /// </summary>
    private bool firstAnim = true;
    /// <summary>
    /// True when the gift package was opened automatically on first entry. Closing that package
    /// then opens the achievement panel once, instead of just closing.
    /// </summary>
    private bool achievementFirst;

    /// <summary>
    /// Slot i holds the boss data for id i.ToString(). Update's entry pass fills it, and the unlock
    /// loops and the blackListView calls read it, so that pass must have run before the blacklist
    /// opens or an exchange happens.
    /// </summary>
    private BossModel[] bossModel = new BossModel[5];

	void Awake()
	{
        // A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen from dimming
        // while the game runs.
        Screen.sleepTimeout = -1;
        // Runs before any StringConfig text is read below, so the labels are set after the
        // language has been chosen.
        StringConfig.language(Config.language);
        GameStatus.DataInit();
        TopCenter.GetInstance();

        start.transform.FindChild("Start_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Start;
        blackList_Bg.transform.FindChild("Blacklist_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_QuickStart;
        // Lock_Sprite on the quick-start slot is hidden only once the NewGift flag is true.
        // RefreshItemNum repeats this check when the novice package is closed.
        if (GameData.GetBool(AchievementType.NewGift.ToString())){
            blackList_Bg.transform.FindChild("Lock_Sprite").gameObject.SetActive(false);
        }
        strongthen.transform.FindChild("Strongthen_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Upgrade;
        // Text is the year, a line break, then month/day without zero padding. Update compares
        // against the same format each frame and rewrites the label when the day changes.
        date.transform.FindChild("Date_Button").FindChild("LabelDate").GetComponent<UILabel>().text = DateTime.Now.Year + "\n" + DateTime.Now.Month + "/" + DateTime.Now.Day;
        setting.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Sound;
        ranking.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Racking;
        help.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Help;
        custom.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Custom;
	}

	// Use this for initialization
	void Start ()
    {
        // Calls checkSIM on the current Android activity through AndroidJavaObject and stores the
        // int it returns in Config.simCard. This path depends on the Android player.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        Config.simCard = jo.Call<int>("checkSIM");
       
        // Every sub-panel starts inactive. UIStatusChange decides whether to open or close a panel
        // from its activeSelf, so these must start false for the first open to animate.
        chooseCar_scene.SetActive(false);
        blackList.SetActive(false);
        blacklist_scene.SetActive(false);
        strongthen_scene.SetActive(false);
        strongthenPanel.SetActive(false);
        settings_scene.SetActive(false);
        message_scene.SetActive(false);
        table_scene.SetActive(false);
        configure_scene.SetActive(false);
        achievement_scene.SetActive(false);
        achievementPanel.SetActive(false);
        newPack.SetActive(false);
        // All eight M_ children under zhuantai start hidden. Start_Button later shows only the one
        // for the current selection.
        zhuantai.transform.FindChild("M_00").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_01").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_02").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_03").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_04").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_05").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_06").gameObject.SetActive(false);
        zhuantai.transform.FindChild("M_07").gameObject.SetActive(false);

        GameStatus.ChangeMessageToUnRead();

		timeMission = Time.time;
		timeMessageAnim = Time.time;

        // When Config.playBack is set, the home page is skipped. All panels close, the home
        // controls animate out, and the configure scene opens with the mode set to ConfigureMode,
        // which leaves Update's home-page branch idle.
        if (Config.playBack)
        {
            UIStatusChange(false, false, false, false, false, false, false, false, false);
            homepageOutAnim();
            configure_scene.SetActive(true);
            Config.currentMode = SceneMode.ConfigureMode;
            if (settings_scene.activeSelf)
            {
                settings_scene.SetActive(false);
            }
            // The Texture child of windowsCenter is hidden here if it is showing.
            if (windowsCenter.transform.FindChild("Texture").gameObject.activeSelf)
            {
                windowsCenter.transform.FindChild("Texture").gameObject.SetActive(false);
            }
        }
        else
        {
            configure_scene.SetActive(false);
        }

        // The gift button icon follows the NewGift flag, the same flag UIStatusChange uses to
        // choose between goldPackage (true) and novicePackage (false).
        if (GameData.GetBool(AchievementType.NewGift.ToString(),false))
        {
            packageButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "best_gift_icon.PNG";
            packageButton.transform.GetComponent<UIButton>().normalSprite = "best_gift_icon.PNG";
        }
        else {
            packageButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "new_gift.PNG";
            packageButton.transform.GetComponent<UIButton>().normalSprite = "new_gift.PNG";
        }

        // The list from DataManger is handed to AchievementUI before TestAchievement runs on it.
        // The badge check below comes after both calls.
        achievement_scene.transform.GetComponent<AchievementUI>().SetList(DataManger.GetInstance().GetGetAchievementDataList());
        achievement_scene.transform.GetComponent<AchievementUI>().TestAchievement();

        // A count of 0 or less leaves the Number badge as it is in the scene. In home-page mode,
        // Update hides it in that case.
        if (Config.achievementCount > 0)
        {
            achievement.transform.GetChild(0).FindChild("Number").GetChild(0).GetComponent<UILabel>().text = Config.achievementCount.ToString();
            achievement.transform.GetChild(0).FindChild("Number").gameObject.SetActive(true);
        }
	}

	// Update is called once per frame
	void Update ()
	{
        // Everything except the rechargeShow check runs only while Config.currentMode is
        // HomePageMode.
        if (Config.currentMode == SceneMode.HomePageMode)
        {
            // The achievement badge follows Config.achievementCount every frame. The number shows
            // when the count is positive and the badge hides otherwise.
            if (Config.achievementCount > 0)
            {
                achievement.transform.GetChild(0).FindChild("Number").GetChild(0).GetComponent<UILabel>().text = Config.achievementCount.ToString();
                achievement.transform.GetChild(0).FindChild("Number").gameObject.SetActive(true);
            }
            else {
                achievement.transform.GetChild(0).FindChild("Number").gameObject.SetActive(false);
            }

            // The label is compared every frame and rewritten only when the text differs, so a day
            // change while the app stays open updates it without setting the text each frame.
            if (!date.transform.FindChild("Date_Button").FindChild("LabelDate").GetComponent<UILabel>().text.Equals(DateTime.Now.Year + "\n" + DateTime.Now.Month + "/" + DateTime.Now.Day))
            {
                date.transform.FindChild("Date_Button").FindChild("LabelDate").GetComponent<UILabel>().text = DateTime.Now.Year + "\n" + DateTime.Now.Month + "/" + DateTime.Now.Day;
            }

            // Entry pass. It runs once each time the home page is entered and is then turned off
            // by clearing enter at its end.
            if (enter)
            {
                texture.SetActive(false);

                // Currency labels are refreshed from GameStatus totals at each entry.
                // Exchange_Button and Submit_Button refresh them again after changes made on this
                // page.
                bounty.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalReward().ToString();
                gold.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold().ToString();
                diamond.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalJewel().ToString();

                if (GameStatus.GetSoundStatus())
                {
                    setting.transform.FindChild("Setting_Button").GetComponent<UISprite>().spriteName = "sound_on.PNG";
                }
                else
                {
                    setting.transform.FindChild("Setting_Button").GetComponent<UISprite>().spriteName = "sound_off.PNG";
                }

                if (firstAnim)
                {
                    // beforePosition first snaps each bar to y = 92, so each tween slides it down
                    // to y = 0 over time seconds. For example, bounty goes from (150, 92) to (150,
                    // 0) in 0.5 s.
                    TweenPosition.Begin(beforePosition(bounty, 150, 92, 0), time, new Vector3(150, 0, 0));
                    TweenPosition.Begin(beforePosition(gold, 110, 92, 0), time, new Vector3(110, 0, 0));
                    TweenPosition.Begin(beforePosition(diamond, -110, 92, 0), time, new Vector3(-110, 0, 0));
                    firstAnim = false;
                }

                homepageEnterAnim();

                // Boss ids "0" to "4" are reloaded into bossModel at every entry, which the unlock
                // loop below and the blacklist panel need.
                bossModel[0] = DataManger.GetInstance().GetBossData("0");
                bossModel[1] = DataManger.GetInstance().GetBossData("1");
                bossModel[2] = DataManger.GetInstance().GetBossData("2");
                bossModel[3] = DataManger.GetInstance().GetBossData("3");
                bossModel[4] = DataManger.GetInstance().GetBossData("4");

                // Unlock pass. A boss at status 0 moves to 1 when the total bounty reaches its
                // boss_reward. Boss 4 needs nothing else; any lower boss i also needs boss i + 1
                // at status 2. Example: with bounty 500, boss 3 needing 400 and boss 4 at 2, boss
                // 3 becomes 1; if boss 4 were at 1, boss 3 would stay at 0.
                for (int i = 0; i < 5; i++)
                {
                    if (GameStatus.GetBlackListStatus(i) == 0)
                    {
                        if (bossModel[i].boss_reward <= GameStatus.GetTotalReward())
                        {
                            if (i == 4)
                            {
                                GameStatus.ChangeBlackListStatus(i, 1);
                            }
                            if (i < 4)
                            {
                                if (GameStatus.GetBlackListStatus(i + 1) == 2)
                                {
                                    GameStatus.ChangeBlackListStatus(i, 1);
                                }
                            }
                        }
                    }
                }

                // On the first entry, the gift package opens by itself and achievementFirst is
                // set, so closing that package leads on to the achievement panel.
                if (Config.enterFirst)
                {
                    UIStatusChange(false, false, false, false, false, true, false, false, false);
                    Config.enterFirst = false;
                    achievementFirst = true;
                }
                else {
                    achievementFirst = false;
                }

                // Cleared so the pass above does not repeat every frame. Start_Button sets it back
                // to true.
                enter = false;
            }
        }

        // Checked in every mode. A challenge button sets Config.rechargeShow when gold is short,
        // so the store opens on the next frame and before is set for later openings.
        if (Config.rechargeShow)
        {
            UIStatusChange(false, false, true, false, false, false, false, false, false);
            before = true;
            Config.rechargeShow = false;
        }
    }

    /// <summary>
    /// Handler for the home-page buttons, dispatched on the pressed object's name. A renamed button
    /// falls through to default and does nothing. Clicks are ignored while a pay dialog or the help
    /// screen is flagged, and outside home-page mode.
    /// </summary>
    void UIActive(GameObject menuButton)
    {
        if (Config.payDialogShow || Config.showHelp)
        {
            return;
        }

        if (Config.currentMode == SceneMode.HomePageMode)
        {
            switch (menuButton.name)
            {
                // Closes all panels, animates the home page out and switches to the configure
                // scene. enter is reset so Update replays the home-page entry pass once the mode
                // is HomePageMode again.
                case "Start_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    homepageOutAnim();
                    enter = true;
                    configure_scene.SetActive(true);
                    Config.currentMode = SceneMode.ConfigureMode;
                    // The settings panel is hidden directly here, without going through
                    // UIStatusChange.
                    if (settings_scene.activeSelf)
                    {
                        settings_scene.SetActive(false);
                    }
                    zhuantai.transform.FindChild("M_00").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_01").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_02").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_03").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_04").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_05").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_06").gameObject.SetActive(false);
                    zhuantai.transform.FindChild("M_07").gameObject.SetActive(false);
                    // Current bike values 1 to 8 map to M_00 to M_07. Any other value leaves all
                    // eight hidden, since all were turned off just above.
                    switch (GameStatus.GetCurrentMoto())
                    {
                        case 1:
                            zhuantai.transform.FindChild("M_00").gameObject.SetActive(true);
                            break;
                        case 2:
                            zhuantai.transform.FindChild("M_01").gameObject.SetActive(true);
                            break;
                        case 3:
                            zhuantai.transform.FindChild("M_02").gameObject.SetActive(true);
                            break;
                        case 4:
                            zhuantai.transform.FindChild("M_03").gameObject.SetActive(true);
                            break;
                        case 5:
                            zhuantai.transform.FindChild("M_04").gameObject.SetActive(true);
                            break;
                        case 6:
                            zhuantai.transform.FindChild("M_05").gameObject.SetActive(true);
                            break;
                        case 7:
                            zhuantai.transform.FindChild("M_06").gameObject.SetActive(true);
                            break;
                        case 8:
                            zhuantai.transform.FindChild("M_07").gameObject.SetActive(true);
                            break;
                    }
                    break;
                // Flips the stored sound setting and swaps the button sprite to match. Update
                // restores the sprite from the stored value at each entry pass.
                case "Setting_Button":
                    if (GameStatus.GetSoundStatus())
                    {
                        setting.transform.FindChild("Setting_Button").GetComponent<UISprite>().spriteName = "sound_off.PNG";
                        GameStatus.SetSoundStatus(false);
                    }
                    else
                    {
                        setting.transform.FindChild("Setting_Button").GetComponent<UISprite>().spriteName = "sound_on.PNG";
                        GameStatus.SetSoundStatus(true);
                    }
                    break;
                case "Exit_Button":
                    Application.Quit();
                    break;
                // Passes only the GiftPackage flag, so the popup shown is goldPackage or
                // novicePackage, depending on NewGift.
                case "Message_Button":
                    UIStatusChange(false, false, false, false, false, true, false, false, false);
                    before = true;
                    break;
                case "Message_Back_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                // Date_Button and Custom_Button both set the NewPack flag, which shows the newPack
                // panel with the custom title and description. Only Date_Button also sets before.
                case "Date_Button":
                    UIStatusChange(false, false, false, false, false, false, true, false, false);
                    before = true;
                    break;
                case "Date_Back_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                // Without the NewGift flag the blacklist stays closed and the gift package opens
                // instead. In that case before is left as it was.
                case "Blacklist_Button":
                    if (GameData.GetBool(AchievementType.NewGift.ToString()))
                    {
                        UIStatusChange(true, false, false, false, false, false, false, false, false);
                        before = true;
                    }
                    else
                    {
                        UIStatusChange(false, false, false, false, false, true, false, false, false);
                    }
                    break;
                case "BlackListBack_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                case "Strongthen_Button":
                    UIStatusChange(false, false, false, false, false, false, false, true, false);
                    before = true;
                    break;
                case "StrongthenBack_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                case "Ranking_Button":
                    UIStatusChange(false, true, false, false, false, false, false, false, false);
                    before = true;
                    break;
                case "Ranking_Back_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                // Each back button passes all flags false, which closes whatever is open, and
                // clears before so the next opening runs at once.
                case "Store_back":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                case "Recharge_Button":
                    UIStatusChange(false, false, true, false, false, false, false, false, false);
                    before = true;
                    break;
                case "Rechargeback_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                case "Achievement_Button":
                    UIStatusChange(false, false, false, true, false, false, false, false, false);
                    before = true;
                    break;
                case "Achievement_Back_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    before = false;
                    break;
                // Both currency add buttons open the store, the same as Recharge_Button.
                case "Gold_Add_Button":
                    UIStatusChange(false, false, true, false, false, false, false, false, false);
                    before = true;
                    break;
                case "Diamond_Add_Button":
                    UIStatusChange(false, false, true, false, false, false, false, false, false);
                    before = true;
                    break;

                // Challenge1 to Challenge5 map to boss ids 4 down to 0 and to
                // BossManager.motorFlag 1 up to 5. At status 1 or 2, the challenge costs
                // boss_gold, which is charged before Challenge() loads the level. If gold is
                // short, a dialog shows and Config.rechargeShow is set so Update opens the store
                // on the next frame.
                case "Challenge1_Button":
                    // Config.bossModel is assigned before any check, so it holds this boss even
                    // when the challenge does not start.
                    Config.bossModel = DataManger.GetInstance().GetBossData("4");
                    // At status 0, boss 4 has no prerequisite boss; a bounty shortfall shows the
                    // bounty dialog.
                    if (GameStatus.GetBlackListStatus(4) == 0)
                    {
                        if (GameStatus.GetTotalReward() >= Config.bossModel.boss_reward)
                        {

                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Bounty);
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(4) == 1)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            // The fee is taken with ChangeCurrentGold(..., false), the same call
                            // the exchange uses for its gold cost, before Challenge() changes the
                            // scene.
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 1;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(4) == 2)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 1;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    break;
                case "Challenge2_Button":
                    // For bosses 3 down to 0, status 0 also needs the next-higher boss (id + 1) at
                    // status 2. Otherwise the dialog names that boss, using boss_cnName when the
                    // language is "cn" and boss_name otherwise.
                    Config.bossModel = DataManger.GetInstance().GetBossData("3");
                    if (GameStatus.GetBlackListStatus(3) == 0)
                    {
                        if (GameStatus.GetBlackListStatus(4) == 2)
                        {
                            if (GameStatus.GetTotalReward() >= Config.bossModel.boss_reward)
                            {

                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Bounty);
                            }
                        }
                        else
                        {
                            if (Config.language.Equals("cn"))
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("4").boss_cnName);
                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("4").boss_name);
                            }
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(3) == 1)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 2;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(3) == 2)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 2;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    break;
                // Same pattern for boss id 2: at status 0 it needs boss 3 at status 2, and a paid
                // challenge sets motorFlag to 3.
                case "Challenge3_Button":
                    Config.bossModel = DataManger.GetInstance().GetBossData("2");
                    if (GameStatus.GetBlackListStatus(2) == 0)
                    {
                        if (GameStatus.GetBlackListStatus(3) == 2)
                        {
                            if (GameStatus.GetTotalReward() >= Config.bossModel.boss_reward)
                            {

                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Bounty);
                            }
                        }
                        else
                        {
                            if (Config.language.Equals("cn"))
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("3").boss_cnName);
                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("3").boss_name);
                            }
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(2) == 1)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 3;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(2) == 2)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 3;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    break;
                // Boss id 1: at status 0 it needs boss 2 at status 2, and motorFlag becomes 4.
                case "Challenge4_Button":
                    Config.bossModel = DataManger.GetInstance().GetBossData("1");
                    if (GameStatus.GetBlackListStatus(1) == 0)
                    {
                        if (GameStatus.GetBlackListStatus(2) == 2)
                        {
                            if (GameStatus.GetTotalReward() >= Config.bossModel.boss_reward)
                            {

                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Bounty);
                            }
                        }
                        else
                        {
                            if (Config.language.Equals("cn"))
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("2").boss_cnName);
                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("2").boss_name);
                            }
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(1) == 1)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 4;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(1) == 2)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 4;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    break;
                // Boss id 0, the last slot: at status 0 it needs boss 1 at status 2, and motorFlag
                // becomes 5.
                case "Challenge5_Button":
                    Config.bossModel = DataManger.GetInstance().GetBossData("0");
                    if (GameStatus.GetBlackListStatus(0) == 0)
                    {
                        if (GameStatus.GetBlackListStatus(1) == 2)
                        {
                            if (GameStatus.GetTotalReward() >= Config.bossModel.boss_reward)
                            {

                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Bounty);
                            }
                        }
                        else
                        {
                            if (Config.language.Equals("cn"))
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("1").boss_cnName);
                            }
                            else
                            {
                                dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_BossCondition + DataManger.GetInstance().GetBossData("1").boss_name);
                            }
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(0) == 1)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 5;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    else if (GameStatus.GetBlackListStatus(0) == 2)
                    {
                        if (GameStatus.GetTotalGold() >= Config.bossModel.boss_gold)
                        {
                            GameStatus.ChangeCurrentGold(Config.bossModel.boss_gold,false);
                            BossManager.motorFlag = 5;
                            Challenge();
                        }
                        else
                        {
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                            Config.rechargeShow = true;
                        }
                    }
                    break;
                case "Custom_Button":
                    UIStatusChange(false, false, false, false, false, false, true, false, false);
                    break;
                case "CloseCustom_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    break;
                // Hides rateView by shrinking it to zero scale, then deactivates it after time
                // seconds through waitAnim. Nothing happens if it is already inactive.
                case "Review_Button":
                    if (rateView.activeSelf)
                    {
                        TweenScale.Begin(rateView, time, new Vector3(0, 0, 0));
                        StartCoroutine(waitAnim(rateView));
                    }
                    break;
                // The rateStatus flag is written and flushed before the external page opens, so
                // the write is saved before the app hands off.
                case "Review_Go_Button":
                    GameData.SetBool("rateStatus",true);
                    GameData.Flush();
                    Application.OpenURL("http://market.android.com/details?id=com.example.crazymoto");
                    if (rateView.activeSelf)
                    {
                        TweenScale.Begin(rateView, time, new Vector3(0, 0, 0));
                        StartCoroutine(waitAnim(rateView));
                    }
                    break;
                case "GiftPackage_Button":
                    UIStatusChange(false, false, false, false, false, true, false, false, false);
                    break;
                // If achievementFirst is set, the package closes through UIStatusChange and the
                // achievement panel opens in the same call, and the flag is then cleared.
                // Otherwise all panels close and the novice package also shrinks through
                // CloseGiftPackage.
                case "CloseNovicePackage":
                    if (achievementFirst)
                    {
                        UIStatusChange(false, false, false, true, false, false, false, false, false);
                        before = true;
                        achievementFirst = false;
                    }
                    else
                    {
                        UIStatusChange(false, false, false, false, false, false, false, false, false);
                        StartCoroutine(CloseGiftPackage(novicePackage));
                    }
                    break;
                // The first-entry case works as for the novice package. Otherwise only
                // CloseGiftPackage shrinks and hides the gold package; no UIStatusChange call is
                // made here.
                case "CloseGoldPackage":
                    if (achievementFirst)
                    {
                        UIStatusChange(false, false, false, true, false, false, false, false, false);
                        before = true;
                        achievementFirst = false;
                    }
                    else {
                        StartCoroutine(CloseGiftPackage(goldPackage));
                    }
                    break;
                // Both buy buttons hand the purchase to PaymentManger with the item type that
                // matches their package.
                case "FirstBuy":
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.NewGift);
                    break;
                case "GoldBuy":
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.GoldGift);
                    break;
                // Shows the help UI with its close button instead of the go button.
                // Config.showHelp then makes UIActive ignore every click while it stays true.
                case "Help_Button":
                    helpUI.transform.FindChild("CloseBtn").gameObject.SetActive(true);
                    helpUI.transform.FindChild("GoBtn").gameObject.SetActive(false);
                    helpUI.SetActive(true);
                    Config.showHelp = true;
                    break;
                // If gold covers Config.goldExchange, that amount of gold is spent and
                // Config.rewardExchange bounty is added, then both labels are refreshed. If gold
                // is short, the coin payment starts instead.
                case "Exchange_Button":
                    if (GameStatus.GetTotalGold() >= Config.goldExchange)
                    {
                        GameStatus.ChangeCurrentGold(Config.goldExchange,false);
                        GameStatus.ChangeCurrentReward(Config.rewardExchange, true);
                        gold.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold().ToString();
                        bounty.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalReward().ToString();
                        // Same unlock rule as in Update, but each boss that unlocks also has its
                        // challenge button shown right away. Boss i sits in slot 5 - i; for
                        // example, i = 3 reveals List2_Bg's Challenge2_Button, and i = 4 uses
                        // List1_Bg's Challenge1_Button.
                        for (int i = 0; i < 5; i++)
                        {
                            if (GameStatus.GetBlackListStatus(i) == 0)
                            {
                                if (bossModel[i].boss_reward <= GameStatus.GetTotalReward())
                                {
                                    if (i == 4)
                                    {
                                        GameStatus.ChangeBlackListStatus(i, 1);
                                        blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").transform.FindChild("Challenge1_Button").gameObject.SetActive(true);
                                    }
                                    if (i < 4)
                                    {
                                        if (GameStatus.GetBlackListStatus(i + 1) == 2)
                                        {
                                            GameStatus.ChangeBlackListStatus(i, 1);
                                            blacklist_scene.transform.FindChild("BlackList").FindChild("List" + (5-i) + "_Bg").transform.FindChild("Challenge" + (5-i) + "_Button").gameObject.SetActive(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        PaymentManger.GetInstance().StorePayment(PaymentItemType.CoinsGift);
                    }
                    break;
                case "Bounty_Button":
                    dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Reward_hit);
                    break;
                case "Duihuanma":
                    UIStatusChange(false, false, false, false, false, false, false, false, true);
                    break;
                case "CloseDuihuan_Button":
                    UIStatusChange(false, false, false, false, false, false, false, false, false);
                    break;
                // Redeems the code typed into DuihuanDialog through DataManger.Exchangecode, then
                // shows a message picked by the returned code.
                case "Submit_Button":
                    string value = DuihuanDialog.transform.GetChild(0).FindChild("Name_Input").FindChild("Label").GetComponent<UILabel>().text;
                    int exRewardCode = DataManger.GetInstance().Exchangecode(value);
                    // Codes 1 to 5 and -1 each pick their own message. Code 0 shows the no-match
                    // message and keeps the dialog open. Every other code, including values not
                    // listed here, closes it below.
                    switch (exRewardCode)
                    {
                        case 0:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.NoMatchExchangeCode);
                            break;
                        case 1:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.NoExchangeCode1);
                            break;
                        case 2:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.NoExchangeCode2);
                            break;
                        case 3:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.NoExchangeCode3);
                            break;
                        case 4:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.NoExchangeCode4);
                            break;
                        case 5:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.NoExchangeCode5);
                            break;
                        case -1:
                            dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.HasExchangeCode);
                            break;
                        default:
                            break;
                    }
                    // Both labels are refreshed for every result code, before the dialog is closed
                    // or kept.
                    bounty.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalReward().ToString();
                    gold.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold().ToString();
                    if (exRewardCode != 0)
                    {
                        UIStatusChange(false, false, false, false, false, false, false, false, false);
                    }
                    break;
                case "MoreGame":
                    (CmBillingAndroid.Instance).ShowMoreGames ();
                    break;
                // Tapping the gold total also starts the coin payment, the same item
                // Exchange_Button falls back to.
                case "Gold_Total_Bg":
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.CoinsGift);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Starts the grow tween, waits the 0.3 s it takes, then sets the object active. The fixed 0.3
    /// s here is separate from time.
    /// </summary>
    IEnumerator StartGiftPackage(GameObject gameObj)
    {
        TweenScale.Begin(gameObj, 0.3f, Vector3.one);
        yield return new WaitForSeconds(0.3f);
        gameObj.SetActive(true);
    }

    /// <summary>
    /// Shrinks to 0.01 rather than zero over 0.3 s, then deactivates the object once that tween has
    /// had time to finish.
    /// </summary>
    IEnumerator CloseGiftPackage(GameObject gameObj)
    {
        TweenScale.Begin(gameObj, 0.3f, new Vector3(0.01f, 0.01f, 0.01f));
        yield return new WaitForSeconds(0.3f);
        gameObj.SetActive(false);
    }

    /// <summary>
    /// Refreshes the gold and bounty labels. If the novice package is showing, it rechecks the
    /// NewGift lock, reruns the unlock pass, raises the achievement count, switches the package
    /// icon and closes the package. Otherwise it closes the gold package if that one is showing.
    /// </summary>
    void RefreshItemNum() {
        gold.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold().ToString();
        bounty.transform.FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalReward().ToString();
        if (novicePackage.activeSelf)
        {
            if (GameData.GetBool(AchievementType.NewGift.ToString()))
            {
                blackList_Bg.transform.FindChild("Lock_Sprite").gameObject.SetActive(false);
            }

            // Same unlock rule as in Update. It uses bossModel, so Update's entry pass must
            // already have filled it.
            for (int i = 0; i < 5; i++)
            {
                if (GameStatus.GetBlackListStatus(i) == 0)
                {
                    if (bossModel[i].boss_reward <= GameStatus.GetTotalReward())
                    {
                        if (i == 4)
                        {
                            GameStatus.ChangeBlackListStatus(i, 1);
                        }
                        if (i < 4)
                        {
                            if (GameStatus.GetBlackListStatus(i + 1) == 2)
                            {
                                GameStatus.ChangeBlackListStatus(i, 1);
                            }
                        }
                    }
                }
            }

            // Update turns the higher count into the badge number on the next frame in home-page
            // mode.
            Config.achievementCount++;
            packageButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "best_gift_icon.PNG";
            packageButton.transform.GetComponent<UIButton>().normalSprite = "best_gift_icon.PNG";
            StartCoroutine(CloseGiftPackage(novicePackage));
        }
        else if (goldPackage.activeSelf)
        {
            StartCoroutine(CloseGiftPackage(goldPackage));
        }
    }

    /// <summary>
    /// Starts a boss challenge. It sets the game mode, picks a random road scene from those
    /// unlocked, requests the Loading scene and sets the static values read after the switch.
    /// </summary>
    void Challenge()
    {
        Config.gameMode = GameMode.ChallengeMode.ToString();
        // Scene1 is always a candidate. The scene status flags for 1 and 2 add Scene2 and Scene3.
        bool mBossMap1 = GameStatus.GetCurrentSceneStatus(1);
        bool mBossMap2 = GameStatus.GetCurrentSceneStatus(2);

        List<string> mapName = new List<string>();
        mapName.Add("Scene1");
        if (mBossMap1)
        {
            mapName.Add("Scene2");
        }
        if (mBossMap2)
        {
            mapName.Add("Scene3");
        }

        // Random.Range with int arguments excludes the upper bound. Example: with only map 2
        // unlocked, the list is Scene1 and Scene3, so Range(0, 2) returns 0 or 1, and 1 selects
        // Scene3.
        int index = UnityEngine.Random.Range(0, mapName.Count);
        // The Loading scene is requested before Config.sceneName is set; all of the static values
        // below are assigned later in this same call.
        Application.LoadLevel("Loading");
        Config.sceneName = mapName[index];
        // Scene1 to Scene3 map to RoadManager.roadIndex 0 to 2. The list only ever holds these
        // three names, so default is not reached.
        switch (Config.sceneName)
        {
            case "Scene1":
                RoadManager.roadIndex = 0;
                break;
            case "Scene2":
                RoadManager.roadIndex = 1;
                break;
            case "Scene3":
                RoadManager.roadIndex = 2;
                break;
            default:
                break;
        }
        // Leaving HomePageMode stops Update's home-page branch and makes UIActive ignore further
        // home-page clicks.
        Config.currentMode = SceneMode.GamePlayMode;
        Config.isRetrograde = false;
    }

    /// <summary>
    /// Returns true only when none of the five panel flags is set. UIStatusChange uses it so that
    /// closing a panel brings the main buttons back only when no other panel is opening in the same
    /// call. Example: closing ranking while opening recharge gives false, so the buttons stay out.
    /// </summary>
    bool allNotShow(bool Blacklist, bool Ranking, bool Recharge, bool Achievement, bool Strongthen)
    {
        if (!Blacklist && !Ranking && !Recharge && !Achievement && !Strongthen)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true only when both flags are false.
    /// </summary>
    bool allNotShow1(bool GiftPackage,bool Date)
    {
        if (!GiftPackage && !Date) { return true; }
        return false;
    }

    /// <summary>
    /// Takes one desired-visibility flag per panel and reconciles each in turn: a true flag opens a
    /// closed panel, and a false flag closes an open one. Passing all false returns to the bare
    /// home page. Panels already in the requested state are left alone, except DuihuanDialog, which
    /// is tweened on every call. Openings are delayed through waitEnterAnim while before is true.
    /// </summary>
    void UIStatusChange(bool Blacklist, bool Ranking, bool Recharge, bool Achievement, bool settings,bool GiftPackage,bool NewPack,bool Strongthen,bool isDuihuanDialog)
    {
        if (Blacklist)
        {
            if (!blackList.activeSelf)
            {
                // With before false, the panel opens at once. With before true, waitEnterAnim
                // opens it after time seconds, giving the panel closed in the same call time to
                // finish.
                if (!before)
                {
                    blackList.SetActive(true);
                    blacklist_scene.SetActive(true);

                    // Texts are reapplied at every opening, so a language change is picked up the
                    // next time the panel opens.
                    blackList.transform.FindChild("Title_Top_Bg").FindChild("Label").GetComponent<UILabel>().text = StringConfig.BlackList_TitleTop;
                    blackList.transform.FindChild("BlackList_DescTitle").GetComponent<UILabel>().text = StringConfig.BlackList_Reward;
                    blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label").GetComponent<UILabel>().text = StringConfig.BlackList_Desc;
                    blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label2").GetComponent<UILabel>().text = StringConfig.BlackList_Desc2;
                    blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label3").GetComponent<UILabel>().text = StringConfig.BlackList_Desc3;
                    blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label4").GetComponent<UILabel>().text = StringConfig.BlackList_Desc4;

                    // Screen slots List1 to List5 show boss ids 4 down to 0. The top slot
                    // therefore holds boss 4, the only boss with no prerequisite.
                    blackListView(4, bossModel[4], blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").transform.FindChild("Challenge1_Button").gameObject);
                    blackListView(3, bossModel[3], blacklist_scene.transform.FindChild("BlackList").FindChild("List2_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List2_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List2_Bg").transform.FindChild("Challenge2_Button").gameObject);
                    blackListView(2, bossModel[2], blacklist_scene.transform.FindChild("BlackList").FindChild("List3_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List3_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List3_Bg").transform.FindChild("Challenge3_Button").gameObject);
                    blackListView(1, bossModel[1], blacklist_scene.transform.FindChild("BlackList").FindChild("List4_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List4_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List4_Bg").transform.FindChild("Challenge4_Button").gameObject);
                    blackListView(0, bossModel[0], blacklist_scene.transform.FindChild("BlackList").FindChild("List5_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List5_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List5_Bg").transform.FindChild("Challenge5_Button").gameObject);

                    // Exchange rates are shown with an "X" prefix; for example, a goldExchange of
                    // 100 reads "X100".
                    blackList.transform.FindChild("Exchange").FindChild("Gold_Bg").FindChild("Label").GetComponent<UILabel>().text = "X" + Config.goldExchange;
                    blackList.transform.FindChild("Exchange").FindChild("Reward_Bg").FindChild("Label").GetComponent<UILabel>().text = "X" + Config.rewardExchange;
                    blackList.transform.FindChild("Exchange").FindChild("Exchange_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Exchange;

                    // Both parts snap to a -110 degree yaw and turn back to about zero while
                    // sliding into place. The close branch below reverses this and sends them out
                    // to x = -700 and -950.
                    TweenRotation.Begin(beforeRotation(blackList, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(blackList, time, new Vector3(102, -35, -100));
                    TweenRotation.Begin(beforeRotation(blacklist_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(blacklist_scene, time, new Vector3(-215, 20, 450));
                    // Change waits the same time as the tweens, then resets the scroll bar and
                    // repositions the grid once the list has arrived.
                    StartCoroutine(Change(blacklist_scene.transform.FindChild("BlackList"), time));
                    homepageLiftOutAnim();
                }
                else {
                    StartCoroutine(waitEnterAnim("blackList"));
                }
            }
        }
        else {
            if (blackList.activeSelf)
            {
                TweenRotation.Begin(beforeRotation(blackList, 0, -0.1f, 0), time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(blackList, time, new Vector3(-700, -17.23f, 0));
                TweenRotation.Begin(beforeRotation(blacklist_scene, 0, -0.1f, 0), time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(blacklist_scene, time, new Vector3(-950, 20, 450));
                // The scroll bar is reset on close so the next opening starts from the top.
                blackList.transform.FindChild("BlackList_ScrollBar").GetComponent<UIScrollBar>().value = 0;
                if (allNotShow(Blacklist, Ranking, Recharge, Achievement, Strongthen))
                {
                    homepageLiftEnterAnim();
                }
                // The objects are deactivated only after the exit tween, so the animation stays
                // visible.
                StartCoroutine(waitAnim(blackList));
                StartCoroutine(waitAnim(blacklist_scene));
            }
        }
        if (Ranking)
        {
            if (!ranking_scene.activeSelf)
            {
                if (!before)
                {
                    ranking_scene.SetActive(true);
                    rankList_scene.SetActive(true);
                    updateName.SetActive(true);

                    // Config.ranking_enter is set on open and cleared on close.
                    Config.ranking_enter = true;
                    TweenRotation.Begin(beforeRotation(ranking_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(ranking_scene, time, new Vector3(102, -35, -100));
                    TweenRotation.Begin(beforeRotation(rankList_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(rankList_scene, time, new Vector3(-192, -8, 700));
                    homepageLiftOutAnim();
                    // Unity's SendMessage with the default option logs an error if no component on
                    // ranking_scene has a Change method that takes this argument.
                    ranking_scene.SendMessage("Change", time);
                }
                else {
                    StartCoroutine(waitEnterAnim("ranking"));
                }
            }
        }
        else {
            if (ranking_scene.activeSelf)
            {
                updateName.SetActive(false);

                Config.ranking_enter = false;
                ranking_scene.transform.FindChild("Rank_ScrollBar").GetComponent<UIScrollBar>().value = 0;
                TweenRotation.Begin(beforeRotation(ranking_scene, 0, -0.1f, 0), time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(ranking_scene, time, new Vector3(-700, -17.23f, 0));
                TweenRotation.Begin(beforeRotation(rankList_scene, 0, -0.1f, 0), time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(rankList_scene, time, new Vector3(-950, -70, 700));
                // The rank grid is flagged for a reposition on close so its layout is rebuilt the
                // next time it shows.
                rankList_scene.transform.FindChild("RankList").GetComponent<UIGrid>().repositionNow = true;
                if (allNotShow(Blacklist, Ranking, Recharge, Achievement, Strongthen))
                {
                    homepageLiftEnterAnim();
                }
                StartCoroutine(waitAnim(ranking_scene));
                StartCoroutine(waitAnim(rankList_scene));
            }
        }
        if (Recharge)
        {
            // The store is never deactivated here. It counts as closed while its x scale is below
            // 1 and as open while it is above 0.
            if (storeUI.transform.localScale.x < 1)
            {
                if (!before)
                {
                    Config.recharge_enter = true;
                    TweenScale.Begin(storeUI, time, Vector3.one);
                    TweenScale.Begin(storeList, time, Vector3.one);
                    StartCoroutine(ChangeStore(time));
                    homepageLiftOutAnim();
                }
                else {
                    // Config.recharge_enter is set right away even on the delayed path. The other
                    // panels set their flag only when waitEnterAnim fires.
                    Config.recharge_enter = true;
                    StartCoroutine(waitEnterAnim("recharge"));
                }
            }
        }
        else {
            // Closing shrinks storeUI and storeList to zero scale and resets the store scroll bar.
            // Nothing is deactivated, which is why the tests here read localScale.x instead of
            // activeSelf.
            if (storeUI.transform.localScale.x > 0)
            {
                Config.recharge_enter = false;
                TweenScale.Begin(storeUI, time, Vector3.zero);
                TweenScale.Begin(storeList, time, Vector3.zero);
                storeUI.transform.FindChild("Store_ScrollBar").GetComponent<UIScrollBar>().value = 0;
                if (allNotShow(Blacklist, Ranking, Recharge, Achievement, Strongthen)) {
                    homepageLiftEnterAnim();
                }
            }
        }
        if (Achievement)
        {
            if (!achievement_scene.activeSelf)
            {
                if (!before)
                {
                    achievement_scene.SetActive(true);
                    achievementPanel.SetActive(true);
                    Config.achievement_enter = true;
                    TweenRotation.Begin(beforeRotation(achievement_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(achievement_scene, time, new Vector3(102, -35, -100));
                    TweenRotation.Begin(beforeRotation(achievementPanel, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(achievementPanel, time, new Vector3(-184, -23, 615));
                    // The achievement scroll view is set up right after the panel is activated,
                    // while the tweens run.
                    achievement_scene.transform.GetComponent<AchievementUI>().InitScrollView();
                    homepageLiftOutAnim();
                }
                else {
                    StartCoroutine(waitEnterAnim("achievement"));
                }
            }
        }
        else {
            if (achievement_scene.activeSelf)
            {
                achievement_scene.transform.FindChild("Achievement_ScrollBar").GetComponent<UIScrollBar>().value = 0;
                Config.achievement_enter = false;
                // Unlike the other panels, the achievement close tweens start from the current
                // pose instead of snapping to a start rotation first.
                TweenPosition.Begin(achievement_scene, time, new Vector3(-700, -35, 0));
                TweenRotation.Begin(achievement_scene, time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(achievementPanel, time, new Vector3(-700, -20, 450));
                TweenRotation.Begin(achievementPanel, time, Quaternion.Euler(0, -110, 0));
                achievement_scene.transform.FindChild("Achievement_ScrollBar").GetComponent<UIScrollBar>().value = 0;
                if (allNotShow(Blacklist, Ranking, Recharge, Achievement, Strongthen)) {
                    homepageLiftEnterAnim();
                }
                StartCoroutine(waitAnim(achievement_scene));
                StartCoroutine(waitAnim(achievementPanel));
                // Achievement items are removed through AchievementUI only after the exit tween,
                // at the same moment the panels are deactivated.
                StartCoroutine(DestoryItem(achievement_scene));
            }
        }
        if (Strongthen)
        {
            if (!strongthen_scene.activeSelf)
            {
                if (!before)
                {
                    strongthen_scene.SetActive(true);
                    strongthenPanel.SetActive(true);
                    Config.strongthen_enter = true;
                    TweenRotation.Begin(beforeRotation(strongthen_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    TweenPosition.Begin(strongthen_scene, time, new Vector3(102, -35, -100));
                    TweenRotation.Begin(beforeRotation(strongthenPanel, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                    // Change is given the Strongthen grid here, but it also resets the blacklist
                    // scroll bar.
                    TweenPosition.Begin(strongthenPanel, time, new Vector3(-215, -60, 450));
                    StartCoroutine(Change(strongthenPanel.transform.FindChild("Strongthen"), time));
                    homepageLiftOutAnim();
                }
                else {
                    StartCoroutine(waitEnterAnim("strongthen"));
                }
            }
        }
        else {
            if (strongthen_scene.activeSelf)
            {
                Config.strongthen_enter = false;
                TweenRotation.Begin(beforeRotation(strongthen_scene, 0, -0.1f, 0), time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(strongthen_scene, time, new Vector3(-700, -17.23f, 0));
                TweenRotation.Begin(beforeRotation(strongthenPanel, 0, -0.1f, 0), time, Quaternion.Euler(0, -110, 0));
                TweenPosition.Begin(strongthenPanel, time, new Vector3(-950, -60, 450));
                strongthen_scene.transform.FindChild("Strongthen_ScrollBar").GetComponent<UIScrollBar>().value = 0;
                if (allNotShow(Blacklist, Ranking, Recharge, Achievement, Strongthen))
                {
                    homepageLiftEnterAnim();
                }
                StartCoroutine(waitAnim(strongthen_scene));
                StartCoroutine(waitAnim(strongthenPanel));
            }
        }
        // Settings switch instantly with SetActive and no tween, and the before flag does not
        // delay them.
        if (settings)
        {
            if (!settings_scene.activeSelf)
            {
                Config.settings_enter = true;
                settings_scene.SetActive(true);
            }
        }
        else {
            if (settings_scene.activeSelf)
            {
                Config.settings_enter = false;
                settings_scene.SetActive(false);
            }
        }
        // The popup is goldPackage when NewGift is true and novicePackage otherwise, and its buy
        // label is set before it shows.
        if (GiftPackage)
        {
            GameObject pak;
            if (GameData.GetBool(AchievementType.NewGift.ToString(), false))
            {
                pak = goldPackage;
                goldPackage.transform.FindChild("GoldBuy").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_PackageBuy;
            }
            else
            {
                pak = novicePackage;
                novicePackage.transform.FindChild("FirstBuy").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_PackageBuy;
            }
            if (!pak.activeSelf)
            {
                if (!before)
                {
                    pak.SetActive(true);
                    TweenScale.Begin(pak, time, new Vector3(1, 1, 1));
                }
                else
                {
                    StartCoroutine(waitEnterAnim("GiftPackage"));
                }
            }
        }
        else
        {
            // Only the package that matches the current NewGift flag is checked and closed here.
            GameObject pak;
            if (GameData.GetBool(AchievementType.NewGift.ToString(), false))
            {
                pak = goldPackage;
            }
            else
            {
                pak = novicePackage;
            }
            if (pak.activeSelf)
            {
                TweenScale.Begin(pak, time, new Vector3(0, 0, 0));
                StartCoroutine(waitAnim(pak));
            }
        }

        if (NewPack)
        {
            if (!newPack.activeSelf)
            {
                if (!before)
                {
                    newPack.SetActive(true);
                    newPack.transform.FindChild("Title_Label").GetComponent<UILabel>().text = StringConfig.HomePage_Custom;
                    newPack.transform.FindChild("Desc_Label").GetComponent<UILabel>().text = StringConfig.HomePage_CustomDesc;
                    TweenScale.Begin(newPack, time, new Vector3(1, 1, 1));
                }
                else
                {
                    StartCoroutine(waitEnterAnim("newPack"));
                }
            }
        }
        else
        {
            if (newPack.activeSelf)
            {
                TweenScale.Begin(newPack, time, new Vector3(0, 0, 0));
                StartCoroutine(waitAnim(newPack));
            }
        }

        // Runs on every call: true grows the dialog to full scale over 0.5 s, and false shrinks it
        // to zero, even if it is already there.
        if (isDuihuanDialog)
        {
            TweenScale.Begin(DuihuanDialog, 0.5f, new Vector3(1, 1, 1));
        }
        else
        {
            TweenScale.Begin(DuihuanDialog, 0.5f, new Vector3(0, 0, 0));
        }
    }

    /// <summary>
    /// Fills one blacklist slot for boss index i: need labels, boss icon and bike sprite from
    /// bossModel, and font sizes by language. It then sets the slot color, name, numbers and Win_Bg
    /// by status. Status 0 uses the grey-blue Color32 (154, 182, 193); statuses 1 and 2 share
    /// another color, and only status 2 shows Win_Bg. Any other status leaves those parts
    /// untouched.
    /// </summary>
    void blackListView(int i,BossModel bossModel, GameObject list_bg, GameObject list_win_Bg, GameObject listChallenge_Btn)
    {
        list_bg.transform.FindChild("BountyNeed_Label").GetComponent<UILabel>().text = StringConfig.BlackList_BountyNeed;
        // English text uses a 13-point size for both need labels; other languages keep the size
        // set in the scene.
        if (Config.language.Equals("en"))
        {
            list_bg.transform.FindChild("BountyNeed_Label").GetComponent<UILabel>().fontSize = 13;
        }
        list_bg.transform.FindChild("GoldNeed_Label").GetComponent<UILabel>().text = StringConfig.BlackList_GoldNeed;
        if (Config.language.Equals("en"))
        {
            list_bg.transform.FindChild("GoldNeed_Label").GetComponent<UILabel>().fontSize = 13;
        }
        list_bg.transform.FindChild("Boss_Bg").GetComponent<UISprite>().spriteName = bossModel.boss_icon;
        list_bg.transform.FindChild("Moto_Bg").GetComponent<UISprite>().spriteName = bossModel.boss_moto;
        list_win_Bg.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.BlackList_Win_Label;
        listChallenge_Btn.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.BlackList_Challenge_Label;
        // The win and challenge labels use size 20 for "cn" and 15 for every other language.
        if (Config.language.Equals("cn"))
        {
            list_win_Bg.transform.FindChild("Label").GetComponent<UILabel>().fontSize = 20;
            listChallenge_Btn.transform.FindChild("Label").GetComponent<UILabel>().fontSize = 20;
        }
        else {
            list_win_Bg.transform.FindChild("Label").GetComponent<UILabel>().fontSize = 15;
            listChallenge_Btn.transform.FindChild("Label").GetComponent<UILabel>().fontSize = 15;
        }

        if (GameStatus.GetBlackListStatus(i) == 0)
        {
            list_bg.GetComponent<UISprite>().color = new Color32(154, 182, 193, 255);
            if (Config.language.Equals("cn"))
            {
                list_bg.transform.FindChild("BossName_Label").GetComponent<UILabel>().text = bossModel.boss_cnName;
            }
            else {
                list_bg.transform.FindChild("BossName_Label").GetComponent<UILabel>().text = bossModel.boss_name;
            }
            list_bg.transform.FindChild("BountyNum_Label").GetComponent<UILabel>().text = bossModel.boss_reward.ToString();
            list_bg.transform.FindChild("GoldNum_Label").GetComponent<UILabel>().text = bossModel.boss_gold.ToString();
            list_win_Bg.SetActive(false);
        }
        else if (GameStatus.GetBlackListStatus(i) == 1)
        {
            list_bg.GetComponent<UISprite>().color = new Color(255f, 255f, 255f);
            if (Config.language.Equals("cn"))
            {
                list_bg.transform.FindChild("BossName_Label").GetComponent<UILabel>().text = bossModel.boss_cnName;
            }
            else
            {
                list_bg.transform.FindChild("BossName_Label").GetComponent<UILabel>().text = bossModel.boss_name;
            }
            list_bg.transform.FindChild("BountyNum_Label").GetComponent<UILabel>().text = bossModel.boss_reward.ToString();
            list_bg.transform.FindChild("GoldNum_Label").GetComponent<UILabel>().text = bossModel.boss_gold.ToString();
            list_win_Bg.SetActive(false);
        }
        else if (GameStatus.GetBlackListStatus(i) == 2)
        {
            list_bg.GetComponent<UISprite>().color = new Color(255f, 255f, 255f);
            if (Config.language.Equals("cn"))
            {
                list_bg.transform.FindChild("BossName_Label").GetComponent<UILabel>().text = bossModel.boss_cnName;
            }
            else
            {
                list_bg.transform.FindChild("BossName_Label").GetComponent<UILabel>().text = bossModel.boss_name;
            }
            list_bg.transform.FindChild("BountyNum_Label").GetComponent<UILabel>().text = bossModel.boss_reward.ToString();
            list_bg.transform.FindChild("GoldNum_Label").GetComponent<UILabel>().text = bossModel.boss_gold.ToString();
            list_win_Bg.SetActive(true);
        }
    }

    /// <summary>
    /// Brings back only the three main buttons. Each snaps to a 300 degree yaw and turns back to
    /// about zero while sliding to its home offset. Rotations take time + 0.15 s for start and
    /// blackList_Bg and time + 0.3 s for strongthen, which is 0.65 s and 0.8 s with time at 0.5.
    /// </summary>
    void homepageLiftEnterAnim()
    {
        TweenRotation.Begin(beforeRotation(start, 0, 300, 0), time + 0.15f, Quaternion.Euler(0, -0.1f, 0));
        TweenRotation.Begin(beforeRotation(blackList_Bg, 0, 300, 0), time + 0.15f, Quaternion.Euler(0, -0.1f, 0));
        TweenRotation.Begin(beforeRotation(strongthen, 0, 300, 0), time + 0.3f, Quaternion.Euler(0, -0.1f, 0));
        TweenPosition.Begin(start, time, new Vector3(0, -48, 0));
        TweenPosition.Begin(blackList_Bg, time, new Vector3(0, -65, 0));
        TweenPosition.Begin(strongthen, time, new Vector3(0, -100, 0));
    }

    /// <summary>
    /// Used when a panel opens: turns the three main buttons to 300 degrees, with durations of 0.5,
    /// 0.65 and 0.8 s, and moves them to (-200, 0, 0). The enter animations restore their y offsets
    /// of -48, -65 and -100.
    /// </summary>
    void homepageLiftOutAnim()
    {
        TweenRotation.Begin(start, time, Quaternion.Euler(0, 300, 0));
        TweenRotation.Begin(blackList_Bg, time + 0.15f, Quaternion.Euler(0, 300, 0));
        TweenRotation.Begin(strongthen, time + 0.3f, Quaternion.Euler(0, 300, 0));
        TweenPosition.Begin(start, time, new Vector3(-200, 0, 0));
        TweenPosition.Begin(blackList_Bg, time, new Vector3(-200, 0, 0));
        TweenPosition.Begin(strongthen, time, new Vector3(-200, 0, 0));
    }

    /// <summary>
    /// Full entry animation: the main buttons swing in with staggered rotations, the bottom buttons
    /// rise from y = -130, the side buttons slide in from x = 135, and both backgrounds fade to
    /// full alpha.
    /// </summary>
    void homepageEnterAnim()
    {
        TweenRotation.Begin(beforeRotation(start, 0, 300, 0), time, Quaternion.Euler(0, -0.1f, 0));
        TweenRotation.Begin(beforeRotation(blackList_Bg, 0, 300, 0), time + 0.15f, Quaternion.Euler(0, -0.1f, 0));
        TweenRotation.Begin(beforeRotation(strongthen, 0, 300, 0), time + 0.3f, Quaternion.Euler(0, -0.1f, 0));
        TweenPosition.Begin(start, time, new Vector3(0, -48, 0));
        TweenPosition.Begin(blackList_Bg, time, new Vector3(0, -65, 0));
        TweenPosition.Begin(strongthen, time, new Vector3(0, -100, 0));
        TweenPosition.Begin(beforePosition(setting, 0, -130, 0), time, new Vector3(0, 0, 0));
        TweenPosition.Begin(beforePosition(ranking, 0, -130, 0), time, new Vector3(0, 0, 0));
        TweenPosition.Begin(beforePosition(help, 0, -130, 0), time, new Vector3(0, 0, 0));
        TweenPosition.Begin(beforePosition(custom, 0, -130, 0), time, new Vector3(0, 0, 0));
        // Each side button snaps to x = 135 and slides to x = -15, keeping its own y. For example,
        // achievement goes from (135, -55) to (-15, -55).
        TweenPosition.Begin(beforePosition(recharge, 135, -0, 0), time, new Vector3(-15, 0, 0));
        TweenPosition.Begin(beforePosition(giftPackage, 135, -15, 0), time, new Vector3(-15, -20, 0));
        TweenPosition.Begin(beforePosition(achievement, 135, -55, 0), time, new Vector3(-15, -55, 0));
        // Alpha 1 here undoes the alpha 0 set by homepageOutAnim.
        TweenColor.Begin(homePage_Bg,time,new Color(1,1,1,1));
        TweenColor.Begin(night_Bg, time, new Color(1, 1, 1, 1));
    }

    /// <summary>
    /// Full exit animation used on leaving for the configure scene. It keeps the buttons' y
    /// offsets, unlike homepageLiftOutAnim, fades both backgrounds to alpha 0, and deactivates
    /// windowsCenter after time seconds.
    /// </summary>
    void homepageOutAnim()
    {
        TweenRotation.Begin(start, time, Quaternion.Euler(0, 300, 0));
        TweenRotation.Begin(blackList_Bg, time + 0.15f, Quaternion.Euler(0, 300, 0));
        TweenRotation.Begin(strongthen, time + 0.3f, Quaternion.Euler(0, 300, 0));
        TweenPosition.Begin(start, time, new Vector3(-200, -48, 0));
        TweenPosition.Begin(blackList_Bg, time, new Vector3(-200, -65, 0));
        TweenPosition.Begin(strongthen, time, new Vector3(-200, -100, 0));
        TweenPosition.Begin(setting, time, new Vector3(0, -130, 0));
        TweenPosition.Begin(ranking, time, new Vector3(0, -130, 0));
        TweenPosition.Begin(help, time, new Vector3(0, -130, 0));
        TweenPosition.Begin(custom, time, new Vector3(0, -130, 0));
        TweenPosition.Begin(recharge, time, new Vector3(135, 0, 0));
        TweenPosition.Begin(giftPackage, time, new Vector3(135, -20, 0));
        TweenPosition.Begin(achievement, time, new Vector3(135, -55, 0));
        TweenColor.Begin(homePage_Bg, time, new Color(1, 1, 1, 0));
        TweenColor.Begin(night_Bg, time, new Color(1, 1, 1, 0));
        StartCoroutine(waitAnim(windowsCenter));
    }

    /// <summary>
    /// Waits one tween length, then calls DestoryItem on the object's AchievementUI. The object
    /// passed in must carry that component.
    /// </summary>
    IEnumerator DestoryItem(GameObject gameObject)
    {
        yield return new WaitForSeconds(time);
        gameObject.transform.GetComponent<AchievementUI>().DestoryItem();
    }

    /// <summary>
    /// Deactivates the object after time seconds, so a close tween started just before it can
    /// finish while the object is still visible.
    /// </summary>
    IEnumerator waitAnim(GameObject gameObject)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the dialog object after a fixed 2 seconds.
    /// </summary>
    IEnumerator waitDialog()
    {
        yield return new WaitForSeconds(2);
        dialog.SetActive(false);
    }

    /// <summary>
    /// Once the store's scale tween ends, it resets the store scroll bar and flags the StoreList
    /// grid for a reposition.
    /// </summary>
    IEnumerator ChangeStore(float time)
    {
        yield return new WaitForSeconds(time);
        storeUI.transform.FindChild("Store_ScrollBar").GetComponent<UIScrollBar>().value = 0;
        storeList.transform.FindChild("StoreList").GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Repositions the grid on tran after the delay. It always resets the blacklist scroll bar as
    /// well, including when called for the Strongthen grid.
    /// </summary>
    IEnumerator Change(Transform tran, float time)
    {
        yield return new WaitForSeconds(time);
        blackList.transform.FindChild("BlackList_ScrollBar").GetComponent<UIScrollBar>().value = 0;
        tran.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Delayed opening used while before is true. Each case repeats the direct open branch of
    /// UIStatusChange for that panel after time seconds. The two DuihuanDialog names are only
    /// handled here.
    /// </summary>
    IEnumerator waitEnterAnim(string scene)
    {
        yield return new WaitForSeconds(time);
        switch (scene)
        {
            case "blackList":
                blackList.SetActive(true);
                blacklist_scene.SetActive(true);

                blackList.transform.FindChild("Title_Top_Bg").FindChild("Label").GetComponent<UILabel>().text = StringConfig.BlackList_TitleTop;
                blackList.transform.FindChild("BlackList_DescTitle").GetComponent<UILabel>().text = StringConfig.BlackList_Reward;
                blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label").GetComponent<UILabel>().text = StringConfig.BlackList_Desc;
                blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label2").GetComponent<UILabel>().text = StringConfig.BlackList_Desc2;
                blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label3").GetComponent<UILabel>().text = StringConfig.BlackList_Desc3;
                blackList.transform.FindChild("BlackList_DescTitle").FindChild("Desc_Label4").GetComponent<UILabel>().text = StringConfig.BlackList_Desc4;

                blackListView(4, bossModel[4], blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List1_Bg").transform.FindChild("Challenge1_Button").gameObject);
                blackListView(3, bossModel[3], blacklist_scene.transform.FindChild("BlackList").FindChild("List2_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List2_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List2_Bg").transform.FindChild("Challenge2_Button").gameObject);
                blackListView(2, bossModel[2], blacklist_scene.transform.FindChild("BlackList").FindChild("List3_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List3_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List3_Bg").transform.FindChild("Challenge3_Button").gameObject);
                blackListView(1, bossModel[1], blacklist_scene.transform.FindChild("BlackList").FindChild("List4_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List4_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List4_Bg").transform.FindChild("Challenge4_Button").gameObject);
                blackListView(0, bossModel[0], blacklist_scene.transform.FindChild("BlackList").FindChild("List5_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List5_Bg").transform.FindChild("Win_Bg").gameObject, blacklist_scene.transform.FindChild("BlackList").FindChild("List5_Bg").transform.FindChild("Challenge5_Button").gameObject);

                blackList.transform.FindChild("Exchange").FindChild("Gold_Bg").FindChild("Label").GetComponent<UILabel>().text = "X" + Config.goldExchange;
                blackList.transform.FindChild("Exchange").FindChild("Reward_Bg").FindChild("Label").GetComponent<UILabel>().text = "X" + Config.rewardExchange;
                blackList.transform.FindChild("Exchange").FindChild("Exchange_Button").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_Exchange;

                TweenRotation.Begin(beforeRotation(blackList, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(blackList, time, new Vector3(102, -35, -100));
                TweenRotation.Begin(beforeRotation(blacklist_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(blacklist_scene, time, new Vector3(-215, 20, 450));
                StartCoroutine(Change(blacklist_scene.transform.FindChild("BlackList"), time));
                homepageLiftOutAnim();
                break;
            case "ranking":
                ranking_scene.SetActive(true);
                rankList_scene.SetActive(true);
                updateName.SetActive(true);
                Config.ranking_enter = true;
                TweenRotation.Begin(beforeRotation(ranking_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(ranking_scene, time, new Vector3(102, -35, -100));
                TweenRotation.Begin(beforeRotation(rankList_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(rankList_scene, time, new Vector3(-192, -8, 700));
                homepageLiftOutAnim();
                ranking_scene.SendMessage("Change", time);
                break;
            // recharge_enter is not set here because UIStatusChange already set it before starting
            // this coroutine.
            case "recharge":
                TweenScale.Begin(storeUI, time, Vector3.one); 
                TweenScale.Begin(storeList, time, Vector3.one);
                StartCoroutine(ChangeStore(time));
                homepageLiftOutAnim();

                break;
            case "achievement":
                achievement_scene.SetActive(true);
                achievementPanel.SetActive(true);
                Config.achievement_enter = true;
                // Here the scroll view is set up before the tweens start; the direct path calls it
                // after them.
                achievement_scene.transform.GetComponent<AchievementUI>().InitScrollView();

                TweenRotation.Begin(beforeRotation(achievement_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(achievement_scene, time, new Vector3(102, -35, -100));
                TweenRotation.Begin(beforeRotation(achievementPanel, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(achievementPanel, time, new Vector3(-184, -23, 615));
                homepageLiftOutAnim();
                break;
            case "strongthen":
                strongthen_scene.SetActive(true);
                strongthenPanel.SetActive(true);
                Config.strongthen_enter = true;

                TweenRotation.Begin(beforeRotation(strongthen_scene, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(strongthen_scene, time, new Vector3(102, -35, -100));
                TweenRotation.Begin(beforeRotation(strongthenPanel, 0, -110, 0), time, Quaternion.Euler(0, -0.1f, 0));
                TweenPosition.Begin(strongthenPanel, time, new Vector3(-215, -60, 450));
                StartCoroutine(Change(strongthenPanel.transform.FindChild("Strongthen"), time));
                homepageLiftOutAnim();
                break;
            // The package is chosen by NewGift when the delay ends, so a flag change during the
            // wait changes which popup appears.
            case "GiftPackage":
                GameObject pak;
                if (GameData.GetBool(AchievementType.NewGift.ToString(), false))
                {
                    pak = goldPackage;
                    goldPackage.transform.FindChild("GoldBuy").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_PackageBuy;
                }
                else
                {
                    pak = novicePackage;
                    novicePackage.transform.FindChild("FirstBuy").FindChild("Label").GetComponent<UILabel>().text = StringConfig.HomePage_PackageBuy;
                }
                pak.SetActive(true);
                TweenScale.Begin(pak, time, new Vector3(1, 1, 1));
                break;
            case "newPack":
                newPack.SetActive(true);
                newPack.transform.FindChild("Title_Label").GetComponent<UILabel>().text = StringConfig.HomePage_Custom;
                newPack.transform.FindChild("Desc_Label").GetComponent<UILabel>().text = StringConfig.HomePage_CustomDesc;
                TweenScale.Begin(newPack, time, new Vector3(1, 1, 1));
                break;
            case "DuihuanDialog":
                TweenScale.Begin(DuihuanDialog, time, new Vector3(1, 1, 1));
                break;
            case "DuihuanDialogColse":
                TweenScale.Begin(DuihuanDialog, time, new Vector3(0, 0, 0));
                break;
        }
    }

    /// <summary>
    /// Snaps oj to a start local position and returns it, so the call can be nested as the target
    /// of TweenPosition.Begin and the tween runs from that point.
    /// </summary>
    GameObject beforePosition(GameObject oj, float x, float y, float z)
    {
        oj.transform.localPosition = new Vector3(x, y, z);
        return oj;
    }

    /// <summary>
    /// Same as beforePosition, but for local rotation given as Euler angles in degrees.
    /// </summary>
    GameObject beforeRotation(GameObject oj, float x, float y, float z)
    {
        oj.transform.localRotation = Quaternion.Euler(x, y, z);
        return oj;
    }

    /// <summary>
    /// Returns the lowest boss index whose status is 2, or 5 when none is. Example: statuses 0, 0,
    /// 0, 2, 2 give 3.
    /// </summary>
    int bossChallengeNum()
    {
        for (int i = 0; i < 5; i++)
        {
            if (GameStatus.GetBlackListStatus(i) == 2)
            {
                return i;
            }
        }
        return 5;
    }
}
