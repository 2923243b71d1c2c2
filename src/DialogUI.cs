using UnityEngine;

public class DialogUI : MonoBehaviour {
	
	public void ShowDialogUI(string content){
		StopAllCoroutines();
		StartCoroutine(ShowDialog(content));
	}
	
	/// <summary>
	/// Each call starts its own coroutine after stopping the one before, so a newer message stays
	/// its full two seconds on the shared child.
	/// </summary>
	System.Collections.IEnumerator ShowDialog(string content)
	{
		gameObject.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text=content;
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}
}
