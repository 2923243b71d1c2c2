/*
 * Rebuilds the inbox list whenever Config.messagePanel_enter is set. Old items are destroyed,
 * messages are reversed, and one prefab is spawned per message and parented under the table. Each
 * item's child "Sprite" is renamed "Sprite"+i, and ItemOnClick uses that name to find the position
 * i. The read state for that i comes from GameStatus. After a rebuild, the table is repositioned
 * at once and shown half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MessagePanelUI : MonoBehaviour
{

	public GameObject table;
	public GameObject panel;
	public GameObject message_label;

	private float scalingX, scalingY;
	private float standardBGWidth = 720.0f;
	private float standardBGHeight = 1067.0f;
	private float maxBGWidth = 800f;
	private float maxBGHeight = 1280f;
	private Rect standardBGCoords;
	private Vector2 centreVector;

	private List<GameObject> list = new List<GameObject> ();
	private bool first = true;

	void Start ()
	{
	
	}

	void Update ()
	{
		if (Config.messagePanel_enter) {

			// Runs only on frames where the flag is set, and the flag is cleared at the end, so
			// each request builds the list once.
			List<MessageModel> messageModel = GameStatus.GetMessage (DataManger.GetInstance ());

			string title = string.Empty;

			if (list.Count > 0) {
				for (int i = 0; i < list.Count; ++i) {
					Destroy (list [i]);
				}
				list.Clear ();
			}

			//message reverse
			messageModel.Reverse ();

			//instantiate inbox item
			for (int i = 0; i < messageModel.Count; ++i) {

			
				GameObject item = Instantiate (Resources.Load ("MessageTable/Send")) as GameObject;

				// The group letter comes from i/10 and the suffix from i%10. For example, i=13
				// gives title "a" and the name "itema3", while i=7 keeps the empty title and gives
				// "item7".
				if (i / 10 == 1) {
					title = "a";
				}
				if (i / 10 == 2) {
					title = "b";
				}
				if (i / 10 == 3) {
					title = "c";
				}
				if (i / 10 == 4) {
					title = "d";
				}
			
				item.name = "item" + title + i;
				if (i > 9) {
					item.name = "item" + title + i % 10; 
				}

				// The rename gives each click target a unique name that ItemOnClick can match
				// against its list index.
				item.transform.FindChild ("Sprite").name = "Sprite" + i;
				UIEventListener.Get (item.transform.FindChild ("Sprite" + i).gameObject).onClick = ItemOnClick;

				// The index is the item's position after the reversal, which is the same index
				// that ItemOnClick passes to GameStatus.
				if (GameStatus.GetMessageStatus (i)) {
					item.transform.FindChild ("Read_Sprite").GetComponent<UISprite> ().spriteName = "read";
				} else {
					item.transform.FindChild ("Read_Sprite").GetComponent<UISprite> ().spriteName = "unread";
				}

				if (Config.language.Equals ("cn")) {
					item.transform.FindChild ("Label").GetComponent<UILabel> ().text = messageModel [i].message_cnTitle;
					item.transform.FindChild ("Tween").FindChild ("Label").GetComponent<UILabel> ().text = messageModel [i].message_cnContent;
				} else {
					item.transform.FindChild ("Label").GetComponent<UILabel> ().text = messageModel [i].message_title;
					item.transform.FindChild ("Tween").FindChild ("Label").GetComponent<UILabel> ().text = messageModel [i].message_content;
				}

				// 4:3
				if (Screen.width * 3 == Screen.height * 4) {
					// The table is shifted left by 240 only on the first 4:3 build, because
					// `first` is never reset.
					if (first) {
						table.transform.localPosition = new Vector3 (table.transform.localPosition.x - 240, table.transform.localPosition.y, table.transform.localPosition.z);
						first = false;
					}
					item.transform.localScale = new Vector3 (item.transform.localScale.x * 0.8f, item.transform.localScale.y, item.transform.localScale.z);
				}

				// 3:2
				if (Screen.width * 2 == Screen.height * 3) {
					item.transform.localScale = new Vector3 (item.transform.localScale.x * 0.87f, item.transform.localScale.y, item.transform.localScale.z);
				}

				item.transform.parent = table.transform;
				list.Add (item);
			}

			// Asks UITable to lay out the new children, and init then shows the table half a
			// second later.
			table.GetComponent<UITable> ().repositionNow = true;
			StartCoroutine (init ());
			Config.messagePanel_enter = false;
		}
	}

	private void ItemOnClick (GameObject obj)
	{
		
		for (int i = 0; i < list.Count; ++i) {
			// Each item is matched through its own "Sprite"+i child, so the clicked object's name
			// picks out the index i.
			if (list [i].transform.FindChild ("Sprite" + i).name.Equals (obj.name)) {
			
				if (!GameStatus.GetMessageStatus (i)) {
					list [i].transform.FindChild ("Read_Sprite").GetComponent<UISprite> ().spriteName = "read";
					GameStatus.ReadMessage (i);

					// After marking a message read, refreshes the counter label with the current
					// unread total from GameStatus.
					message_label.GetComponent<UILabel> ().text = GameStatus.GetUnReadMessage () + "";
				}
			}


		}
	}

	IEnumerator init ()
	{

		yield return new WaitForSeconds (0.5f);
		table.SetActive (true);

	}

	private void GetGUIConfig ()
	{
		// On screens smaller than 800x1280, this gives the normalized rect (80/2/800=0.05,
		// 213/2/1280≈0.083, 720/800=0.9, 1067/1280≈0.834).
		if (Screen.height >= maxBGHeight && Screen.width >= maxBGWidth) {
			standardBGCoords = new Rect (0, 0, 1.0f, 1.0f);
		} else {
			standardBGCoords = new Rect ((maxBGWidth - standardBGWidth) / 2.0f / maxBGWidth,
			                             (maxBGHeight - standardBGHeight) / 2.0f / maxBGHeight, standardBGWidth / maxBGWidth, standardBGHeight / maxBGHeight);
		}

		scalingX = Screen.width / maxBGWidth;
		scalingY = Screen.height / maxBGHeight;
		centreVector = new Vector2 (Screen.width / 2, Screen.height / 2);
	}


}
