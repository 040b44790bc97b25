// The engine's part: builds the objects the scenes would hold, feeds typed commands to the scripts frame by frame, prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	const string Help = "commands: down X Y | up | key Escape | touch began|moved|ended|canceled X Y | press TEXT | wait S";

	static void Main() {
		Load();
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
	}

	/// <summary>
	/// Creates an object with a Renderer, which is what makes Engine.Print list it.
	/// </summary>
	static GameObject Make(string name, float x, float y, string tag = null, GameObject panel = null) {
		var g = new GameObject(name) { tag = tag };
		g.AddComponent<Renderer>();
		// Parent comes before position because the setter stores the value minus the parent's
		// position: Easy at (-3, 3) under LevelPanel at (0, 3) keeps local (-3, 0) and moves with
		// the panel.
		g.transform.parent = panel?.transform;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Button(string name, float x, float y, string tag, GameObject panel, Texture texture) {
		var g = Make(name, x, y, tag, panel);
		// The Collider lets Physics.Raycast hit this object when a click lands within half a unit
		// of it.
		g.AddComponent<Collider>();
		g.renderer.material.mainTexture = texture;
		return g;
	}

	static T Script<T>(GameObject g) where T : MonoBehaviour, new() {
		var script = g.AddComponent<T>();
		// Gives each public Texture2D field a texture named after the field, such as texEasy, so
		// screen and tests tell textures apart by name.
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D))) f.SetValue(script, new Texture2D { name = f.Name });
		return script;
	}

	public static void Load() {
		Engine.Load();
		var music = new GameObject("Music_emp");
		music.AddComponent<AudioSource>().Play();
		var level = Script<LevelType>(Make("LevelPanel", 0, 3));
		level.goLevelType = level.gameObject;
		level.goEasy = Button("Easy", -3, 3, "LevelEasy", level.gameObject, level.texEasy);
		level.goModerate = Button("Normal", 0, 3, "LevelModerate", level.gameObject, level.texNormal);
		level.goIntermidiate = Button("Hard", 3, 3, "LevelIntermidiate", level.gameObject, level.texHard);
		level.goClose = Button("CloseLevel", 6, 3, "CloseLevelBtn", level.gameObject, level.texClose);
		var settings = Script<SettingScript>(Make("SettingsPanel", 0, 0));
		settings.goAudio = music;
		settings.goMusic = Button("Music", -6, 0, "ChkMusic", settings.gameObject, null);
		settings.goSound = Button("Sound", -3, 0, "ChkSound", settings.gameObject, null);
		settings.goTouch = Button("Touch", 0, 0, "radTouch", settings.gameObject, null);
		settings.goAcc = Button("Accelerometer", 3, 0, "radAcc", settings.gameObject, null);
		settings.goClose = Button("CloseSettings", 6, 0, "CloseBtn", settings.gameObject, settings.texClose);
		var players = Script<PlayerSelection>(new GameObject("PlayerSelection"));
		players.goPrevious = Button("PreviousBtn", -3, -3, null, null, players.texPrevious);
		players.goNext = Button("Next", 3, -3, "NextBtn", null, players.texNext);
		Script<MoveByiTween>(Make("SelectPlayerText", 0, 9, "txtSelectPlayer"));
		Script<MoveByiTween>(Make("Navbar", 0, -11, "Navbar"));
		Script<MoveByiTween>(Make("NavbarAfterGame", 0, -16, "NavbarAfterGame"));
		var pause = Script<PauseScript>(Button("PauseBtn", -6, -6, "PauseBtn", null, null));
		// Set here, not in the Button call above, because texPauseBtn only exists once Script has
		// filled the fields.
		pause.renderer.material.mainTexture = pause.texPauseBtn;
		var player = Make("Player", 0, -6);
		Script<SwipeTouch>(player);
		Script<SwipePlayer>(player);
		Script<HT_HatController>(player);
		Script<MoveSample>(Make("MoveSample", -9, 6));
		Script<RotateSample>(Make("RotateSample", 9, 6));
		Script<SampleInfo>(new GameObject("SampleInfo"));
		// One frame runs every Start before any command arrives, so start-up state is in place
		// first.
		Engine.Frame();
		Engine.Print();
	}

	public static void Run(string line) {
		// Splitting on single spaces means doubled spaces leave empty words that fail to parse and
		// print the help.
		var words = line.Trim().Split(' ');
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		int frames = 1;
		try {
			switch (words[0]) {
			// Mouse flags, key, touches and the pressed label last one frame, since Engine.Frame
			// clears them after the scripts run.
			case "down": Input.mousePosition = new Vector3(Number(1), Number(2), 0); Input.mouseDown = true; break;
			case "up": Input.mouseUp = true; break;
			case "key": Input.key = Enum.Parse<KeyCode>(words[1]); break;
			case "touch": Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1], true), position = new Vector2(Number(2), Number(3)) } }; break;
			// Drops the six characters of press and its space, leaving the label to match.
			case "press": GUILayout.pressed = line.Trim().Substring(6); break;
			// Each frame is a tenth of a second, so wait 1.1 runs 11 frames and wait 0.04 runs
			// none, only printing.
			case "wait": frames = (int)Math.Round(Number(1) * 10); break;
			default: Console.WriteLine(Help); return;
			}
		} catch (Exception) {
			Console.WriteLine(Help);
			return;
		}
		for (; frames > 0; frames--) Engine.Frame();
		Engine.Print();
	}
}
