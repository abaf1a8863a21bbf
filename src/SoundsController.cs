/*
 * Applies the stored SoundStatus to every AudioSource on this object and starts them all in Awake.
 * Outside the MainMenu scene, Start replays them every ten seconds, the first time after one
 * second.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour {
    public AudioSource[] ad1;
    void Awake()
    {
        ad1 = gameObject.GetComponents<AudioSource>();
        for (int i = 0; i < ad1.Length; i++)
        {
            // An absent or unknown value matches neither branch and keeps the mute set in the
            // editor.
            if (PlayerPrefs.GetString("SoundStatus") == "ON")
            {
                ad1[i].mute = false;
            }
            else if (PlayerPrefs.GetString("SoundStatus") == "OFF")
            {
                ad1[i].mute = true;
            }
        }
        PlaySound();
    }

	void Start()
    {
        if (Application.loadedLevelName != "MainMenu")
        {
           InvokeRepeating("PlaySound", 1, 10);
        }
    }

    public void PlaySound()
    {
        for (int i = 0; i < ad1.Length; i++)
        {
            ad1[i].Play();
        }
    }
}
