/*
 * Keeps the music, sound and vibration settings as "ON"/"OFF" strings in PlayerPrefs and shows
 * them on three toggle buttons. Awake writes "ON" for any key not yet stored, then sets each
 * button sprite to match and mutes or unmutes MusicAudio. The three Change handlers flip the
 * stored value and the sprite. Only music takes effect directly here: SoundsController reads
 * SoundStatus in its Awake, and game_Manager reads VibrationStatus when a level fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class audio : MonoBehaviour {

    public Button soundButton, musicButton, vibrateButton;
    public Sprite SoundOn, SoundOff, vibrationOn,MusicOn, MusicOff, vibrationOff;
    public AudioSource MusicAudio;

    void Awake()
    {
        // Defaults are written before the reads below, so on first run all three settings start as
        // ON.
        if (!PlayerPrefs.HasKey("MusicStatus"))
        {
            PlayerPrefs.SetString("MusicStatus", "ON");
        }
        if (!PlayerPrefs.HasKey("SoundStatus"))
        {
            PlayerPrefs.SetString("SoundStatus", "ON");
        }
        if (!PlayerPrefs.HasKey("VibrationStatus"))
        {
            PlayerPrefs.SetString("VibrationStatus", "ON");
        }
        // A stored value other than "ON" or "OFF" matches neither branch; the editor sprite and
        // mute stay as they are, and the Change handlers also do nothing for it.
        if (PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            musicButton.image.sprite = MusicOn;
            MusicAudio.mute = false;
        }
        else if (PlayerPrefs.GetString("MusicStatus") == "OFF")
        {
            musicButton.image.sprite = MusicOff;
            MusicAudio.mute = true;
        }
        if (PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            soundButton.image.sprite = SoundOn;
        }
        else if (PlayerPrefs.GetString("SoundStatus") == "OFF")
        {
            soundButton.image.sprite = SoundOff;
        }
        if (PlayerPrefs.GetString("VibrationStatus") == "ON")
        {
            vibrateButton.image.sprite = vibrationOn;
        }
        else if (PlayerPrefs.GetString("VibrationStatus") == "OFF")
        {
            vibrateButton.image.sprite = vibrationOff;
        }

    }

    public void MusicChange()
    {
        if (PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            PlayerPrefs.SetString("MusicStatus", "OFF");
            musicButton.image.sprite = MusicOff;
            MusicAudio.mute = true;
        }
        else if (PlayerPrefs.GetString("MusicStatus") == "OFF")
        {
            PlayerPrefs.SetString("MusicStatus", "ON");
            musicButton.image.sprite = MusicOn;
            MusicAudio.mute = false;
        }

    }

    public void SoundChange()
    {
        if (PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            PlayerPrefs.SetString("SoundStatus", "OFF");
            soundButton.image.sprite = SoundOff;
        }
        else if (PlayerPrefs.GetString("SoundStatus") == "OFF")
        {
            PlayerPrefs.SetString("SoundStatus", "ON");
            soundButton.image.sprite = SoundOn;
        }
    }
    public void VibrationChange()
    {
        if (PlayerPrefs.GetString("VibrationStatus") == "ON")
        {
            PlayerPrefs.SetString("VibrationStatus", "OFF");
            vibrateButton.image.sprite = vibrationOff;
        }
        else if (PlayerPrefs.GetString("VibrationStatus") == "OFF")
        {
            PlayerPrefs.SetString("VibrationStatus", "ON");
            vibrateButton.image.sprite = vibrationOn;
            // Vibrates once when the setting is switched to ON.
            Handheld.Vibrate();
        }
    }
}
