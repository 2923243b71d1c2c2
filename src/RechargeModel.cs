/*
 * Holds one recharge offer: coin and jewel amounts, gifts, an id, and two prices, dollar as a
 * float and rmb as an int.
 */
using UnityEngine;
public class RechargeModel
{
	public RechargeModel() {
	}
	public int coins{ get; set; }
	public int jewel{ get; set; }
	public int gift_coins{ get; set; }
	public int gift_jewel{ get; set; }
	public float dollar{ get; set; }
	public int rmb{ get; set; }
	public string id{ get; set; }
}
