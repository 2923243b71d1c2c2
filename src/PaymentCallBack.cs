/*
 * Handles the outcome string of a purchase. When the result is exactly "OK", it grants the goods
 * for the item type stored in Config.paymentItemType. Those goods are gold, reward, item counts or
 * a moto unlock, and each comes with its own success message. Success or not, it then tells the UI
 * object for the current scene mode to refresh its item counts. In most modes it also shows the
 * dialog with the message. It relies on Config.paymentItemType having been set by
 * PaymentManger.StorePayment before the purchase began.
 */
using UnityEngine;

public class PaymentCallBack : MonoBehaviour
{
    /// <summary>
    /// Optional; when it is null, the grants and UI refreshes still happen but no message is shown.
    /// </summary>
    public DialogUI dialog = null;
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Grants first, then updates the UI, so the refreshed counts already include what was just
    /// added.
    /// </summary>
    public void PaymentResult(string result)
    {
        // Stays null when the result is not "OK", so a failed purchase opens the dialog with a
        // null message.
        string infomation = null;
        // Only the exact, case-sensitive string "OK" counts as success; null, empty or any other
        // text grants nothing.
        if (result != null && result.Length > 0 && result.Equals("OK"))
        {
            // The item is read from the value stored when the purchase started, not from result,
            // so the grant follows whatever StorePayment recorded last.
            switch (Config.paymentItemType)
            {
                case PaymentItemType.NewGift:
                    // Records the new gift as bought through a flag keyed by the enum name
                    // "NewGift".
                    GameData.SetBool(AchievementType.NewGift.ToString(), true);
                    GameStatus.ChangeCurrentGold(3880, true);
                    GameStatus.ChangeCurrentReward(888, true);
                    GameStatus.AddItemNum(ItemType.Aim, 3);
                    GameStatus.AddItemNum(ItemType.Phantom, 1);
                    GameStatus.AddItemNum(ItemType.N2o, 1);
                    GameStatus.AddItemNum(ItemType.Magnetic, 1);
                    infomation = StringConfig.PaymentSuccessForNewGift;
                    break;
                case PaymentItemType.GoldGift:
                    GameStatus.ChangeCurrentGold(150000, true);
                    GameStatus.AddItemNum(ItemType.Aim, 15);
                    GameStatus.AddItemNum(ItemType.Phantom, 15);
                    GameStatus.AddItemNum(ItemType.N2o, 15);
                    GameStatus.AddItemNum(ItemType.Gas, 3);
                    infomation = StringConfig.PaymentSuccessForGoldGift;
                    break;
                case PaymentItemType.NormalGift:
                    GameStatus.ChangeCurrentGold(58888, true);
                    GameStatus.AddItemNum(ItemType.Aim, 8);
                    GameStatus.AddItemNum(ItemType.Phantom, 8);
                    GameStatus.AddItemNum(ItemType.N2o, 8);
                    GameStatus.AddItemNum(ItemType.Gas, 1);
                    infomation = StringConfig.PaymentSuccessForNormalGift;
                    break;
                // Grants nothing here; its effect comes from the upLevelAll message sent in the
                // home page branch below.
                case PaymentItemType.Strongthen:
                    infomation = StringConfig.PaymentSuccessForStrongthen;
                    break;
                case PaymentItemType.CoinsGift:
                    GameStatus.ChangeCurrentGold(10000, true);
                    infomation = StringConfig.PaymentSuccessForCoinsGift;
                    break;
                case PaymentItemType.AimGift:
                    GameStatus.AddItemNum(ItemType.Aim, 10);
                    infomation = StringConfig.PaymentSuccessForAimGift;
                    break;
                case PaymentItemType.MagneticGift:
                    GameStatus.AddItemNum(ItemType.Magnetic, 5);
                    infomation = StringConfig.PaymentSuccessForMagneticGift;
                    break;
                case PaymentItemType.GhostGift:
                    GameStatus.AddItemNum(ItemType.Phantom, 5);
                    infomation = StringConfig.PaymentSuccessForGhostGift;
                    break;
                case PaymentItemType.N2oGift:
                    GameStatus.AddItemNum(ItemType.N2o, 5);
                    infomation = StringConfig.PaymentSuccessForN2oGift;
                    break;
                case PaymentItemType.OilGift:
                    GameStatus.AddItemNum(ItemType.Gas, 3);
                    infomation = StringConfig.PaymentSuccessForOilGift;
                    break;
                // Each moto type unlocks a fixed index through GameStatus.UnLockMoto, and all of
                // them share one success message.
                case PaymentItemType.LuBaMoto:
                    GameStatus.UnLockMoto(1);
                    infomation = StringConfig.Dialog_UnLock_Success;
                    break;
                case PaymentItemType.NuHuoMoto:
                    GameStatus.UnLockMoto(2);
                    infomation = StringConfig.Dialog_UnLock_Success;
                    break;
                case PaymentItemType.LieYanMoto:
                    GameStatus.UnLockMoto(4);
                    infomation = StringConfig.Dialog_UnLock_Success;
                    break;
                case PaymentItemType.XiNiuMoto:
                    GameStatus.UnLockMoto(5);
                    infomation = StringConfig.Dialog_UnLock_Success;
                    break;
                case PaymentItemType.ShanLingMoto:
                    GameStatus.UnLockMoto(6);
                    infomation = StringConfig.Dialog_UnLock_Success;
                    break;
            }
        }


        // Runs whether or not the payment succeeded. In GamePlayMode only the counts refresh and
        // no dialog is shown.
        if (Config.currentMode == SceneMode.GamePlayMode)
        {
            // Requires an active object with this tag in the scene, because the result of
            // FindGameObjectWithTag is used without a null check.
            GameObject.FindGameObjectWithTag("GamePlayUI").SendMessage("RefreshItemNum");
        }
        else if (Config.currentMode == SceneMode.ConfigureMode)
        {
            GameObject.FindGameObjectWithTag("ConfigureUI").SendMessage("RefreshItemNum");
            if (dialog != null) dialog.ShowDialogUI(infomation);
        }
        else if (Config.currentMode == SceneMode.ChooseCarMode)
        {
            GameObject.FindGameObjectWithTag("ChooseCarUI").SendMessage("RefreshItemNum");
            if (dialog != null) dialog.ShowDialogUI(infomation);
        }
        else if (Config.currentMode == SceneMode.HomePageMode)
        {
            GameObject strongThenUI = GameObject.FindGameObjectWithTag("StrongThenUI");
            // On the home page, a Strongthen purchase goes to the StrongThenUI panel instead of
            // refreshing HomepageUI. If no object has that tag, the code falls back to the home
            // page refresh.
            if (strongThenUI != null && Config.paymentItemType == PaymentItemType.Strongthen)
            {
                // Upgrades only when the panel is active and the purchase succeeded. A failed
                // Strongthen here sends neither upLevelAll nor a home page refresh.
                if (strongThenUI.activeSelf && "OK".Equals(result)) strongThenUI.SendMessage("upLevelAll");
            }
            else GameObject.FindGameObjectWithTag("HomepageUI").SendMessage("RefreshItemNum");

            if (dialog != null) dialog.ShowDialogUI(infomation);
        }

    }
}
