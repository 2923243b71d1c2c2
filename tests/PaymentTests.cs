/*
 * Pays for items through the payment manager and checks what the phone stub records and what the
 * save gains. The first test leaves the phone's answer unpaid and pays every item under each SIM
 * type. It checks that the paycode follows the SIM type and that nothing is granted. The other two
 * tests mark the answer paid first, then check the gold, bounty, items and bikes each purchase
 * adds, using Stock to compare a whole state in one assertion.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Purchases (jobs P1-P3): the paycode by SIM type, the phone's unpaid answer, and, set paid by a test, every grant.</summary>
public class PaymentTests
{
	static string Stock()
	{
		// Gold, reward, then the counts of Aim, Magnetic, Phantom, N2o and Gas, space-separated; a
		// fresh save reads "0 0 0 0 0 0 0".
		return GameStatus.GetTotalGold() + " " + GameStatus.GetTotalReward() + " " + string.Join(" ",
			new[] { ItemType.Aim, ItemType.Magnetic, ItemType.Phantom, ItemType.N2o, ItemType.Gas }.Select(t => GameStatus.GetItemNum(t)));
	}

	static void Pay(PaymentItemType type)
	{
		PaymentManger.GetInstance().StorePayment(type);
		// Advances the game briefly so the phone's answer to the request is handled before the
		// caller reads state.
		Play.Do("wait 0.02");
	}

	[Fact]
	public void PaycodesFollowTheSimTypeAndNoStartOfTheGamePays()
	{
		// Triples of item name, the code expected for SIM types 0 and 1, then the code for SIM
		// type 2; the loop below steps by three.
		string[] codes = ("NewGift 001 5109230 GoldGift 009 5109238 NormalGift 008 5109237 CoinsGift 007 5109236 Strongthen 011 5109244 "
			+ "AimGift 002 5109231 MagneticGift 003 5109232 GhostGift 004 5109233 N2oGift 005 5109234 OilGift 006 5109235 LuBaMoto 010 5109239 "
			+ "NuHuoMoto 015 5109240 LieYanMoto 012 5109241 XiNiuMoto 013 5109242 ShanLingMoto 014 5109243").Split(' ');
		foreach (int sim in new[] { 0, 1, 2 })
		{
			Play.Start(sim);
			Play.Do("wait 4");
			for (int i = 0; i < codes.Length; i += 3)
			{
				var type = Enum.Parse<PaymentItemType>(codes[i]);
				Pay(type);
				// Under SIM 0, NewGift, Strongthen and every type from LuBaMoto on expect false;
				// under SIM 1 or 2 every type expects true.
				bool sms = sim != 0 || !(type == PaymentItemType.NewGift || type == PaymentItemType.Strongthen || type >= PaymentItemType.LuBaMoto);
				// Picks codes[i + 1] for SIM 0 or 1 and codes[i + 2] for SIM 2, and compares with
				// the last call the phone stub recorded.
				Assert.Equal("payForUnity(PaymentCallback, " + codes[i + (sim == 2 ? 2 : 1)] + ", " + type + ", " + sms + ")", Phone.Activity.Calls.Last());
			}
			// With no paid answer the save keeps its fresh values: no gold, bounty or items,
			// MotoStatus at its start string and NewGift unset.
			Assert.Equal("0 0 0 0 0 0 0", Stock());
			Assert.Equal("1000000000", GameData.GetString("MotoStatus"));
			Assert.False(GameData.GetBool("NewGift"));
		}
	}

	[Fact]
	public void PaidAnswersGrantEachPurchaseType()
	{
		Play.Start();
		Play.Do("wait 4");
		// From here every payment request is answered as paid, so each purchase grants.
		Phone.Activity.AnswerPaid(true);
		Play.Do("click FirstBuy");
		Assert.Equal(StringConfig.PaymentSuccessForNewGift, Play.Label("dialog/Child0/Child0"));
		Assert.Equal("3880", Play.Label("UI Root/gold/Label"));
		Assert.Equal("888", Play.Label("UI Root/bounty/Label"));
		Assert.True(GameData.GetBool("NewGift"));
		// NewGift alone yields 3880 gold, 888 bounty, three Aim and one each of Magnetic and
		// Phantom.
		Assert.Equal("3880 888 3 1 1 1 0", Stock());
		// Cumulative stock after each purchase, e.g. GoldGift takes gold from 3880 to 153880 and
		// Aim from 3 to 18, CoinsGift adds 10000 gold.
		string[] after = { "GoldGift 153880 888 18 1 16 16 3", "NormalGift 212768 888 26 1 24 24 4", "CoinsGift 222768 888 26 1 24 24 4",
			"AimGift 222768 888 36 1 24 24 4", "MagneticGift 222768 888 36 6 24 24 4", "GhostGift 222768 888 36 6 29 24 4",
			"N2oGift 222768 888 36 6 29 29 4", "OilGift 222768 888 36 6 29 29 7" };
		foreach (string line in after)
		{
			var type = Enum.Parse<PaymentItemType>(line.Split(' ')[0]);
			Pay(type);
			Assert.Equal(line, type + " " + Stock());
		}
		for (var bike = PaymentItemType.LuBaMoto; bike <= PaymentItemType.ShanLingMoto; bike++) Pay(bike);
		Assert.Equal("1110111000", GameData.GetString("MotoStatus"));
		// Strongthen is bought through the upgrade screen's button rather than Pay; both upgrade
		// tracks end at level 5.
		Play.Do("wait 2", "click Strongthen_Button", "wait 1", "click strongthen_scene/Strongthen_Button", "wait 1");
		Assert.Equal(5, GameStatus.GetStrongthenLevel(Strongthen.Gold));
		Assert.Equal(5, GameStatus.GetStrongthenLevel(Strongthen.Skill));
	}

	[Fact]
	public void PaidAlipayRechargeAddsCoinsWithTheFirstRechargeGiftThenItsPercentage()
	{
		Play.Start();
		Play.Do("wait 4", "click Recharge_Button", "wait 1");
		Phone.Activity.AnswerPaid(true);
		Play.Do("click Gold1_Button", "wait 0.1");
		Assert.Equal("20000", Play.Label("title_scene/Gold/Label"));
		Assert.Equal("1000", Play.Label("GoldButton0/RedSprite/GiftNum_Label"));
		Assert.True(GameStatus.GetFirstRechargeStatus());
		Play.Do("click Gold1_Button", "click Diamond1_Button");
		// After the first recharge's 20000, a second Gold1 adds 10000 plus a 1000 gift; Diamond1
		// adds 20 jewels plus 2.
		Assert.Equal(20000 + 10000 + 1000, GameStatus.GetTotalGold());
		Assert.Equal(20 + 2, GameStatus.GetTotalJewel());
	}
}
