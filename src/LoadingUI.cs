/*
 * On its first frame, passes Config's scene name and mode to the Loading object's WaitingSys and
 * asks it to load that scene.
 */
using UnityEngine;

public class LoadingUI : MonoBehaviour
{

    private bool isFirstCall = true;
    public static WaitingSys wait;

    void Start()
    {
        wait = GameObject.Find("Loading").GetComponent<WaitingSys>();
        wait.SceneName = Config.sceneName;
        wait.currentMode = Config.currentMode;
        Resources.UnloadUnusedAssets();
    }

    void Update()
    {
        if (isFirstCall)
        {
            // Cleared before the call, so the load is requested only once.
            isFirstCall = false;
            wait.CallLoadScene(wait.SceneName + "|false");
        }
    }
}
