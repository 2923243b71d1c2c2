/*
 * Turns store button clicks into purchase requests: each known button name picks one payment item
 * type, which is passed to StorePayment on the object returned by PaymentManger.GetInstance.
 */
using UnityEngine;
public class StoreUI : MonoBehaviour
{
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// The purchase depends only on the clicked object's name, so renaming a button in the scene
	/// stops its purchase without any error.
	/// </summary>
	void OnClick (GameObject obj)
	{
        // A name with no matching case makes no call, so unknown buttons do nothing.
        switch (obj.name)
        {
            case "Item_buy_chaozhi":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.NormalGift);
                break;
            case "Item_buy_gold":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.GoldGift);
                break;
            case "Item_buy_coins":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.CoinsGift);
                break;
            case "Item_buy_aim":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.AimGift);
                break;
            case "Item_buy_ghost":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.GhostGift);
                break;
            // The match is exact and case-sensitive: Item_buy_xitie requests MagneticGift, but
            // item_buy_xitie matches nothing.
            case "Item_buy_xitie":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.MagneticGift);
                break;
            case "Item_buy_n2o":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.N2oGift);
                break;
            case "Item_buy_oil":
                PaymentManger.GetInstance().StorePayment(PaymentItemType.OilGift);
                break;
        }
	}
}
