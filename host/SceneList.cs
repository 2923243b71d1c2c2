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
            Placeholders.ArrayCounts["RechargeUI.GoldButton"] = 5;
            Placeholders.ArrayCounts["RechargeUI.DiamondButton"] = 5;
        }

        static void Loading()
        {
            Root("Loading", "Untagged", typeof(WaitingSys));
            Root("LoadingUI", "Untagged", typeof(LoadingUI));
        }

        static void HomePage()
        {
            HomepageUI home = Root("UI Root", "HomepageUI", typeof(HomepageUI)).GetComponent<HomepageUI>();
            GameObject title = Root("title_scene", "Untagged");
            GameObject dialog = Field(home, "dialog", "Untagged", typeof(DialogUI));
            GameObject configure = Field(home, "configure_scene", "ConfigureUI", typeof(ConfigureUI));
            GameObject choose = Field(home, "chooseCar_scene", "ChooseCarUI", typeof(ChooseMotoUI));
            GameObject achievement = Field(home, "achievement_scene", "Untagged", typeof(AchievementUI));
            GameObject strongthen = Field(home, "strongthen_scene", "StrongThenUI", typeof(StrongthenUI));
            Field(home, "settings_scene", "Untagged", typeof(SettingsUI));
            Field(home, "date_scene", "Untagged", typeof(DateUI)).SetActive(false);
            Field(home, "message_scene", "Untagged", typeof(MessagePanelUI));
            Field(home, "helpUI", "Untagged", typeof(HelpUI)).SetActive(false);
            Field(home, "ranking_scene", "Untagged", typeof(RankingUI)).SetActive(false);
            Wire(home.ranking_scene.GetComponent<RankingUI>(), "rankList_scene", home.rankList_scene);
            // The store is open or closed by its scale; the phone answers its recharges to "Recharge_CallBack".
            GameObject store = Field(home, "storeUI", "Untagged", typeof(RechargeUI), typeof(StoreUI));
            store.name = "Recharge_CallBack";
            store.transform.localScale = Vector3.zero;
            home.storeList.transform.localScale = Vector3.zero;
            home.DuihuanDialog.transform.localScale = Vector3.zero;
            foreach (GameObject hidden in new[] { home.rankList_scene, home.updateName, home.novicePackage, home.goldPackage, home.rateView, dialog.transform.GetChild(0).gameObject })
                hidden.SetActive(false);

            ConfigureUI configureUI = configure.GetComponent<ConfigureUI>();
            Wire(configureUI, "windowsCenter", home.windowsCenter);
            Wire(configureUI, "cunfigure_scene", configure);
            Wire(configureUI, "chooseCar_scene", choose);
            Wire(configureUI, "dialog", dialog);
            Wire(configureUI, "title_scene", title);
            Wire(home, "zhuantai", configureUI.showcase.transform.FindChild("zhuantai").gameObject);
            ChooseMotoUI chooseUI = choose.GetComponent<ChooseMotoUI>();
            Wire(chooseUI, "windowsCenter", home.windowsCenter);
            Wire(chooseUI, "configure_scene", configure);
            Wire(chooseUI, "showcase", configureUI.showcase);
            Wire(chooseUI, "back", configureUI.back);
            Wire(chooseUI, "dialog", dialog);
            Wire(chooseUI, "title_scene", title);
            AchievementUI achievementUI = achievement.GetComponent<AchievementUI>();
            Wire(achievementUI, "dialog", dialog);
            Wire(achievementUI, "title_scene", title);
            StrongthenUI strongthenUI = strongthen.GetComponent<StrongthenUI>();
            Wire(strongthenUI, "strongthen_scene", strongthen);
            Wire(strongthenUI, "strongthen_Panel", home.strongthenPanel);
            Wire(strongthenUI, "dialog", dialog);
            Wire(strongthenUI, "gold", home.gold);
            Wire(strongthenUI, "achievementUI", achievement);
            Wire(home.date_scene.GetComponent<DateUI>(), "title_scene", title);
            Wire(store.GetComponent<RechargeUI>(), "title_scene", title);

            Root("Splash", "Untagged", typeof(SplashUI));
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
            var go = (GameObject)owner.GetType().GetField(field).GetValue(owner);
            go.tag = tag;
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>Points an inspector field at an object that another field already holds.</summary>
        static void Wire(Component owner, string field, object target)
        {
            FieldInfo f = owner.GetType().GetField(field);
            if (f.GetValue(owner) is GameObject old && old != (UnityEngine.Object)target) UnityEngine.Object.Destroy(old);
            f.SetValue(owner, target);
        }
    }
}
