/*
 * Starts a purchase from a single shared instance. It stores the item type in
 * Config.paymentItemType so that PaymentResult can read it later. It then picks a pay code string
 * from the item type and Config.simCard, and a flag hasSmsPeerm. Finally it calls the Android
 * activity method payForUnity with four strings. simCard 0 and 1 map to the same codes, while 2
 * maps to a separate set.
 */
using UnityEngine;

public class PaymentManger
{
    private GameObject paymentCallback;
    /// <summary>
    /// Created on first use by GetInstance and kept for the rest of the run.
    /// </summary>
    private static PaymentManger instance = null;
    private static readonly object syncRoot = new object();

    /// <summary>
    /// The lock lets only one caller create the instance; once set, the field never changes, so
    /// returning it after the lock is released is consistent.
    /// </summary>
    public static PaymentManger GetInstance()
    {
        lock (syncRoot)
        {
            if (instance == null) instance = new PaymentManger();
        }
        return instance;
    }

    /// <summary>
    /// Grants nothing itself; rewards are applied only when PaymentResult later receives "OK".
    /// </summary>
    public void StorePayment(PaymentItemType paymentType)
    {
        string info = null;
        // Must be set before the native call, because PaymentResult decides what to grant from
        // this value, not from the returned string.
        Config.paymentItemType = paymentType;
        // Stays empty when simCard is not 0, 1 or 2, and the native call is still made with it.
        string paycode = string.Empty;
        // Starts true and becomes false only for simCard 0 on NewGift, Strongthen and the five
        // moto types; every other item keeps true on simCard 0.
        bool hasSmsPeerm = true;
        // Example: GoldGift with simCard 2 sets paycode "5109238" and leaves the flag true, giving
        // the arguments ("PaymentCallback", "5109238", "GoldGift", "True").
        switch (paymentType)
        {
            case PaymentItemType.NewGift:
                if (Config.simCard == 0)
                {
                    paycode = "001";
                    hasSmsPeerm = false;
                }
                else if (Config.simCard == 1)
                {
                    paycode = "001";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109230";
                }
                break;

            case PaymentItemType.GoldGift:
                if (Config.simCard == 0)
                {
                    paycode = "009";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "009";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109238";
                }

                break;

            case PaymentItemType.NormalGift:
                if (Config.simCard == 0)
                {
                    paycode = "008";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "008";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109237";
                }
                break;

            case PaymentItemType.CoinsGift:
                if (Config.simCard == 0)
                {
                    paycode = "007";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "007";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109236";
                }
                break;

            case PaymentItemType.Strongthen:
                if (Config.simCard == 0)
                {
                    paycode = "011";
                    hasSmsPeerm = false;
                }
                else if (Config.simCard == 1)
                {
                    paycode = "011";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109244";
                }
                break;

            case PaymentItemType.AimGift:
                if (Config.simCard == 0)
                {
                    paycode = "002";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "002";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109231";
                }
                break;

            case PaymentItemType.MagneticGift:
                if (Config.simCard == 0)
                {
                    paycode = "003";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "003";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109232";
                }
                break;

            case PaymentItemType.GhostGift:
                if (Config.simCard == 0)
                {
                    paycode = "004";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "004";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109233";
                }
                break;

            case PaymentItemType.N2oGift:
                if (Config.simCard == 0)
                {
                    paycode = "005";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "005";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109234";
                }
                break;

            case PaymentItemType.OilGift:
                if (Config.simCard == 0)
                {
                    paycode = "006";
                }
                else if (Config.simCard == 1)
                {
                    paycode = "006";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109235";
                }
                break;

            case PaymentItemType.LuBaMoto:
                if (Config.simCard == 0)
                {
                    paycode = "010";
                    hasSmsPeerm = false;
                }
                else if (Config.simCard == 1)
                {
                    paycode = "010";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109239";
                }


                break;

            case PaymentItemType.NuHuoMoto:
                if (Config.simCard == 0)
                {
                    paycode = "015";
                    hasSmsPeerm = false;
                }
                else if (Config.simCard == 1)
                {
                    paycode = "015";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109240";
                }


                break;

            case PaymentItemType.LieYanMoto:
                if (Config.simCard == 0)
                {
                    paycode = "012";
                    hasSmsPeerm = false;
                }
                else if (Config.simCard == 1)
                {
                    paycode = "012";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109241";
                }

                break;

            case PaymentItemType.XiNiuMoto:
                if (Config.simCard == 0)
                {
                    paycode = "013";
                    hasSmsPeerm = false;
                }
               else if (Config.simCard == 1)
                {
                    paycode = "013";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109242";
                }
                break;

            case PaymentItemType.ShanLingMoto:
                if (Config.simCard == 0)
                {
                    paycode = "014";
                    hasSmsPeerm = false;
                }
                else if (Config.simCard == 1)
                {
                    paycode = "014";
                }
                else if (Config.simCard == 2)
                {
                    paycode = "5109243";
                }
                break;
        }

        // Gets the current Android activity through the static currentActivity field of
        // com.unity3d.player.UnityPlayer.
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
        // The arguments are the fixed name "PaymentCallback", the chosen code, the enum name from
        // ToString, and the flag rendered by bool.ToString as "True" or "False".
        activity.Call("payForUnity", new object[] {"PaymentCallback", paycode, paymentType.ToString(), hasSmsPeerm.ToString() });
    }
}
