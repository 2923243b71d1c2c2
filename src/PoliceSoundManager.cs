/*
 * Sets this object's audio volume to 1 or 0 every frame, following the stored sound setting.
 */
using UnityEngine;

public class PoliceSoundManager : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

        if (GameStatus.GetSoundStatus())
        {
           	gameObject.audio.volume = 1;
        }
        else
        {
			gameObject.audio.volume = 0;   
        }
    }
}
