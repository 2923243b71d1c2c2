/*
 * Draws the settings panel whenever Config.settings_enter is set, marking the sound toggle and one
 * of three quality levels with check sprites. Button clicks change GameStatus and raise the flag
 * again, so the next frame redraws.
 */
using UnityEngine;

public class SettingsUI : MonoBehaviour {

	public GameObject settings_sound;
	public GameObject settings_low;
	public GameObject settings_medium;
	public GameObject settings_high;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once per raised flag and clears it at the end.
		if(Config.settings_enter){
			settings_sound.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.Settings_Sound;
			settings_low.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.Settings_Low;
			settings_medium.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.Settings_Medium;
			settings_high.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.Settings_High;
			// Status 0, 1 and 2 mark low, medium and high; any other value leaves the check
			// sprites as they were.
			switch(GameStatus.GetCurrentQualityStatus()){
			case 0:
				settings_low.transform.FindChild("Sprite").gameObject.SetActive(true);
				settings_medium.transform.FindChild("Sprite").gameObject.SetActive(false);
				settings_high.transform.FindChild("Sprite").gameObject.SetActive(false);
				break;
			case 1:
				settings_low.transform.FindChild("Sprite").gameObject.SetActive(false);
				settings_medium.transform.FindChild("Sprite").gameObject.SetActive(true);
				settings_high.transform.FindChild("Sprite").gameObject.SetActive(false);
				break;
			case 2:
				settings_low.transform.FindChild("Sprite").gameObject.SetActive(false);
				settings_medium.transform.FindChild("Sprite").gameObject.SetActive(false);
				settings_high.transform.FindChild("Sprite").gameObject.SetActive(true);
				break;
			}
			if(GameStatus.GetSoundStatus()){
				settings_sound.transform.FindChild("Sprite").gameObject.SetActive(true);
			}else{
				settings_sound.transform.FindChild("Sprite").gameObject.SetActive(false);
			}
			Config.settings_enter = false;
		}
	}

	void UIActive(GameObject menuButton){
		switch(menuButton.name){
		case "Settings_Sound_Button": 
			// The new sound state is the opposite of the check sprite's current visibility, so it
			// relies on the redraw keeping that sprite in step with the stored status.
			GameStatus.SetSoundStatus(!settings_sound.transform.FindChild("Sprite").gameObject.activeSelf);
			break;
		case "Settings_Low_Button": 
			GameStatus.SetQualityLevel(GameQuality.Low);
			break;
		case "Settings_Medium_Button": 
			GameStatus.SetQualityLevel(GameQuality.Middle);
			break;
		case "Settings_High_Button":
			GameStatus.SetQualityLevel(GameQuality.High);
			break;
		}
		// Set after any click, even an unmatched name, so the panel redraws next frame.
		Config.settings_enter = true;
	}
}
