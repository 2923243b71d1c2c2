/*
 * Sets up the objects the game's scripts look for in each scene and prefab. Register binds a
 * builder to each scene name, sets the sizes of placeholder arrays and registers the prefab
 * builders, and Player.Start calls it once before loading HomePage. The scene builders create
 * tagged root objects with scripts through Root. They also take objects that inspector fields
 * already hold, through Field, and repoint fields with Wire so that several panels share one
 * object. The prefab builders receive a prefab's root object and add tags, scripts, named children
 * and trigger colliders through Set, Child and Trigger. Objects that start hidden are switched off
 * after all the wiring, so the final field values are the ones that get hidden.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// What the absent scenes and prefabs held, and no more: per scene its root objects (name, tag,
    /// scripts), which script sits behind which inspector field, the panels that start hidden, and
    /// the array counts; per prefab path the scripts its root and named children carry. Everything
    /// else is blank placeholders, filled in by the game's own code.
    /// </summary>
    public static class SceneList
    {
        public static void Register()
        {
            Engine.RegisterScene("Loading", Loading);
            Engine.RegisterScene("HomePage", HomePage);
            // All three race scenes share one builder, so a change to Race changes each of them.
            foreach (string race in new[] { "Scene1", "Scene2", "Scene3" }) Engine.RegisterScene(race, Race);
            // Each key is the script type and field name joined by a dot, and the number is that
            // array's count; PlaySceneUI.speed_Bg, for example, gets 26.
            Placeholders.ArrayCounts["RechargeUI.GoldButton"] = 5;
            Placeholders.ArrayCounts["RechargeUI.DiamondButton"] = 5;
            Placeholders.ArrayCounts["CarManager.smallCarTextures"] = 3;
            Placeholders.ArrayCounts["CarManager.smallCar2Textures"] = 3;
            Placeholders.ArrayCounts["CarManager.normalCarTextures"] = 3;
            Placeholders.ArrayCounts["CarManager.bigCarTextures"] = 3;
            Placeholders.ArrayCounts["PlaySceneUI.speed_Bg"] = 26;
            Prefabs();
        }

        /// <summary>Scene1 to Scene3 hold the same objects; RoadManager.roadIndex picks the road set.</summary>
        static void Race()
        {
            Root("MotoManager", "MotoManager", typeof(MotoManager));
            Root("RoadManager", "RoadManager", typeof(RoadManager));
            // CarManager and PoliceAI sit on one object, and GetComponent fetches the CarManager
            // just added so that its lastObj field can be repointed.
            CarManager cars = Root("CarManager", "CarManager", typeof(CarManager), typeof(PoliceAI)).GetComponent<CarManager>();
            // Wire destroys the GameObject that lastObj held before and puts a fresh, empty object
            // named lastObj in its place.
            Wire(cars, "lastObj", new GameObject("lastObj"));
            Root("BossManager", "BossManager", typeof(BossManager));
            Root("GoldManager", "GoldManager", typeof(GoldManager), typeof(ItemManager));
            Root("Main Camera", "MainCamera", typeof(Camera), typeof(CameraFollow));
            Root("SoundEffect", "SoundEffect", typeof(SoundEffect));
            Root("Rewards", "Rewards", typeof(RewardManger));
            // Only the first child of GameTips starts inactive; the root itself stays active with
            // its two scripts.
            Root("GameTips", "GameTips", typeof(GameTipsManager), typeof(DialogUI)).transform.GetChild(0).gameObject.SetActive(false);
            Root("Gift", "Gift");
            Root("StaticGen", "Untagged", typeof(StaticGen));
            Root("PaymentCallback", "Untagged", typeof(PaymentCallBack));
            PlaySceneUI play = Root("UI Root", "GamePlayUI", typeof(PlaySceneUI)).GetComponent<PlaySceneUI>();
            // Field reads the object that play.help already holds and tags it and adds HelpUI to
            // it, rather than replacing it.
            Field(play, "help", "Untagged", typeof(HelpUI));
            Field(play, "challengeHelp", "Untagged", typeof(ChallengeHelpUI));
            // The pause menu's item offers are its stop/Gift row, its sound switch is stop_Bg's Stop_Sound_Button.
            Wire(play, "gift", play.stop.transform.FindChild("Gift").gameObject);
            // Each Wire here destroys the object its field held before, so these calls must run
            // before the hide list below, which reads the same fields.
            Wire(play, "stop_sound", play.stop_Bg.transform.FindChild("Stop_Sound_Button").gameObject);
            // The game-over panel is UI Root's "GameOver" (Submit_Button hides itself by that path).
            Wire(play, "gameover_panel", play.transform.FindChild("GameOver").gameObject);
            // Runs after the Wire calls, so gift and gameover_panel name the rewired children and
            // not the destroyed originals.
            foreach (GameObject hidden in new[] { play.help, play.challengeHelp, play.dialog_scene, play.goldPackage, play.gameover_panel, play.challenge_gameOver, play.stop_Bg, play.gift })
                hidden.SetActive(false);
            // The item cooldown fills start empty (items ready); the boss race never loads the item data that drains them.
            foreach (GameObject item in new[] { play.item1_Progress, play.item2_Progress, play.item3_Progress, play.item4_Progress })
                item.transform.FindChild("Background").GetComponent<UISprite>().fillAmount = 0;
        }

        /// <summary>What each prefab the game loads carries: tags, scripts, and the children the code reaches by name or index.</summary>
        static void Prefabs()
        {
            // For i from 1 to 9 the path is Motor/ManLeadAndMoto1 to ManLeadAndMoto9, and i = 10
            // gives Motor/WomanLeadAndMoto9, so ten bike prefabs share one builder.
            for (int i = 1; i <= 10; i++)
                Resources.RegisterPrefab(i < 10 ? "Motor/ManLeadAndMoto" + i : "Motor/WomanLeadAndMoto9", moto =>
                {
                    // The bike root itself is tagged MotorControl and runs MotoControl, and each
                    // of the four hit children gets a trigger collider and its own script.
                    Set(moto, "MotorControl", typeof(MotoControl));
                    Trigger(Child(moto, "FrontHit", typeof(FrontHit)));
                    Trigger(Child(moto, "BackHit", typeof(BackHit)));
                    Trigger(Child(moto, "LeftHit", typeof(LeftHit)));
                    Trigger(Child(moto, "RightHit", typeof(RightHit)));
                });
            // This array is indexed by boss number minus one; boss 1 has null and so gets no skill
            // script.
            Type[] bossSkills = { null, typeof(Boss2Skill), typeof(Boss3Skill), typeof(Boss4Skill), typeof(Boss5Skill) };
            for (int i = 1; i <= 5; i++)
            {
                // The skill is copied into a variable declared inside the loop because the lambda
                // runs later and a C# for loop shares i across iterations. Capturing i would see 6
                // by then, and bossSkills[5] is past the end of the array.
                Type skill = bossSkills[i - 1];
                Resources.RegisterPrefab("Motor/BossAndMoto" + i, boss =>
                {
                    // A null entry becomes an empty params array, so Set only tags the root
                    // BossAI.
                    Set(boss, "BossAI", skill == null ? new Type[0] : new[] { skill });
                    // The top trigger carries no script; only its collider is made a trigger.
                    Trigger(Child(boss, "BossTopTrigger"));
                    Trigger(Child(boss, "BossLeftTrigger", typeof(BossLeftTrigger)));
                    Trigger(Child(boss, "BossRightTrigger", typeof(BossRightTrigger)));
                });
            }
            // car is a foreach variable, so each lambda captures its own value and the name checks
            // below match the prefab being built.
            foreach (string car in new[] { "smallCar", "smallCar2", "middleCar", "bigCar", "TaxiCar", "Bus", "Copcar", "ArmoredCar" })
                Resources.RegisterPrefab("Cars/" + car, root =>
                {
                    // Cars face the player (yaw 180), as the traffic AI steers them; child 0 is the burning effect.
                    Set(root, "Car");
                    // The root is tagged Car and gets no scripts.
                    root.transform.localRotation = Quaternion.Euler(0, 180, 0);
                    // Burning starts inactive on every kind of car.
                    Child(root, "Burning").SetActive(false);
                    if (car == "TaxiCar")
                    {
                        Trigger(Child(root, "TaxiLeftTrigger", typeof(TaxiLeftTrigger)));
                        Trigger(Child(root, "TaxiRightTrigger", typeof(TaxiRightTrigger)));
                        Trigger(Child(root, "TaxiTopTrigger", typeof(TaxiTopTrigger)));
                    }
                    if (car == "Bus") Trigger(Child(root, "BusTopTrigger", typeof(BusTopTrigger)));
                    if (car == "Copcar")
                    {
                        root.AddComponent<PoliceSoundManager>();
                        // The police trigger is a child that has the same name as the prefab,
                        // Copcar.
                        Trigger(Child(root, "Copcar", typeof(PoliceTrigger)));
                    }
                    if (car == "ArmoredCar")
                    {
                        Trigger(Child(root, "YunChaoTrigger", typeof(YunChaoTrigger)));
                        Trigger(Child(root, "PaotaiTrigger", typeof(PaotaiTrigger)));
                    }
                });
            for (int i = 1; i <= 5; i++)
                Resources.RegisterPrefab("PolicecObstacle/PolicecObstacle" + i, block =>
                {
                    Child(block, "Burning").SetActive(false);
                    // Debris gets a Rigidbody so that physics can move it; Burning stays off until
                    // something turns it on.
                    Child(block, "Debris").AddComponent<Rigidbody>();
                    Child(block, "luzhang", typeof(PolicecObstacleTrigger));
                });
            // Set returns the root, so Trigger can be chained on the same object.
            Resources.RegisterPrefab("PolicecObstacle/PoliceObstacleExit", exit => Trigger(Set(exit, "Untagged", typeof(PoliceExit))));
            // There are twelve road segments, four for each road set, and all are built the same
            // way.
            foreach (string road in new[] { "Road1/Scene1_Bridge", "Road1/Scene1_Hill", "Road1/Scene1_City", "Road1/Scene1_Grass",
                "Road2/Scene2_Dust", "Road2/Scene2_Golden", "Road2/Scene2_City", "Road2/Scene2_Clay",
                "Road3/Scene3_Canyon", "Road3/Scene3_City", "Road3/Scene3_Cliff", "Road3/Scene3_Town" })
                Resources.RegisterPrefab("Road/" + road, segment =>
                {
                    Trigger(Child(segment, "MoveRoad", typeof(MoveRoad)));
                    // left and right are called only so that the segment has children with these
                    // names, tagged Untagged and without scripts.
                    Child(segment, "left");
                    Child(segment, "right");
                });
            // A tunnel is five segments long: each part has its own MoveRoad trigger, for the five recycling steps ridden inside it.
            for (int i = 1; i <= 3; i++)
                Resources.RegisterPrefab("Road/Road" + i + "/Scene" + i + "Tunnel", tunnel =>
                {
                    // Each part's MoveRoad is a grandchild, MoveRoad under TunnelN, which gives
                    // five triggers for each tunnel.
                    for (int part = 1; part <= 5; part++) Trigger(Child(Child(tunnel, "Tunnel" + part), "MoveRoad", typeof(MoveRoad)));
                });
            for (int i = 1; i <= 5; i++)
                Resources.RegisterPrefab("Road/SpeedUp/SpeedUp" + i, pad => Trigger(Child(pad, "SpeedUp", typeof(SpeedUp))));
            Resources.RegisterPrefab("Road/MagicRoad", magic =>
            {
                // One array is shared by all five MoveGold scripts. It is handed over while its
                // later slots are still empty, but because the reference is shared, every MoveGold
                // sees all five groups once the loop ends.
                var groups = new GameObject[5];
                for (int i = 1; i <= 5; i++)
                {
                    GameObject way = Child(magic, "MagicWay" + i);
                    groups[i - 1] = Child(way, "GoldGroup" + i);
                    // Only groups 1 and 2 start active; groups 3 to 5 start hidden.
                    groups[i - 1].SetActive(i <= 2);
                    // Coin0 to Coin2 make three coins in each group, each with GoldRotation and a
                    // trigger collider.
                    for (int c = 0; c < 3; c++) Trigger(Child(groups[i - 1], "Coin" + c, typeof(GoldRotation)));
                    // Trigger returns the MoveGold child, so its component can be fetched in the
                    // same expression.
                    Trigger(Child(way, "MoveGold", typeof(MoveGold))).GetComponent<MoveGold>().goldGroups = groups;
                }
                Trigger(Child(magic, "MagicExit", typeof(MagicExit)));
            });
            // Coins are tagged Coins on the root itself, unlike the Untagged item roots around
            // them.
            Resources.RegisterPrefab("Item/Coins", coin => Trigger(Set(coin, "Coins", typeof(GoldRotation))));
            Resources.RegisterPrefab("Item/Package", package => Trigger(Set(package, "Untagged", typeof(PackageTrigger))));
            Resources.RegisterPrefab("Item/Package_yellow", package => Trigger(Set(package, "Untagged", typeof(GiftTrigger))));
            Resources.RegisterPrefab("Item/daodan", missile =>
            {
                Trigger(Set(missile, "Daodan", typeof(Daodan)));
                // Besides its Daodan script, the missile gets a Rigidbody and a ParticleEmitter.
                missile.AddComponent<Rigidbody>();
                missile.AddComponent<ParticleEmitter>();
            });
            // The blast gets only Baozha: no tag is set and its collider is left as it is.
            Resources.RegisterPrefab("Item/baozha", blast => blast.AddComponent<Baozha>());
            Resources.RegisterPrefab("Item/Finish", finish => Trigger(Set(finish, "Untagged", typeof(FinishTrigger))));
            Resources.RegisterPrefab("Item/jiayou", station => Trigger(Set(station, "Untagged", typeof(JiaYouTrigger))));
            Resources.RegisterPrefab("Item/Diamond", diamond => Trigger(Set(diamond, "Untagged", typeof(DiamondTrigger))));
            // Both fire prefabs have their colliders disabled instead of made triggers.
            Resources.RegisterPrefab("Item/Boss2/Boss2_Lieyan", fire => Set(fire, "Boss2Skill", typeof(Boss2Lieyan)).GetComponent<Collider>().enabled = false);
            Resources.RegisterPrefab("Item/Boss2/Moto_Lieyan", fire => Set(fire, "MotoSkill", typeof(MotoLieyan)).GetComponent<Collider>().enabled = false);
            // Boss4_Ground carries no script; only its tag and trigger collider are set.
            Resources.RegisterPrefab("Item/Boss4/Boss4_Ground", ground => Trigger(Set(ground, "Boss4Skill")));
            Resources.RegisterPrefab("Item/Boss6/Boss6", wave => Trigger(Set(wave, "Boss6Skill", typeof(Boss6Skill))));
            Resources.RegisterPrefab("StaticObstacle/Stone", stone => Set(stone, "Untagged", typeof(StoneControl)));
        }

        /// <summary>Tag and scripts of a prefab's object.</summary>
        static GameObject Set(GameObject go, string tag, params Type[] scripts)
        {
            // The tag is set before any script is added.
            go.tag = tag;
            // Scripts are added in the order they are passed, and go is returned so that calls can
            // be chained.
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>A named child of a prefab, with the scripts it carries.</summary>
        static GameObject Child(GameObject parent, string name, params Type[] scripts)
        {
            // Children are always tagged Untagged; only their scripts vary.
            return Set(Placeholders.Child(parent, name), "Untagged", scripts);
        }

        /// <summary>The object's collider is a trigger.</summary>
        static GameObject Trigger(GameObject go)
        {
            // The object must already have a Collider: without one, GetComponent returns null and
            // this assignment throws.
            go.GetComponent<Collider>().isTrigger = true;
            return go;
        }

        static void Loading()
        {
            // The Loading scene has just these two roots, and neither is tagged.
            Root("Loading", "Untagged", typeof(WaitingSys));
            Root("LoadingUI", "Untagged", typeof(LoadingUI));
        }

        static void HomePage()
        {
            // The HomepageUI root comes first because the Field calls below read the panels that
            // its inspector fields already hold.
            HomepageUI home = Root("UI Root", "HomepageUI", typeof(HomepageUI)).GetComponent<HomepageUI>();
            // title_scene is a separate root with no scripts, and several panels get it wired in
            // below.
            GameObject title = Root("title_scene", "Untagged");
            GameObject dialog = Field(home, "dialog", "Untagged", typeof(DialogUI));
            GameObject configure = Field(home, "configure_scene", "ConfigureUI", typeof(ConfigureUI));
            GameObject choose = Field(home, "chooseCar_scene", "ChooseCarUI", typeof(ChooseMotoUI));
            GameObject achievement = Field(home, "achievement_scene", "Untagged", typeof(AchievementUI));
            GameObject strongthen = Field(home, "strongthen_scene", "StrongThenUI", typeof(StrongthenUI));
            Field(home, "settings_scene", "Untagged", typeof(SettingsUI));
            // The date, help and ranking panels start inactive; the other panels keep their state.
            Field(home, "date_scene", "Untagged", typeof(DateUI)).SetActive(false);
            Field(home, "message_scene", "Untagged", typeof(MessagePanelUI));
            Field(home, "helpUI", "Untagged", typeof(HelpUI)).SetActive(false);
            Field(home, "ranking_scene", "Untagged", typeof(RankingUI)).SetActive(false);
            // The ranking panel's own rankList_scene field is pointed at the object HomepageUI
            // holds, and the object it held before is destroyed.
            Wire(home.ranking_scene.GetComponent<RankingUI>(), "rankList_scene", home.rankList_scene);
            // The store is open or closed by its scale; the phone answers its recharges to "Recharge_CallBack".
            GameObject store = Field(home, "storeUI", "Untagged", typeof(RechargeUI), typeof(StoreUI));
            store.name = "Recharge_CallBack";
            // Closing by zero scale rather than SetActive(false) leaves the store, its list and
            // the exchange dialog active. Player.Screen and the absent-button click in Player skip
            // objects whose x scale is 0.
            store.transform.localScale = Vector3.zero;
            home.storeList.transform.localScale = Vector3.zero;
            home.DuihuanDialog.transform.localScale = Vector3.zero;
            // The exchange code's input, where a code is typed before the first submit.
            home.DuihuanDialog.transform.GetChild(0).FindChild("Name_Input").FindChild("Label").GetComponent<UILabel>();
            // The dialog's first child is hidden rather than the dialog itself, so the DialogUI
            // object stays active.
            foreach (GameObject hidden in new[] { home.rankList_scene, home.updateName, home.novicePackage, home.goldPackage, home.rateView, dialog.transform.GetChild(0).gameObject })
                hidden.SetActive(false);

            // From here on, ConfigureUI and ChooseMotoUI are wired to the same windowsCenter,
            // dialog and title objects as HomepageUI. Each Wire destroys the object its field held
            // before.
            ConfigureUI configureUI = configure.GetComponent<ConfigureUI>();
            Wire(configureUI, "windowsCenter", home.windowsCenter);
            Wire(configureUI, "cunfigure_scene", configure);
            Wire(configureUI, "chooseCar_scene", choose);
            Wire(configureUI, "dialog", dialog);
            Wire(configureUI, "title_scene", title);
            // home's zhuantai becomes a child of ConfigureUI's showcase, which can only be read
            // once the configure panel has its script.
            Wire(home, "zhuantai", configureUI.showcase.transform.FindChild("zhuantai").gameObject);
            ChooseMotoUI chooseUI = choose.GetComponent<ChooseMotoUI>();
            Wire(chooseUI, "windowsCenter", home.windowsCenter);
            Wire(chooseUI, "configure_scene", configure);
            Wire(chooseUI, "chooseCar", choose);
            // ChooseMotoUI reuses ConfigureUI's showcase and back objects instead of keeping its
            // own.
            Wire(chooseUI, "showcase", configureUI.showcase);
            Wire(chooseUI, "back", configureUI.back);
            Wire(chooseUI, "dialog", dialog);
            Wire(chooseUI, "title_scene", title);
            // ChooseMotoUI answers its arrows by these names.
            chooseUI.choose_Left.name = "Choose_Left_Button";
            chooseUI.choose_Right.name = "Choose_Right_Button";
            AchievementUI achievementUI = achievement.GetComponent<AchievementUI>();
            Wire(achievementUI, "dialog", dialog);
            Wire(achievementUI, "title_scene", title);
            StrongthenUI strongthenUI = strongthen.GetComponent<StrongthenUI>();
            // StrongthenUI gets its own object as strongthen_scene and the achievement panel's
            // object as achievementUI.
            Wire(strongthenUI, "strongthen_scene", strongthen);
            Wire(strongthenUI, "strongthen_Panel", home.strongthenPanel);
            Wire(strongthenUI, "dialog", dialog);
            Wire(strongthenUI, "gold", home.gold);
            Wire(strongthenUI, "achievementUI", achievement);
            Wire(home.date_scene.GetComponent<DateUI>(), "title_scene", title);
            // DateUI answers its claim button by this name.
            home.date_scene.GetComponent<DateUI>().receive_Button.name = "Receive_Button";
            // Only the RechargeUI script gets title_scene; StoreUI on the same object is not wired
            // here.
            Wire(store.GetComponent<RechargeUI>(), "title_scene", title);

            Root("Splash", "Untagged", typeof(SplashUI));
            // The target here is the DialogUI component, not its GameObject, and Wire only
            // destroys an old value that is a GameObject.
            Wire(Root("PaymentCallback", "Untagged", typeof(PaymentCallBack)).GetComponent<PaymentCallBack>(), "dialog", dialog.GetComponent<DialogUI>());
        }

        /// <summary>A root object of the scene with its tag and scripts.</summary>
        static GameObject Root(string name, string tag, params Type[] scripts)
        {
            GameObject go = Placeholders.Root(name, false);
            go.tag = tag;
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>The object behind an inspector field of a script, with its tag and the scripts it carries.</summary>
        static GameObject Field(Component owner, string field, string tag, params Type[] scripts)
        {
            // Type.GetField(string) finds public fields only. A misspelled or non-public name
            // gives null and the GetValue call throws, and a field that does not hold a GameObject
            // fails the cast.
            var go = (GameObject)owner.GetType().GetField(field).GetValue(owner);
            go.tag = tag;
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>Points an inspector field at an object that another field already holds.</summary>
        static void Wire(Component owner, string field, object target)
        {
            FieldInfo f = owner.GetType().GetField(field);
            // The old object is destroyed only when it differs from the new target, so wiring a
            // field to the object it already holds keeps that object alive.
            if (f.GetValue(owner) is GameObject old && old != (UnityEngine.Object)target) UnityEngine.Object.Destroy(old);
            // SetValue accepts GameObject and component targets alike; the field's declared type
            // decides which one it takes.
            f.SetValue(owner, target);
        }
    }
}
