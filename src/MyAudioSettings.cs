/*
 * Holds the global sound-effects and music flags, where 1 is on and 0 is off. It loads them from
 * saved preferences on Awake and saves inverted values on request.
 */
using UnityEngine;

public class MyAudioSettings : MonoBehaviour {
	public static int background= 1,soundEffects =1;
    private void Awake()
    {
        AudioListener.volume = 0;
		if(PlayerPrefs.HasKey("SFX"))
			{soundEffects= PlayerPrefs.GetInt("SFX");}
		if(PlayerPrefs.HasKey("BackgroundSound"))
			{background= PlayerPrefs.GetInt("BackgroundSound");}
        AudioListener.volume = 1f;
    }
		public static int ToggleSaveSoundEffectsSettings()
		{
			// Saves the inverse and returns it without changing the field, so callers must assign
			// the result. Example: soundEffects 1 saves and returns 0.
			PlayerPrefs.SetInt ("SFX", 1 - soundEffects);
			PlayerPrefs.Save ();
			return PlayerPrefs.GetInt ("SFX");
		}
		public static int ToggleSaveBackgroundSoundSettings()
		{
			PlayerPrefs.SetInt ("BackgroundSound", 1 - background);
			PlayerPrefs.Save ();
			return PlayerPrefs.GetInt ("BackgroundSound");
		}
}
