using UnityEngine;

/// <summary>
/// Loader on the "Loading" object of the loading scene. LoadingUI hands it the scene to open and the
/// mode to enter; CallLoadScene takes "&lt;scene&gt;|false" and loads that scene.
/// </summary>
public class WaitingSys : MonoBehaviour {

	public string SceneName;
	public SceneMode currentMode;

	public void CallLoadScene(string arg)
	{
		string[] parts = arg.Split('|');
		Config.currentMode = currentMode;
		Application.LoadLevel(parts[0]);
	}
}
