/*
 * Keeps two on/off switches in PlayerPrefs strings "sound" and "music", both defaulting to "on".
 * Sound sets the global AudioListener.volume to 1 or 0, and music plays or stops the assigned
 * AudioSource. Each switch also swaps its button image. Start applies the saved state through
 * checkSounds, and Sound and Music flip the stored value, apply it and save it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {

    public AudioSource AudioS;
    public Image SoundImg, MusicImg;
    public Sprite SoundOnSpirit, SoundOffSprite, MusicOnSpirite, MusicOffSpirite;

    void Start ()
    {
        checkSounds();	
	}
	
	void Update ()
    {
		
	}

    void checkSounds()
    {
        
        // A stored value that is neither "on" nor "off" matches neither branch, so the sprite and
        // volume keep whatever they had.
        if (PlayerPrefs.GetString("sound", "on") == "on")
        {
            SoundImg.sprite = SoundOnSpirit;
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetString("sound", "on") == "off")
        {
            SoundImg.sprite = SoundOffSprite;
            AudioListener.volume = 0;
        }

        if (PlayerPrefs.GetString("music", "on") == "on")
        {
            MusicImg.sprite = MusicOnSpirite;
            AudioS.Play();
        }
        else if (PlayerPrefs.GetString("music", "on") == "off")
        {
            MusicImg.sprite = MusicOffSpirite;
            AudioS.Stop();
        }
    }

    public void Sound()
    {
        // A missing key reads as "on", so the first press turns sound off. Volume 0 on the
        // listener silences every source in the scene, not only AudioS.
        if(PlayerPrefs.GetString("sound", "on")=="off")
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetString("sound", "on");
            SoundImg.sprite = SoundOnSpirit;
        }
        else if (PlayerPrefs.GetString("sound", "on") == "on")
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetString("sound", "off");
            SoundImg.sprite = SoundOffSprite;
        }

    }

    public void Music()
    {
        // Stop rewinds the clip, so turning music back on starts it from the beginning rather than
        // resuming it.
        if (PlayerPrefs.GetString("music", "on") == "off")
        {
            AudioS.Play();
            PlayerPrefs.SetString("music", "on");
            MusicImg.sprite = MusicOnSpirite;
        }
        else if (PlayerPrefs.GetString("music", "on") == "on")
        {
            AudioS.Stop();
            PlayerPrefs.SetString("music", "off");
            MusicImg.sprite = MusicOffSpirite;
        }
    }
}
