/*
 * Holds one item's names, descriptions, price, cooldown and duration; the price is stored as a
 * string, not a number.
 */
using UnityEngine;
public class ItemModel
{
		public ItemModel ()
		{
		}

		public string item_name {
				get;
				set;
		}

		public string item_cnName {
				get;
				set;
		}

		public string item_desc {
				get;
				set;
		}

		public string item_cnDesc {
				get;
				set;
		}

		public string item_price {
				get;
				set;
		}

		public int item_cd {
				get;
				set;
		}

		public int item_duration {
				get;
				set;
		}
}
