/*
 * Holds one upgrade entry: a Strongthen node, names, descriptions, a sprite name, and subCD and
 * addTime values.
 */
using UnityEngine;
public class StrongthenModel
{
		public StrongthenModel ()
		{
		}

		public Strongthen node {
				get;
				set;
		}

		public string name {
				get;
				set;
		}

		public string cn_name {
				get;
				set;
		}

		public string desc {
				get;
				set;
		}

		public string cn_desc {
				get;
				set;
		}

		/// <summary>
		/// Five prices are separate properties rather than an array, so callers pick one by name,
		/// not by index.
		/// </summary>
		public int price1 {
				get;
				set;
		}

		public int price2 {
				get;
				set;
		}

		public int price3 {
				get;
				set;
		}

		public int price4 {
				get;
				set;
		}

		public int price5 {
				get;
				set;
		}

		public string spritename {
				get;
				set;
		}

		public int subCD {
				get;
				set;
		}

		public int addTime {
				get;
				set;
		}
}
