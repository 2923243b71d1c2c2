/*
 * Pairs a GameObject with a used flag and a category string, with no logic.
 */
using UnityEngine;
public class GameObjectConfig
{
		public GameObjectConfig ()
		{
		}

		public GameObject gameObject {
				get;
				set;
		}

		public bool isUsed {
				get;
				set;
		}

		public string category {
				get;
				set;
		}
}
