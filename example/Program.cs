// The example: plays Unity's part for the game's scripts, and no more. It builds each scene's objects
// (what a scene file and the inspector would hold), runs frames, feeds them the input typed on standard
// input and prints each screen. See the README for the commands.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int level = 0;
		// Arguments are read left to right: --platform takes the next word as a RuntimePlatform
		// name, and any other word is the number of the scene to start in, so "7 --platform
		// WindowsEditor" starts level selection on the editor platform; with no arguments it is
		// scene 0 on Android.
		Application.platform = RuntimePlatform.Android;
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--platform")
				Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
			else
				level = int.Parse(args[i]);
		// Scene numbers map to builders: 0 is the main menu, 1 to 5 all build the same ring, and
		// 6, 7 and 8 are the three selection screens; Engine.Load prints a message and builds
		// nothing for any other number.
		Engine.scenes[0] = MainMenu;
		for (int ring = 1; ring <= 5; ring++)
			Engine.scenes[ring] = Ring;
		Engine.scenes[6] = MatchSelection;
		Engine.scenes[7] = LevelSelection;
		Engine.scenes[8] = BoxingLevelSelection;
		// Engine state is static and Main can be run again in one process, as the tests do, so a
		// quit left over from an earlier run is cleared first.
		Engine.quit = false;
		Engine.Load(level);
		// One frame runs before the first screen so that Start and the first OnGUI have run and
		// the screen lists what was drawn.
		Engine.Frame();
		Show();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				// Cleared before each command so that, afterwards, it tells whether a scene was
				// built during the command, either by "load" or by a LoadLevel carried out at the
				// end of a frame.
				Engine.loaded = false;
				Command(line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				// An unknown command throws FormatException, a missing word
				// IndexOutOfRangeException, and a bad enum name ArgumentException; such a line
				// prints no screen.
				Console.WriteLine("not a command: " + line);
				continue;
			}
			// A scene that was loaded is shown after its first frame.
			if (Engine.loaded && !Engine.quit)
				Engine.Frame();
			if (!Engine.quit)
				Show();
		}
		// Settings are written once, after "quit", Application.Quit or the end of input.
		PlayerPrefs.Save();
	}

	private static void Command(string[] words)
	{
		switch (words[0])
		{
			case "frame":
				// "frame" runs one frame, "frame 5" runs five, and "frame 0" runs none.
				for (int n = words.Length > 1 ? int.Parse(words[1]) : 1; n > 0; n--)
					Engine.Frame();
				break;
			// A click takes two frames because GUI.Button picks its button on the frame the mouse
			// goes down and reports it on the frame it goes up; Input.Clear never resets
			// mousePointInGUI, so the point stays for later frames.
			case "click":
				Input.mousePointInGUI = new Vector2(Number(words[1]), Number(words[2]));
				Input.mouseWentDown = true;
				Engine.Frame();
				Input.mouseWentUp = true;
				Engine.Frame();
				break;
			case "key":
				Input.keyWentDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Engine.Frame();
				break;
			case "touch":
				// Words after "touch" come in fours: finger id, phase, x, y. "touch 1 Began 100
				// 100" has 5 words, giving 5 / 4 = 1 touch, and leftover words are ignored.
				Touch[] touches = new Touch[words.Length / 4];
				for (int i = 0; i < touches.Length; i++)
				{
					touches[i].fingerId = int.Parse(words[4 * i + 1]);
					touches[i].phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[4 * i + 2]);
					touches[i].position = new Vector2(Number(words[4 * i + 3]), Number(words[4 * i + 4]));
				}
				Input.SetTouches(touches);
				Engine.Frame();
				break;
			case "load":
				// The scene is built at once, and the loop runs its first frame because Load set
				// Engine.loaded.
				Engine.Load(int.Parse(words[1]));
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				throw new FormatException();
		}
	}

	/// <summary>
	/// Invariant culture makes "1.5" parse the same on any machine locale.
	/// </summary>
	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The scene, what its last frame drew, in order, and each object.
	private static void Show()
	{
		Console.WriteLine("scene " + Engine.loadedLevel);
		foreach (string drawn in Engine.drawn)
			Console.WriteLine(drawn);
		foreach (GameObject gameObject in Engine.objects)
		{
			string line = gameObject.name + (gameObject.activeSelf ? " active" : " inactive");
			// Only objects with a CharacterController get a position and heading.
			if (gameObject.GetComponent(typeof(CharacterController)) != null)
			{
				Vector3 forward = gameObject.transform.TransformDirection(new Vector3(0, 0, 1));
				// The heading is the turn of the local forward axis about y, in degrees; after a
				// 90 degree turn forward is (1, 0, 0), giving 90, and adding 360 before the
				// remainder maps -90 to 270.
				double heading = Math.Atan2(forward.x, forward.z) * 180 / Math.PI;
				line += string.Format(CultureInfo.InvariantCulture, " at {0} heading {1:0.0}", gameObject.transform.position, (heading + 360) % 360);
			}
			Console.WriteLine(line);
		}
	}

	private static void MainMenu()
	{
		GameObject menu = new GameObject("Main Menu");
		// The menu script's audio property looks for an AudioSource on its own object, so one is
		// added here.
		menu.AddComponent<AudioSource>();
		GUIMainMenu gui = Placeholders(menu.AddComponent<GUIMainMenu>());
		// Each name lands at its index in customStyles, and GUI.Button prints the style's name, so
		// the screen shows "button play" for the style at index 1.
		gui.mySkin = Skin("unused", "play", "share", "help", "more games", "unused", "yes", "no", "music on", "music off", "sound on", "sound off");
		gui.musicOff = new GameObject("musicOff");
		gui.LeadAch = new GameObject("LeadAch");
	}

	private static void Ring()
	{
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<Animation>();
		player.AddComponent<JoystickTouchJS>();
		// The joystick field is set to the Player object itself, which carries the JoystickTouchJS
		// component.
		player.AddComponent<PlayerJS>().joystick = player;
		GameObject music = new GameObject("music");
		new GameObject("Music Toggle").AddComponent<MusicToggle>().musicOff = music;
	}

	private static void MatchSelection()
	{
		new GameObject("Match_Selection").AddComponent<Match_Selection>().guiSkin = Skin("unused", "play", "levels");
	}

	private static void LevelSelection()
	{
		levelselection levels = Placeholders(new GameObject("levelselection").AddComponent<levelselection>());
		levels.mySkin = Skin("close", "level 1", "level 2", "level 3", "level 5", "unused", "forward", "back");
	}

	private static void BoxingLevelSelection()
	{
		Level_Selection_Boxing levels = Placeholders(new GameObject("Level_Selection_Boxing").AddComponent<Level_Selection_Boxing>());
		levels.mySkin = Skin("unused", "play", "unused", "unused", "unused", "unused", "unlock");
	}

	// Blank placeholder textures and clips, each named after the field that it fills.
	private static T Placeholders<T>(T component) where T : Component
	{
		// Only public fields are filled, and only those typed exactly Texture, Texture2D or
		// AudioClip; since each asset takes its field's name, a field named mainMenuBG is drawn as
		// "texture mainMenuBG".
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D) || field.FieldType == typeof(AudioClip))
			{
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				field.SetValue(component, asset);
			}
		return component;
	}

	private static GUISkin Skin(params string[] styles)
	{
		GUISkin skin = new GUISkin();
		skin.customStyles = new GUIStyle[styles.Length];
		for (int i = 0; i < styles.Length; i++)
		{
			skin.customStyles[i] = new GUIStyle();
			skin.customStyles[i].name = styles[i];
		}
		return skin;
	}
}
