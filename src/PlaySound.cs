/*
 * Keeps static handles to one audio object, whose AudioSource plays the background music, and
 * checks the flags in MyAudioSettings before playing effects or music. Awake must run before any
 * static method here is called, since those methods use audioEffect and instance.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
	public AudioClip buttonClickSound;
	public static GameObject instance;
    public static PlaySound Click;
    public static bool Done;
	public static AudioSource audioEffect=null;
	
	void Awake()
	{
		audioEffect = audio;
		instance = gameObject;
		Click = this;
		if(PlayerPrefs.HasKey("BackgroundSound"))
		{
			MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
		}
	}

    void Start()
    {
		BgMusicCheck ();
        AudioListener.volume = 1;
    }


    public static void PlayEffect(AudioSource audioSrc, AudioClip clip, float volume = 1, bool loop = false)
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            // Looping play uses the source's own clip and volume, so the clip and volume arguments
            // apply only to one-shot play.
            if (loop)
            {
                audioSrc.Play();
            }
            else
            {
                audioSrc.PlayOneShot(clip, volume);
            }
        }
    }

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
    {
        if (MyAudioSettings.soundEffects == 1)
        {
	        AudioSource.PlayClipAtPoint (clip, position,volume);
        }
    }
 
	public static void BgMusicCheck(){

		if(MyAudioSettings.background == 1)
			{audioEffect.Play();}
		else
			{audioEffect.Pause();}

	}

    public static void PauseBgMusic()
    {
        audioEffect.Pause();
        // Also sends PauseBGSound to scripts on this object, with no error if none of them handles
        // it.
        instance.SendMessage("PauseBGSound", SendMessageOptions.DontRequireReceiver);
    }

    public void PlayButtonSound()
    {
        if (MyAudioSettings.soundEffects == 1)
		AudioSource.PlayClipAtPoint(buttonClickSound, transform.position, MyAudioSettings.soundEffects);
    }
}
