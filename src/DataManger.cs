/*
 * Reads game configuration from XML text assets under Resources/GameConfig and turns elements into
 * model objects for motos, obstacles, scenes, items, bosses, achievements, rewards, messages,
 * missions, recharge packs, tips, warnings and upgrades. Each call loads and parses its file
 * again, and no parsed data is kept between calls. Single-record lookups select one child element
 * under a fixed root, by a prefix plus an id or by an enum or type name, then copy its attributes
 * into fields, some with fixed defaults when an attribute is absent. GetInstance creates the
 * shared instance and fills five static code lists, which Exchangecode checks before granting
 * one-time rewards recorded through GameData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class DataManger {
    /// <summary>
    /// The shared instance, created on the first GetInstance call and returned by every call after
    /// it.
    /// </summary>
    private static DataManger instance = null;
    /// <summary>
    /// Lock object for GetInstance, so concurrent first calls cannot both create an instance and
    /// both fill the code lists.
    /// </summary>
    private static readonly object syncRoot = new object();

    /// <summary>
    /// Returns the number of direct child nodes of the Motos root; XML comment nodes placed there
    /// count too, and nothing is subtracted, unlike LoadSceneAmount.
    /// </summary>
    public int LoadMotoAmount()
    {
        MotorModel motoModel = new MotorModel();

        XmlDocument xmlDoc = new XmlDocument ();
        // Resources.Load takes a path relative to a Resources folder with no file extension; the
        // as-cast gives null when the asset is missing or is not a TextAsset.
        TextAsset textAsset = Resources.Load("GameConfig/MotoConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        // SelectSingleNode with a bare name matches a child of the document, so this finds the
        // root element only if it is named exactly Motos.
        XmlNode root = xmlDoc.SelectSingleNode ("Motos");

        return root.ChildNodes.Count;
    }

    /// <summary>
    /// Builds a MotorModel from the element named Moto followed by motoId, so motoId "3" selects
    /// &lt;Moto3&gt;. Every attribute is optional: a missing one gets a fixed default, while a
    /// present one is parsed as written.
    /// </summary>
    public MotorModel LoadMotoData (string motoId)
    {
        MotorModel motoModel = new MotorModel();

        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/MotoConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Motos");
        // The cast to XmlElement gives access to HasAttribute and GetAttribute, which the plain
        // XmlNode type does not offer.
        XmlElement node = (XmlElement)root.SelectSingleNode ("Moto" + motoId);

        if(node.HasAttribute("name"))
        {
            motoModel.SetMotoName(node.GetAttribute("name"));
        }
        else
        {
            // Missing name text falls back to the literal word default, so the UI shows that word
            // rather than an empty label.
            motoModel.SetMotoName("default");
        }
        if(node.HasAttribute("cn_name"))
        {
            motoModel.SetMotoCNName(node.GetAttribute("cn_name"));
        }
        else
        {
            motoModel.SetMotoCNName("default");
        }
        if(node.HasAttribute("minSpeed"))
        {
            // The data files write decimals with a dot, so they are read the same under any culture.
            motoModel.SetMinSpeed(float.Parse(node.GetAttribute("minSpeed"), CultureInfo.InvariantCulture));
        }
        else
        {
            // Speed defaults apply only when the attribute is absent entirely; an attribute that
            // is present but blank reaches float.Parse and throws FormatException.
            motoModel.SetMinSpeed(3.0f);
        }
        if(node.HasAttribute("limitSpeed"))
        {
            motoModel.SetLimitSpeed(float.Parse(node.GetAttribute("limitSpeed"), CultureInfo.InvariantCulture));
        }
        else
        {
            motoModel.SetLimitSpeed(25.25f);
        }
        if(node.HasAttribute("n2oSpeed"))
        {
            motoModel.SetN2oSpeed(float.Parse(node.GetAttribute("n2oSpeed"), CultureInfo.InvariantCulture));
        }
        else
        {
            motoModel.SetN2oSpeed(39.0f);
        }
        if(node.HasAttribute("tank"))
        {
            motoModel.SetMotoTank(float.Parse(node.GetAttribute("tank"), CultureInfo.InvariantCulture));
        }
        else
        {
            motoModel.SetMotoTank(60.0f);
        }
        if(node.HasAttribute("life"))
        {
            motoModel.SetMotoLife(float.Parse(node.GetAttribute("life"), CultureInfo.InvariantCulture));
        }
        else
        {
            motoModel.SetMotoLife(50.0f);
        }
        if(node.HasAttribute("acceleration"))
        {
            motoModel.SetAcceleration(float.Parse(node.GetAttribute("acceleration"), CultureInfo.InvariantCulture));
        }
        else
        {
            motoModel.SetAcceleration(1.483333f);
        }
        if(node.HasAttribute("deceleration"))
        {
            motoModel.SetDeceleration(float.Parse(node.GetAttribute("deceleration"), CultureInfo.InvariantCulture));
        }
        else
        {
            motoModel.SetDeceleration(7.416667f);
        }
        if(node.HasAttribute("description"))
        {
            motoModel.SetDescription(node.GetAttribute("description"));
        }
        else
        {
            motoModel.SetDescription("description");
        }
        if(node.HasAttribute("cn_description"))
        {
            motoModel.SetCn_description(node.GetAttribute("cn_description"));
        }
        else
        {
            motoModel.SetCn_description("description");
        }
        // bool.Parse accepts true or false in any letter case, with surrounding whitespace, and
        // throws on other text such as 1 or yes.
        if(node.HasAttribute("isSkill"))
        {
            motoModel.SetIsSkill(bool.Parse(node.GetAttribute("isSkill")));
        }
        else
        {
            motoModel.SetIsSkill(false);
        }
        if(node.HasAttribute("skill_icon"))
        {
            motoModel.SetSkillIcon(node.GetAttribute("skill_icon"));
        }
        else
        {
            // The skill icon is the one text field here that defaults to an empty string; the
            // other text fields default to their own attribute name, such as skillName or
            // unlockDesc.
            motoModel.SetSkillIcon(string.Empty);
        }
        if(node.HasAttribute("skillName"))
        {
            motoModel.SetSkillName(node.GetAttribute("skillName"));
        }
        else
        {
            motoModel.SetSkillName("skillName");
        }
        if(node.HasAttribute("cn_skillName"))
        {
            motoModel.SetCn_skillName(node.GetAttribute("cn_skillName"));
        }
        else
        {
            motoModel.SetCn_skillName("skillName");
        }
        if(node.HasAttribute("skillDesc"))
        {
            motoModel.SetSkillDesc(node.GetAttribute("skillDesc"));
        }
        else
        {
            motoModel.SetSkillDesc("skillDesc");
        }
        if(node.HasAttribute("cn_skillDesc"))
        {
            motoModel.SetCn_skillDesc(node.GetAttribute("cn_skillDesc"));
        }
        else
        {
            motoModel.SetCn_skillDesc("skillDesc");
        }
        if(node.HasAttribute("skill_cd"))
        {
            // Integer attributes are read with int.Parse under the current culture; a value with a
            // decimal point such as 2.5 throws instead of rounding.
            motoModel.SetSkillCD(int.Parse(node.GetAttribute("skill_cd")));
        }
        else
        {
            motoModel.SetSkillCD(0);
        }
        if(node.HasAttribute("skill_duration"))
        {
            motoModel.SetSkillDuration(int.Parse(node.GetAttribute("skill_duration")));
        }
        else
        {
            motoModel.SetSkillDuration(0);
        }
        if(node.HasAttribute("unlockDesc"))
        {
            motoModel.SetUnlockDesc(node.GetAttribute("unlockDesc"));
        }
        else
        {
            motoModel.SetUnlockDesc("unlockDesc");
        }
        if(node.HasAttribute("cn_unlockDesc"))
        {
            motoModel.SetCn_unlockDesc(node.GetAttribute("cn_unlockDesc"));
        }
        else
        {
            motoModel.SetCn_unlockDesc("unlockDesc");
        }
        if(node.HasAttribute("need_coins"))
        {
            // Unlock costs default to 0 when their attribute is missing.
            motoModel.SetNeedCoins(int.Parse(node.GetAttribute("need_coins")));
        }
        else
        {
            motoModel.SetNeedCoins(0);
        }
        if(node.HasAttribute("need_jewel"))
        {
            // The attribute is spelled need_jewel in the file while the setter is SetNeedJewels,
            // so renaming either side breaks the lookup silently and the default 0 is used.
            motoModel.SetNeedJewels(int.Parse(node.GetAttribute("need_jewel")));
        }
        else
        {
            motoModel.SetNeedJewels(0);
        }

        return motoModel;
    }

    /// <summary>
    /// Reads obstacle settings for a scene from ObstacleConfig; its elements are named Scene plus
    /// sceneId, the same naming as SceneConfig, but the two are separate files with different
    /// attributes.
    /// </summary>
    public StaticObstacleModel GetStaticObstacleData(string sceneId)
    {
        StaticObstacleModel model = new StaticObstacleModel ();
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/ObstacleConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Scenes");
        XmlElement node = (XmlElement)root.SelectSingleNode ("Scene" + sceneId);

        if(node.HasAttribute("obstacleType"))
        {
            // The obstacle type is kept as the raw attribute string, with the word default when
            // absent.
            model.obstacleType = node.GetAttribute("obstacleType");
        }
        else
        {
            model.obstacleType = "default";
        }
        if(node.HasAttribute("obstacleMinTime"))
        {
            model.minTime = int.Parse(node.GetAttribute("obstacleMinTime"));
        }
        else
        {
            // Minimum and maximum times both fall back to 60, so a scene with neither attribute
            // gets equal bounds, while a scene with only one of them gets 60 for the other.
            model.minTime = 60;
        }
        if(node.HasAttribute("obstacleMaxTime"))
        {
            model.maxTime = int.Parse(node.GetAttribute("obstacleMaxTime"));
        }
        else
        {
            model.maxTime = 60;
        }
        if(node.HasAttribute("obstacleInitforLeft"))
        {
            // Left and right start positions are parsed as invariant-culture floats and default to
            // 0 when absent.
            model.leftPostion = float.Parse(node.GetAttribute("obstacleInitforLeft"), CultureInfo.InvariantCulture);
        }
        else
        {
            model.leftPostion = 0;
        }
        if(node.HasAttribute("obstacleInitforRight"))
        {
            model.rightPostion = float.Parse(node.GetAttribute("obstacleInitforRight"), CultureInfo.InvariantCulture);
        }
        else
        {
            model.rightPostion = 0;
        }

        return model;
    }

    /// <summary>
    /// Counts children of the Scenes root in SceneConfig and subtracts one, so a file with 6
    /// children reports 5; LoadMotoAmount and GetMissionCount return their full counts.
    /// </summary>
    public int LoadSceneAmount()
    {
        SceneModel sceneModel = new SceneModel();

        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/SceneConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Scenes");

        return root.ChildNodes.Count - 1;
    }

    /// <summary>
    /// Builds a SceneModel from the element named Scene plus sceneId in SceneConfig, for example
    /// sceneId "2" selects &lt;Scene2&gt;; text fields default to the word default and unlock costs
    /// to 0.
    /// </summary>
    public SceneModel GetSceneData(string sceneId)
    {
        SceneModel sceneModel = new SceneModel();

        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/SceneConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Scenes");
        XmlElement node = (XmlElement)root.SelectSingleNode ("Scene" + sceneId);

        if(node.HasAttribute("name"))
        {
            sceneModel.scene_name = node.GetAttribute("name");
        }
        else
        {
            sceneModel.scene_name = "default";
        }
        if(node.HasAttribute("cn_name"))
        {
            sceneModel.scene_cnName = node.GetAttribute("cn_name");
        }
        else
        {
            sceneModel.scene_cnName = "default";
        }
        if(node.HasAttribute("desc"))
        {
            sceneModel.scene_desc = node.GetAttribute("desc");
        }
        else
        {
            sceneModel.scene_desc = "default";
        }
        if(node.HasAttribute("cn_desc"))
        {
            sceneModel.scene_cnDesc = node.GetAttribute("cn_desc");
        }
        else
        {
            sceneModel.scene_cnDesc = "default";
        }
        if(node.HasAttribute("unlockGold"))
        {
            // unlockGold and unlockReward are separate integer costs; either one present but
            // non-numeric throws FormatException instead of defaulting.
            sceneModel.unlockGold = int.Parse(node.GetAttribute("unlockGold"));
        }
        else
        {
            sceneModel.unlockGold = 0;
        }
        if(node.HasAttribute("unlockReward"))
        {
            sceneModel.unlockReward = int.Parse(node.GetAttribute("unlockReward"));
        }
        else
        {
            sceneModel.unlockReward = 0;
        }

        return sceneModel;
    }

    /// <summary>
    /// Builds an ItemModel from the element whose name is the enum member's name, so ItemType.Aim
    /// selects &lt;Aim&gt; under Items; renaming an enum member changes which element is read.
    /// </summary>
    public ItemModel GetItemData(ItemType itemType)
    {
        ItemModel itemModel = new ItemModel();

        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/ItemConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Items");
        XmlElement node = (XmlElement)root.SelectSingleNode (itemType.ToString());
        
        if(node.HasAttribute("name"))
        {
            itemModel.item_name = node.GetAttribute("name");
        }
        else
        {
            itemModel.item_name = "default";
        }
        if(node.HasAttribute("cn_name"))
        {
            itemModel.item_cnName = node.GetAttribute("cn_name");
        }
        else
        {
            itemModel.item_cnName = "default";
        }
        if(node.HasAttribute("desc"))
        {
            itemModel.item_desc = node.GetAttribute("desc");
        }
        else
        {
            itemModel.item_desc = "default";
        }
        if(node.HasAttribute("cn_desc"))
        {
            itemModel.item_cnDesc = node.GetAttribute("cn_desc");
        }
        else
        {
            itemModel.item_cnDesc = "default";
        }
        if(node.HasAttribute("price"))
        {
            // Price stays the raw attribute string rather than a number, and is empty when the
            // attribute is absent.
            itemModel.item_price = node.GetAttribute("price");
        }
        else
        {
            itemModel.item_price = string.Empty;
        }
        if(node.HasAttribute("cd"))
        {
            // Cooldown and duration are whole numbers and default to 0 when missing.
            itemModel.item_cd = int.Parse(node.GetAttribute("cd"));
        }
        else
        {
            itemModel.item_cd = 0;
        }
        if(node.HasAttribute("duration"))
        {
            itemModel.item_duration = int.Parse(node.GetAttribute("duration"));
        }
        else
        {
            itemModel.item_duration = 0;
        }

        return itemModel;
    }

    /// <summary>
    /// Builds a BossModel from BlackListConfig, selecting the element named Boss plus bossId under
    /// the Bosses root; numeric fields default to 0 and the icon and moto fall back to fixed asset
    /// names.
    /// </summary>
    public BossModel GetBossData(string bossId)
    {
        BossModel bossModel = new BossModel();
        
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/BlackListConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Bosses");
        XmlElement node = (XmlElement)root.SelectSingleNode ("Boss" + bossId);

        if(node.HasAttribute("name"))
        {
            bossModel.boss_name = node.GetAttribute("name");
        }
        else
        {
            bossModel.boss_name = "default";
        }
        if(node.HasAttribute("cn_name"))
        {
            bossModel.boss_cnName = node.GetAttribute("cn_name");
        }
        else
        {
            bossModel.boss_cnName = "default";
        }
        if(node.HasAttribute("gold"))
        {
            // gold, reward, reGold and winReward are four separate integer attributes, each parsed
            // on its own with its own 0 default.
            bossModel.boss_gold = int.Parse(node.GetAttribute("gold"));
        }
        else
        {
            bossModel.boss_gold = 0;
        }
        if(node.HasAttribute("reward"))
        {
            bossModel.boss_reward = int.Parse(node.GetAttribute("reward"));
        }
        else
        {
            bossModel.boss_reward = 0;
        }
        if(node.HasAttribute("reGold"))
        {
            bossModel.boss_reGold = int.Parse(node.GetAttribute("reGold"));
        }
        else
        {
            bossModel.boss_reGold = 0;
        }
        if(node.HasAttribute("winReward"))
        {
            bossModel.boss_winReward = int.Parse(node.GetAttribute("winReward"));
        }
        else
        {
            bossModel.boss_winReward = 0;
        }
        if(node.HasAttribute("distance"))
        {
            // The boss distance is an integer, so a value written with a decimal point throws
            // rather than being truncated.
            bossModel.boss_distance = int.Parse(node.GetAttribute("distance"));
        }
        else
        {
            bossModel.boss_distance = 0;
        }
        if(node.HasAttribute("icon"))
        {
            bossModel.boss_icon = node.GetAttribute("icon");
        }
        else
        {
            bossModel.boss_icon = "boss_icon01";
        }
        if(node.HasAttribute("boss_moto"))
        {
            // boss_moto holds a name string, and is not checked against the moto entries read by
            // LoadMotoData.
            bossModel.boss_moto= node.GetAttribute("boss_moto");
        }
        else
        {
            bossModel.boss_moto = "moto_thunder";
        }

        return bossModel;
    }

    /// <summary>
    /// Returns one AchievementModel per Item child of Achievements, in document order; an empty
    /// root gives an empty list. Unlike the other readers, an absent attribute leaves the model's
    /// own initial value, and numeric or flag attributes that are present but empty are skipped
    /// through IsNotEmpty instead of being parsed.
    /// </summary>
    public List<AchievementModel> GetGetAchievementDataList()
    {
        List<AchievementModel> achievementModelList = new List<AchievementModel>();

        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/AchievementConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Achievements");
        // SelectNodes with Item matches only elements named Item, so other children of the root
        // are ignored here and do not count.
        XmlNodeList nodeList = root.SelectNodes ("Item");

        for (int i = 0; i < nodeList.Count; i++) {
            XmlElement node = (XmlElement)nodeList [i];
            AchievementModel achievementModel = new AchievementModel ();

            // The two text fields cn_desc and gift_desc are copied even when empty, because only
            // the numeric, flag and name attributes go through IsNotEmpty.
            if (node.HasAttribute ("cn_desc")) {
                achievementModel.cn_desc = node.GetAttribute ("cn_desc");
            }
            // For a node with limit="" the check fails and limit keeps its initial value instead
            // of reaching int.Parse, which would throw on the empty string.
            if (node.HasAttribute ("limit") && IsNotEmpty(node.GetAttribute("limit"))) {
                achievementModel.limit = int.Parse(node.GetAttribute ("limit"));
            }
            if (node.HasAttribute ("gift_desc")) {
                achievementModel.gift_desc = node.GetAttribute ("gift_desc");
            }
            if (node.HasAttribute ("gift_coins") && IsNotEmpty(node.GetAttribute("gift_coins"))) {
                achievementModel.gift_coins = int.Parse(node.GetAttribute ("gift_coins"));
            }
            if (node.HasAttribute ("gift_xitieshi") && IsNotEmpty(node.GetAttribute("gift_xitieshi"))) {
                achievementModel.gift_xitieshi = int.Parse(node.GetAttribute ("gift_xitieshi"));
            }
            if (node.HasAttribute ("gift_huanying") && IsNotEmpty(node.GetAttribute("gift_huanying"))) {
                achievementModel.gift_huanying = int.Parse(node.GetAttribute ("gift_huanying"));
            }
            if (node.HasAttribute ("gift_danqi") && IsNotEmpty(node.GetAttribute("gift_danqi"))) {
                achievementModel.gift_danqi = int.Parse(node.GetAttribute ("gift_danqi"));
            }
            if (node.HasAttribute ("gift_daodan") && IsNotEmpty(node.GetAttribute("gift_daodan"))) {
                achievementModel.gift_daodan = int.Parse(node.GetAttribute ("gift_daodan"));
            }
            if (node.HasAttribute ("gift_qiyou") && IsNotEmpty(node.GetAttribute("gift_qiyou"))) {
                achievementModel.gift_qiyou = int.Parse(node.GetAttribute ("gift_qiyou"));
            }
            // name is copied only when present and non-empty, otherwise the model's initial name
            // is kept.
            if (node.HasAttribute ("name") && IsNotEmpty(node.GetAttribute("name"))) {
                achievementModel.name = node.GetAttribute ("name");
            }
            if (node.HasAttribute ("is_add") && IsNotEmpty(node.GetAttribute("is_add"))) {
                achievementModel.is_add = bool.Parse(node.GetAttribute ("is_add"));
            }

            // Finish and receive flags are set to false for every model, so the returned list
            // carries no saved progress.
            achievementModel.isFinish = false;
            achievementModel.isReceive = false;

            achievementModelList.Add (achievementModel);
        }

        return achievementModelList;
    }

    /// <summary>
    /// Reads a min and max reward pair from RewardConfig, whose root is ObstacleType and whose
    /// element is named by the type argument; there are no defaults, and since GetAttribute returns
    /// an empty string for a missing attribute, int.Parse then throws.
    /// </summary>
    public RewardModel GetRewardInfo(string type)
    {
        RewardModel model = new RewardModel ();
        
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/RewardConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("ObstacleType");
        XmlElement node = (XmlElement)root.SelectSingleNode (type);
        
        model.reward_min = int.Parse(node.GetAttribute("min"));
        model.reward_max = int.Parse(node.GetAttribute("max"));
        return model;
    }

    /// <summary>
    /// Selects the element named Message plus the reward number, so reward 2 reads
    /// &lt;Message2&gt;; a missing attribute comes back as an empty string, not null.
    /// </summary>
    public MessageModel GetMessageData(int reward)
    {
        MessageModel model = new MessageModel ();
        
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/MessageConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Messages");
        XmlElement node = (XmlElement)root.SelectSingleNode ("Message" + reward);
        
        model.message_title = node.GetAttribute("title");
        model.message_cnTitle = node.GetAttribute("cn_title");
        model.message_content = node.GetAttribute("message");
        model.message_cnContent = node.GetAttribute("cn_message");
        return model;
    }

    /// <summary>
    /// Builds a MissionModel from the element named Mission plus index; every numeric attribute is
    /// required, because a missing one yields an empty string that int.Parse rejects.
    /// </summary>
    public MissionModel GetMissionData(int index)
    {
        MissionModel model = new MissionModel ();
        
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/MissionConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Missions");
        XmlElement node = (XmlElement)root.SelectSingleNode ("Mission" + index);
        
        model.desc = node.GetAttribute("desc");
        model.cn_desc = node.GetAttribute("cn_desc");
        // Attribute names and field names differ here, coins into conis and destroy into destory,
        // so a rename must keep both spellings as they are.
        model.conis = int.Parse(node.GetAttribute("coins"));
        model.destory = int.Parse(node.GetAttribute("destroy"));
        model.aim = int.Parse(node.GetAttribute("aim"));
        model.magnetic = int.Parse(node.GetAttribute("magnetic"));
        model.phantom = int.Parse(node.GetAttribute("phantom"));
        model.n2o = int.Parse(node.GetAttribute("n2o"));
        model.saveMe = int.Parse(node.GetAttribute("saveMe"));
        model.mile = int.Parse(node.GetAttribute("mile"));
        // The mission rewards are two integers, one for jewels and one for reward, read from
        // rewardJewel and rewardReward.
        model.rewardJewel = int.Parse(node.GetAttribute("rewardJewel"));
        model.rewardReward = int.Parse(node.GetAttribute("rewardReward"));
        return model;
    }

    /// <summary>
    /// Returns the full child count of the Missions root with no subtraction, so it equals the
    /// number of Mission elements only if the root holds nothing else.
    /// </summary>
    public int GetMissionCount()
    {
        MotorModel motoModel = new MotorModel();
        
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/MissionConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Missions");
        
        return root.ChildNodes.Count;
    }

    /// <summary>
    /// Builds a RechargeModel from the element named Recharge plus index in
    /// RechargeConfigForAndroid; all attributes are required and read without defaults.
    /// </summary>
    public RechargeModel GetRechargeData(int index)
    {
        RechargeModel model = new RechargeModel ();
        
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/RechargeConfigForAndroid") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Recharges");
        XmlElement node = (XmlElement)root.SelectSingleNode ("Recharge" + index);

        model.coins = int.Parse(node.GetAttribute("coins"));
        model.jewel = int.Parse(node.GetAttribute("jewel"));
        model.gift_coins = int.Parse(node.GetAttribute("gift_coins"));
        model.gift_jewel = int.Parse(node.GetAttribute("gift_jewel"));
        // dollar is the only fractional price and is parsed with the invariant culture, so a dot
        // decimal like 0.99 reads the same on any device, while rmb is a whole number.
        model.dollar = float.Parse(node.GetAttribute("dollar"), CultureInfo.InvariantCulture);
        model.rmb = int.Parse(node.GetAttribute("rmb"));
        // id is kept as the raw attribute string, with no parsing.
        model.id = node.GetAttribute("id");
        return model;
    }

    /// <summary>
    /// Returns one random tip in the current language from TipsConfig.
    /// </summary>
    public string GetTips()
    {
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/TipsConfig") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Tips");
        // Random.Range with int arguments excludes the upper bound, so with 4 children the index
        // is 0 to 3 and tips must be named Tip0 through Tip3 with no gaps.
        int random = Random.Range(0, root.ChildNodes.Count);
        XmlElement node = (XmlElement)root.SelectSingleNode ("Tip" + random);

        // Only the exact language code cn selects the Chinese text; any other value gets the
        // default content attribute.
        if (Config.language.Equals ("cn")) {
                return node.GetAttribute ("cn_content");
        } else {
                return node.GetAttribute ("content");
        }
    }

    /// <summary>
    /// Returns the warning text for a WarningType, with the element named by the enum member's name
    /// under Warnings.
    /// </summary>
    public string GetWarning(WarningType type)
    {
        // The tip sound plays first, on every call, before the file is loaded or the element is
        // looked up.
        ComponentFactory.soundEffect.TipsSound();
        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/Warning") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Warnings");
        XmlElement node = (XmlElement)root.SelectSingleNode (type.ToString());
        
        // As in GetTips, cn picks cn_desc and any other language picks desc.
        if (Config.language.Equals ("cn")) {
            return node.GetAttribute ("cn_desc");
        } else {
            return node.GetAttribute ("desc");
        }
    }

    /// <summary>
    /// Builds one StrongthenModel per child of the Strongthens root, in document order, mapping the
    /// element name to a Strongthen value and reading optional attributes with empty or 0 defaults.
    /// </summary>
    public List<StrongthenModel> GetStrongthen()
    {
        List<StrongthenModel>list = new List<StrongthenModel> ();

        XmlDocument xmlDoc = new XmlDocument ();
        TextAsset textAsset = Resources.Load("GameConfig/Strongthen") as TextAsset;
        xmlDoc.LoadXml (textAsset.text);
        XmlNode root = xmlDoc.SelectSingleNode ("Strongthens");
        XmlNodeList nodeList = root.ChildNodes;
        for (int i = 0; i < nodeList.Count; i++) {
            // Every child of the root is cast to XmlElement, so any non-element child such as an
            // XML comment makes this cast throw InvalidCastException.
            XmlElement node = (XmlElement)nodeList[i];
            StrongthenModel model = new StrongthenModel();

            // The match is case-sensitive on the element name; an element with any other name
            // keeps model.node at the value StrongthenModel starts with.
            switch (nodeList [i].Name) {
                case "Gold":
                    model.node = Strongthen.Gold;
                    break;
                case "Aim":
                    model.node = Strongthen.Aim;
                    break;
                case "Magnetic":
                    model.node = Strongthen.Magnetic;
                    break;
                case "N2o":
                    model.node = Strongthen.N2o;
                    break;
                case "Phantom":
                    model.node = Strongthen.Phantom;
                    break;
                case "Skill":
                    model.node = Strongthen.Skill;
                    break;
            }

            if(node.HasAttribute("name"))
            {
                model.name = node.GetAttribute("name");
            }
            else
            {
                model.name = string.Empty;
            }
            if(node.HasAttribute("cn_name"))
            {
                model.cn_name = node.GetAttribute("cn_name");
            }
            else
            {
                model.cn_name = string.Empty;
            }
            if(node.HasAttribute("desc"))
            {
                model.desc = node.GetAttribute("desc");
            }
            else
            {
                model.desc = string.Empty;
            }
            if(node.HasAttribute("cn_desc"))
            {
                model.cn_desc = node.GetAttribute("cn_desc");
            }
            else
            {
                model.cn_desc = string.Empty;
            }
            // Five price levels are read from price1 to price5, each defaulting to 0 when absent.
            if(node.HasAttribute("price1"))
            {
                model.price1 = int.Parse(node.GetAttribute("price1"));
            }
            else
            {
                model.price1 = 0;
            }
            if(node.HasAttribute("price2"))
            {
                model.price2 = int.Parse(node.GetAttribute("price2"));
            }
            else
            {
                model.price2 = 0;
            }
            if(node.HasAttribute("price3"))
            {
                model.price3 = int.Parse(node.GetAttribute("price3"));
            }
            else
            {
                model.price3 = 0;
            }
            if(node.HasAttribute("price4"))
            {
                model.price4 = int.Parse(node.GetAttribute("price4"));
            }
            else
            {
                model.price4 = 0;
            }
            if(node.HasAttribute("price5"))
            {
                model.price5 = int.Parse(node.GetAttribute("price5"));
            }
            else
            {
                model.price5 = 0;
            }
            if(node.HasAttribute("spritename"))
            {
                model.spritename = node.GetAttribute("spritename");
            }
            else
            {
                model.spritename = string.Empty;
            }
            // subCD and addTime are whole-number attributes and default to 0.
            if(node.HasAttribute("subCD"))
            {
                model.subCD = int.Parse(node.GetAttribute("subCD"));
            }
            else
            {
                model.subCD = 0;
            }
            if(node.HasAttribute("addTime"))
            {
                model.addTime = int.Parse(node.GetAttribute("addTime"));
            }
            else
            {
                model.addTime = 0;
            }

            list.Add(model);
        }

        return list;
    }

    /// <summary>
    /// True for any non-null string other than the empty string; a value of only spaces counts as
    /// not empty.
    /// </summary>
    private bool IsNotEmpty(string content)
    {
        if (content != null && !string.Empty.Equals (content)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The null check runs inside the lock, so only the first caller creates the instance and fills
    /// the code lists, and later callers just return it.
    /// </summary>
    public static DataManger GetInstance()
    {
        lock (syncRoot) {
            if(instance == null)
            {
                instance = new DataManger();
                // The code lists are filled only here, during first creation, and Exchangecode
                // matches against them.
                GenerationExchangecode();
            }
        }
        return instance;
    }

    /// <summary>
    /// Five static code lists, one per reward tier checked by Exchangecode; they start empty and
    /// are filled by GenerationExchangecode.
    /// </summary>
    static List<string> exchangecodeList1 = new List<string>();
    static List<string> exchangecodeList2 = new List<string>();
    static List<string> exchangecodeList3 = new List<string>();	
    static List<string> exchangecodeList4 = new List<string>();
    static List<string> exchangecodeList5 = new List<string>();
    /// <summary>
    /// Appends ten codes to each of the five lists; a second call would add duplicates, which
    /// leaves Contains results unchanged.
    /// </summary>
    public static void GenerationExchangecode()
    {
        exchangecodeList1.Add("EXCHANGE_CODE_1_01");exchangecodeList1.Add("EXCHANGE_CODE_1_02");exchangecodeList1.Add("EXCHANGE_CODE_1_03");exchangecodeList1.Add("EXCHANGE_CODE_1_04");exchangecodeList1.Add("EXCHANGE_CODE_1_05"); exchangecodeList1.Add("EXCHANGE_CODE_1_06");exchangecodeList1.Add("EXCHANGE_CODE_1_07");exchangecodeList1.Add("EXCHANGE_CODE_1_08");exchangecodeList1.Add("EXCHANGE_CODE_1_09");exchangecodeList1.Add("EXCHANGE_CODE_1_10");
        exchangecodeList2.Add("EXCHANGE_CODE_2_01");exchangecodeList2.Add("EXCHANGE_CODE_2_02");exchangecodeList2.Add("EXCHANGE_CODE_2_03");exchangecodeList2.Add("EXCHANGE_CODE_2_04");exchangecodeList2.Add("EXCHANGE_CODE_2_05");exchangecodeList2.Add("EXCHANGE_CODE_2_06");exchangecodeList2.Add("EXCHANGE_CODE_2_07");exchangecodeList2.Add("EXCHANGE_CODE_2_08");exchangecodeList2.Add("EXCHANGE_CODE_2_09");exchangecodeList2.Add("EXCHANGE_CODE_2_10");
        exchangecodeList3.Add("EXCHANGE_CODE_3_01");exchangecodeList3.Add("EXCHANGE_CODE_3_02");exchangecodeList3.Add("EXCHANGE_CODE_3_03");exchangecodeList3.Add("EXCHANGE_CODE_3_04");exchangecodeList3.Add("EXCHANGE_CODE_3_05"); exchangecodeList3.Add("EXCHANGE_CODE_3_06");exchangecodeList3.Add("EXCHANGE_CODE_3_07");exchangecodeList3.Add("EXCHANGE_CODE_3_08");exchangecodeList3.Add("EXCHANGE_CODE_3_09");exchangecodeList3.Add("EXCHANGE_CODE_3_10");
        exchangecodeList4.Add("EXCHANGE_CODE_4_01");exchangecodeList4.Add("EXCHANGE_CODE_4_02");exchangecodeList4.Add("EXCHANGE_CODE_4_03"); exchangecodeList4.Add("EXCHANGE_CODE_4_04");exchangecodeList4.Add("EXCHANGE_CODE_4_05");exchangecodeList4.Add("EXCHANGE_CODE_4_06");exchangecodeList4.Add("EXCHANGE_CODE_4_07");exchangecodeList4.Add("EXCHANGE_CODE_4_08");exchangecodeList4.Add("EXCHANGE_CODE_4_09");exchangecodeList4.Add("EXCHANGE_CODE_4_10");
        exchangecodeList5.Add("EXCHANGE_CODE_5_01");exchangecodeList5.Add("EXCHANGE_CODE_5_02");exchangecodeList5.Add("EXCHANGE_CODE_5_03");exchangecodeList5.Add("EXCHANGE_CODE_5_04");exchangecodeList5.Add("EXCHANGE_CODE_5_05");exchangecodeList5.Add("EXCHANGE_CODE_5_06");exchangecodeList5.Add("EXCHANGE_CODE_5_07");exchangecodeList5.Add("EXCHANGE_CODE_5_08");exchangecodeList5.Add("EXCHANGE_CODE_5_09");exchangecodeList5.Add("EXCHANGE_CODE_5_10");
    }

    /// <summary>
    /// Redeems a code: returns its tier 1 to 5 on the first redemption of that tier, -1 when that
    /// tier was already redeemed, and 0 when no list holds the code. The flag is per tier, so after
    /// one code from a list is used, any other code from the same list also returns -1.
    /// </summary>
    public int Exchangecode(string code)
    {
        // Lists are checked in order 1 to 5 and the first list holding the code decides the tier.
        if (exchangecodeList1.Contains(code))
        {
            if (!GameData.GetBool(GameDataKey.IsExchangeCode1.ToString()))
            {
                GameStatus.ChangeCurrentGold(3000, true);
                GameStatus.AddItemNum(ItemType.Aim, 3);
                GameStatus.AddItemNum(ItemType.Magnetic, 1);
                GameStatus.AddItemNum(ItemType.Gas, 1);
                // The redeemed flag is set and flushed only after the grants, so it is written
                // only when this branch has run all of them.
                GameData.SetBool(GameDataKey.IsExchangeCode1.ToString(), true);
                GameData.Flush();
                return 1;
            }
            return -1;
        }
        else if (exchangecodeList2.Contains(code))
        {
            if (!GameData.GetBool(GameDataKey.IsExchangeCode2.ToString()))
            {
                GameStatus.ChangeCurrentGold(3000, true);
                GameStatus.AddItemNum(ItemType.Aim, 3);
                GameStatus.AddItemNum(ItemType.N2o, 1);
                GameStatus.AddItemNum(ItemType.Gas, 1);
                GameData.SetBool(GameDataKey.IsExchangeCode2.ToString(), true);
                GameData.Flush();
                return 2;
            }
            return -1;
        }
        else if (exchangecodeList3.Contains(code))
        {
            if (!GameData.GetBool(GameDataKey.IsExchangeCode3.ToString()))
            {
                GameStatus.ChangeCurrentGold(5000, true);
                GameStatus.AddItemNum(ItemType.Aim, 5);
                GameStatus.AddItemNum(ItemType.N2o, 2);
                GameStatus.AddItemNum(ItemType.Phantom, 1);
                GameStatus.AddItemNum(ItemType.Gas, 1);
                GameData.SetBool(GameDataKey.IsExchangeCode3.ToString(), true);
                GameData.Flush();
                return 3;
            }
            return -1;
        }
        else if (exchangecodeList4.Contains(code))
        {
            if (!GameData.GetBool(GameDataKey.IsExchangeCode4.ToString()))
            {
                // Tiers 4 and 5 grant through ChangeCurrentReward instead of ChangeCurrentGold,
                // along with the item bundles.
                GameStatus.ChangeCurrentReward(300, true);
                GameStatus.AddItemNum(ItemType.Aim, 3);
                GameStatus.AddItemNum(ItemType.Magnetic, 1);
                GameStatus.AddItemNum(ItemType.Gas, 1);
                GameData.SetBool(GameDataKey.IsExchangeCode4.ToString(), true);
                GameData.Flush();
                return 4;
            }
            return -1;
        }
        else if (exchangecodeList5.Contains(code))
        {
            if (!GameData.GetBool(GameDataKey.IsExchangeCode5.ToString()))
            {
                GameStatus.ChangeCurrentReward(500, true);
                GameStatus.AddItemNum(ItemType.Aim, 5);
                GameStatus.AddItemNum(ItemType.N2o, 1);
                GameStatus.AddItemNum(ItemType.Gas, 1);
                GameData.SetBool(GameDataKey.IsExchangeCode5.ToString(), true);
                GameData.Flush();
                return 5;
            }
            return -1;
        }

        // A code found in none of the five lists changes nothing and gives 0.
        return 0;
    }
}
