/*
 * Pairs an ItemGift with a float number, with no logic.
 */
using UnityEngine;
public class GiftModel
{
	public GiftModel() {
	}

	public ItemGift curItemGift{ get; set; }

	public float number{ get; set; }
}
