/*
 * Holds a message's title and content, each in a plain and a cn variant.
 */
using UnityEngine;

public class MessageModel
{
		public MessageModel ()
		{
		}

		public string message_title {
				get;
				set;
		}

		public string message_cnTitle {
				get;
				set;
		}

		public string message_content {
				get;
				set;
		}

		public string message_cnContent {
				get;
				set;
		}
}
