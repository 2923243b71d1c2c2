using UnityEngine;

public class DialogUI : MonoBehaviour {
	
	public void ShowDialogUI(string content){
		StartCoroutine(ShowDialog(content));
	}
	
	/// <summary>
	/// Each call starts its own coroutine; overlapping calls share one child, so an earlier one can
	/// hide a newer message early.
	/// </summary>
	System.Collections.IEnumerator ShowDialog(string content)
	{
		gameObject.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text=content;
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}
}
