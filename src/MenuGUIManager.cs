/*
 * Drives the main menu by switching which panel is active, showing and toggling the saved sound
 * and music flags, and showing a progress bar while a selected level loads asynchronously. UI
 * buttons call the handlers; each one activates its own panel and hides the others, and several
 * also make an ad call. Once MapLoadLevel stores the load operation, Update feeds its progress
 * into the slider and ignores Escape, so menu navigation stops during loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGUIManager : MonoBehaviour
{

    public GameObject LiveView, MapView, SettingsPanel;
    public GameObject QuitPanel;
    public GameObject musicOn, musicOff, soundOn, soundOff;
    public GameObject MorePanel;
    AsyncOperation Level;
    public Slider LevelLoader;
    /// <summary>
    /// Start sets this to the latest instance, so other scripts get a static handle to this menu.
    /// </summary>
    public static MenuGUIManager instance;
	public GameObject HelpPanel;	
    // Use this for initialization
    void Start()
    {
        instance = this;
        // Each on/off icon pair is shown from the saved flag, where 1 means enabled.
        bool value = (MyAudioSettings.soundEffects == 1);
        soundOff.SetActive(!value);
        soundOn.SetActive(value);

        value = (MyAudioSettings.background == 1);
        musicOff.SetActive(!value);
        musicOn.SetActive(value);
        if (PlayerPrefs.HasKey("MenuWindow"))
        {
            if (PlayerPrefs.GetString("MenuWindow") == "Level")
            {
            }
            // The key is removed after it is read, so it affects only one menu visit.
            PlayerPrefs.DeleteKey("MenuWindow");
        }
        print("MainMenu");
    }

    // Update is called once per frame
    void Update()
    {
        // From the live view, Escape opens the quit panel; from the map, settings or quit panel,
        // it acts as back. It is ignored while a level is loading.
        if (Input.GetKeyDown(KeyCode.Escape) && Level == null)
        {
            if (LiveView.activeInHierarchy)
            {
                MenuQuitButton_Click();
            }
            else if (MapView.activeInHierarchy || SettingsPanel.activeInHierarchy || QuitPanel.activeInHierarchy)
            {
                MenuBackButton_Click();
            }
        }
        if (Level != null)
        {
            // Copies the load's progress fraction, which runs from 0 toward 1, into the slider
            // every frame.
            LevelLoader.value = Level.progress;
        }
    }

    public void MenuStartButton_Click()
    {
        Debug.Log("Starter working");
        LiveView.SetActive(false);
        MapView.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
    }

    public void MenuBackButton_Click()
    {
        // Music is rechecked first, which resumes it if the saved flag allows, because opening the
        // quit panel pauses it.
        PlaySound.BgMusicCheck();
        // Every branch returns to the live view. The checks run in this order, and only the branch
        // for the help or more panel also hides that panel.
        if (MapView.activeInHierarchy)
        {
            LiveView.SetActive(true);
            MapView.SetActive(false);
            SettingsPanel.SetActive(false);
            QuitPanel.SetActive(false);
        }
        else if (SettingsPanel.activeInHierarchy)
        {
            LiveView.SetActive(true);
            MapView.SetActive(false);
            SettingsPanel.SetActive(false);
            QuitPanel.SetActive(false);
        }
        else if (QuitPanel.activeInHierarchy)
        {
            LiveView.SetActive(true);
            MapView.SetActive(false);
            SettingsPanel.SetActive(false);
            QuitPanel.SetActive(false);
        }
		else if (HelpPanel.activeInHierarchy)
        {
			HelpPanel.SetActive(false);
            LiveView.SetActive(true);
            MapView.SetActive(false);
            SettingsPanel.SetActive(false);
            QuitPanel.SetActive(false);
        }
		else if (MorePanel.activeInHierarchy)
        {
			MorePanel.SetActive (false);
            LiveView.SetActive(true);
            MapView.SetActive(false);
            SettingsPanel.SetActive(false);
            QuitPanel.SetActive(false);
            
        }
    }

    public void MenuQuitButton_Click()
    {
        PlaySound.Click.PlayButtonSound();
        PlaySound.PauseBgMusic();

        QuitPanel.SetActive(true);
        LiveView.SetActive(false);
        MapView.SetActive(false);
        SettingsPanel.SetActive(false);
        Debug.Log("QuitPanel");
		AdsManager.Instance.ShowUnityadd();
    }
	public void Help(){
		Debug.Log("Helps");
		PlaySound.Click.PlayButtonSound();

		HelpPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
	}

    public void MenuSettingsButton_Click()
    {
        SettingsPanel.SetActive(true);
        QuitPanel.SetActive(false);
        LiveView.SetActive(false);
        MapView.SetActive(false);
        Debug.Log("SettingPanel working");
		AdsManager.Instance.ShowInterstitial();
    }

    public void MapLoadLevel()
    {
        // Shows the slider's parent container before starting the load. Once Level is non-null,
        // Update tracks progress and blocks Escape.
        LevelLoader.transform.parent.gameObject.SetActive(true);
        Level = GUIlevelManager.instance.loadSelectedLevel();
    }

    public void MenuSound_click(bool status)
    {
        soundOff.SetActive(!status);
        soundOn.SetActive(status);
        // The flag is preset to the opposite value so the toggle stores its inverse. With status
        // true, the flag is set to 0, the toggle saves 1 and returns 1, and sound effects end up
        // on.
        if (status)
        {
            MyAudioSettings.soundEffects = 0;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        else
        {
            MyAudioSettings.soundEffects = 1;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        print(status + "" + MyAudioSettings.soundEffects);
    }

	public void NextGame(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.IxtaLio.GameofSurvivalZombieAttackFPS&hl=en");
		}

	public void BirdsGame(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.game.box.birds.flying.eagle.simulator");
		}

    public void More()
    {
        MorePanel.SetActive(true);
        SettingsPanel.SetActive(false);
        QuitPanel.SetActive(false);
        LiveView.SetActive(false);
        MapView.SetActive(false);
    }

    public void MenuMusic_click(bool status)
    {
        musicOff.SetActive(!status);
        musicOn.SetActive(status);
        // Uses the same preset-then-toggle scheme as the sound handler. Afterwards BgMusicCheck
        // plays or pauses the music to match the new flag.
        if (status)
        {
            MyAudioSettings.background = 0;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();

        }
        else
        {
            MyAudioSettings.background = 1;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();

        }
        print(status + "" + MyAudioSettings.background);
        PlaySound.BgMusicCheck();
    }
}
