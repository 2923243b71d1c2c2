/*
 * When a button named GoBtn is clicked, sets Time.timeScale to 1, clears Config.showHelp and
 * deactivates this object.
 */
using UnityEngine;
public class ChallengeHelpUI : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    private void OnClick(GameObject button)
    {
        switch (button.name)
        {
            case "GoBtn":
                Time.timeScale = 1;
                Config.showHelp = false;
                this.gameObject.SetActive(false);
                break;
        }
    }
}
