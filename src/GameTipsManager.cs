using UnityEngine;

/// <summary>
/// Warning banner of a race, on the object tagged GameTips: tipsView shows the text and hides it
/// again after a while, through the DialogUI on the same object.
/// </summary>
public class GameTipsManager : MonoBehaviour {

	public void tipsView(string text)
	{
		GetComponent<DialogUI>().ShowDialogUI(text);
	}
}
