using UnityEngine;

public class HelpUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick(GameObject button) {
		switch (button.name) {
			case "GoBtn":
				// Resuming play restores normal time, and the seen flag is flushed to storage at
				// once.
				Time.timeScale = 1f;
				GameData.SetBool(GameDataKey.IsFirst.ToString(), false);
				GameData.Flush();
				Config.showHelp = false;
				gameObject.SetActive(false);
				break;
			
			// Closing leaves IsFirst and the time scale as they are.
			case "CloseBtn":
				Config.showHelp = false;
				gameObject.SetActive(false);
				break;
		}
	}
}
