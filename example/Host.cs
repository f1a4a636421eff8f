// The start: plays the engine's part, building the scenes as their scene files would and playing frames after each line typed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// These are set only by Level and read only while no live menu exists, so Play and Frames can
	/// reach the current level's objects.
	/// </summary>
	public static MissionCompletionHandler mission;
	public static JoystickControlsNew joystick;
	public static LookAtTarget looker;
	public static MapEnemyIndication map;

	static void Main()
	{
		// Prints the menu's first summary, then the summary after each typed line, until input
		// ends.
		Console.WriteLine(Menu());
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Play(line));
	}

	public static string Menu()
	{
		// Destroying the old scene makes its static instances convert to false, which is how Play
		// and Frames tell a menu scene from a level scene.
		Engine.NewScene();
		// Puts the loaded level back to 0, so Play keeps this menu until a level index above 0 is
		// loaded again.
		Application.LoadLevelAsync(0);
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<MenuTimeScale>();
		canvas.AddComponent<GUIlevelManager>();
		MenuGUIManager menu = canvas.AddComponent<MenuGUIManager>();
		menu.LiveView = new GameObject("LiveView");
		menu.MapView = Hidden("MapView");
		menu.SettingsPanel = Hidden("SettingsPanel");
		menu.QuitPanel = Hidden("QuitPanel");
		menu.HelpPanel = Hidden("HelpPanel");
		menu.MorePanel = Hidden("MorePanel");
		menu.musicOn = new GameObject("musicOn");
		menu.musicOff = new GameObject("musicOff");
		menu.soundOn = new GameObject("soundOn");
		menu.soundOff = new GameObject("soundOff");
		menu.LevelLoader = new GameObject("LevelLoader").AddComponent<Slider>();
		// The slider sits under an inactive panel, so it counts as hidden until that panel is
		// activated.
		menu.LevelLoader.transform.parent = Hidden("LoadingPanel").transform;
		GameObject sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<MyAudioSettings>();
		sound.AddComponent<PlaySound>().buttonClickSound = new AudioClip { name = "click" };
		// Ten frames let the new components run Awake and Start before the summary is taken.
		return Frames();
	}

	public static string Level(int level)
	{
		Engine.NewScene();
		// Every level scene starts on Android, and a test switches to LinuxPlayer to check the
		// other platform.
		Application.platform = RuntimePlatform.Android;
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		GameObject game = new GameObject("Level");
		mission = game.AddComponent<MissionCompletionHandler>();
		mission.levelCounter = level;
		// Levels 2 and 3 get true and levels 1 and 4 get false. The tests treat the first pair as
		// trigger missions and the second pair as enemy missions.
		mission.trigger = level == 2 || level == 3;
		mission.Enemies = new GameObject[3];
		for (int i = 0; i < mission.Enemies.Length; i++)
		{
			mission.Enemies[i] = new GameObject("Enemy");
			// Enemies stand at x 0, 5 and 10, all at z 10, so the enemy at index 2 that gets
			// LookAtTarget sits at (10, 0, 10).
			mission.Enemies[i].transform.position = new Vector3(5 * i, 0, 10);
		}
		looker = mission.Enemies[2].AddComponent<LookAtTarget>();
		game.AddComponent<LevelControl>();
		new GameObject("GHQ").AddComponent<GHQCommunication>().transform.parent = game.transform;
		map = game.AddComponent<MapEnemyIndication>();
		map.playerIndicator = new GameObject("Marker").AddComponent<RectTransform>();
		map.playerIndicator.position = new Vector3(100, 50, 0);
		joystick = game.AddComponent<JoystickControlsNew>();
		joystick.MovementJoystick = game.AddComponent<CNAbstractController>();
		joystick.inputControl = player.AddComponent<InputControl>();
		return Frames();
	}

	/// <summary>
	/// Branch order matters. While a live menu exists, every line other than Escape or a level
	/// number from 1 to 4 becomes a message to the menu, so level commands such as kill only work
	/// once the menu is gone.
	/// </summary>
	public static string Play(string line)
	{
		string[] words = line.Split(' ');
		int level;
		// This is null on the menu scene, which has no object tagged Player. Only the enter and
		// walk branches use it.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (line == "Escape")
			Engine.Press(KeyCode.Escape);
		else if (MenuGUIManager.instance && int.TryParse(line, out level) && level >= 1 && level <= 4)
		{
			GUIlevelManager.instance.selectedLevel = level;
			MenuGUIManager.instance.MapLoadLevel();
		}
		else if (MenuGUIManager.instance)
			MenuGUIManager.instance.gameObject.SendMessage(words[0], words.Length > 1 ? (object)bool.Parse(words[1]) : null);
		else if (line == "kill" && mission.Enemies.Any(e => e))
			GameObject.Destroy(mission.Enemies.First(e => e));
		else if (line == "enter")
			mission.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		else if (words[0] == "stick")
		{
			joystick.MovementJoystick.horizontal = float.Parse(words[1]);
			joystick.MovementJoystick.vertical = float.Parse(words[2]);
		}
		else if (words[0] == "walk")
			player.transform.position = new Vector3(float.Parse(words[1]), 0, float.Parse(words[2]));
		// Frames run on the current scene first, so the menu reacts to the line before it may be
		// replaced.
		string shown = Frames();
		// LoadLevelAsync sets loadedLevel at once, so after "3" the menu is thrown away and the
		// summary of a freshly built Level(3) is returned instead.
		return MenuGUIManager.instance && Application.loadedLevel > 0 ? Level(Application.loadedLevel) : shown;
	}

	static GameObject Hidden(string name)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	static string Frames()
	{
		// Each frame adds 0.05 to Time.time at time scale 1, so ten frames advance it by half a
		// second.
		for (int i = 0; i < 10; i++) Engine.Frame();
		MenuGUIManager menu = MenuGUIManager.instance;
		// No live menu means a level scene, summarised from the static handles that Level set.
		if (!menu)
			return "Level " + mission.levelCounter + ": " + LevelControl.instance.status + "; civilians move: " + civilionscript.Ismove
				+ "; moveX " + joystick.inputControl.moveX + ", moveY " + joystick.inputControl.moveY
				+ "; enemy turned " + looker.transform.rotation + "; marker at " + map.playerIndicator.position;
		GameObject[] shown = { menu.LiveView, menu.MapView, menu.SettingsPanel, menu.QuitPanel, menu.HelpPanel, menu.MorePanel, menu.musicOn, menu.musicOff, menu.soundOn, menu.soundOff };
		// Names appear in the array's fixed order, each one only if it and all its parents are
		// active.
		return "Shown: " + string.Join(" ", shown.Where(g => g.activeInHierarchy).Select(g => g.name)) + "; loading bar " + menu.LevelLoader.value;
	}
}
