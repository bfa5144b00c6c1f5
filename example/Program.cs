// The host: plays the engine's part for the game's scripts. It builds each level in code, as its
// scene file would, and runs the frames on commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Each Step advances the clock by this much before scaling, so "wait 1" runs Math.Round(1 /
	/// Frame) = 60 frames and "wait 1.95" runs 117.
	/// </summary>
	const float Frame = 1 / 60f;
	/// <summary>
	/// Name of the level last built; Step compares it with Application.loadedLevelName so that each
	/// newly loaded level is built once, right after the frame that loaded it.
	/// </summary>
	static string built;

	/// <summary>
	/// Prints the state after the first frame, then one output line per input line, until input
	/// ends or a script asks to quit.
	/// </summary>
	public static void Main(){
		Begin();
		Console.WriteLine(State());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(Command(line));
	}

	/// <summary>
	/// Resets the time scale and the quit flag so that tests can start over, but leaves Time.time
	/// running; the one Step lets the engine load Splash and then builds it.
	/// </summary>
	public static void Begin(){
		Time.timeScale = 1;
		Application.quitRequested = false;
		Application.LoadLevel("Splash");
		Step();
	}

	public static string Command(string line){
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing or unparsable second word leaves number at 0; the invariant culture makes
		// "0.5" parse with a dot whatever the machine's locale.
		float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
		string said = null;
		if (words[0] == "wait"){
			// Stops early if a script quits; "wait" returns without the extra frame that every
			// other command runs at the end.
			for (int i = (int)Math.Round(number / Frame); i > 0 && !Application.quitRequested; i--)
				Step();
			return State();
		}
		if (words[0] == "tilt")
			Input.acceleration = new Vector3(number, 0, 0);
		else if (words[0] == "key")
			Input.keyDown = Enum.Parse<KeyCode>(words[1]);
		else if (words[0] == "slider")
			Live().OfType<Slider>().First().value = number;
		else if (words[0] == "shield")
			new GameObject("Shield").AddComponent<DeadTime>().deadTime = number;
		else {
			// "buttonManager.PlayManager" takes the first live component whose class is named
			// buttonManager and calls its public PlayManager; a lone word is used as both the
			// class and the method name.
			var names = words[0].Split('.');
			var script = Live().FirstOrDefault(c => c.GetType().Name == names[0]);
			var method = script?.GetType().GetMethod(names[names.Length - 1]);
			if (method == null)
				said = "no active object has " + words[0];
			else
				method.Invoke(script, method.GetParameters().Length > 0 ? new object[] { number } : null);
		}
		// One frame after the change lets scripts react to it, for example by loading a level,
		// before the state is printed.
		Step();
		return said ?? State();
	}

	/// <summary>
	/// Components come in object creation order, then in the order they were added, so First and
	/// FirstOrDefault pick the earliest-built match.
	/// </summary>
	static Component[] Live(){
		return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
	}

	/// <summary>
	/// A level load takes effect at the end of Engine.Step, so the new level is built only after it
	/// and its scripts get Awake and Start on the next frame.
	/// </summary>
	static void Step(){
		Engine.Step(Frame);
		if (Application.loadedLevelName != built)
			Build(built = Application.loadedLevelName);
	}

	/// <summary>
	/// Gives a line such as "Menu t=5.30 scale=1 volume=1 Portrait: Buttons, Settings, HudOn,
	/// HudOff", adding x only when it is not zero and, for an object with a GUITexture, its texture
	/// name and alpha.
	/// </summary>
	static string State(){
		var shown = Engine.objects.Where(o => o.activeInHierarchy).Select(o => {
			var text = o.name + (o.transform.position.x != 0 ? " x=" + o.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture) : "");
			var slide = (GUITexture)o.GetComponent(typeof(GUITexture));
			return slide ? text + " " + slide.texture?.name + " a=" + slide.color.a.ToString("0.00", CultureInfo.InvariantCulture) : text;
		});
		return FormattableString.Invariant($"{Application.loadedLevelName} t={Time.time:0.00} scale={Time.timeScale} volume={AudioListener.volume} {Screen.orientation}: {string.Join(", ", shown)}");
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0){
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3(x, 0, 0);
		return made;
	}

	/// <summary>
	/// Builds in code the objects each level's scene would hold; a level name not listed here
	/// builds nothing.
	/// </summary>
	static void Build(string level){
		if (level == "Splash")
			Make("Splash").AddComponent<FenvabexManager>().LevelToLoad = "Intro";
		if (level == "Intro" || level == "Bible Verse"){
			var slides = Make("Slides");
			slides.AddComponent<GUITexture>();
			var fade = slides.AddComponent<FadeTexture>();
			fade.IntroTexture = Enumerable.Range(0, 9).Select(i => new Texture2D { name = "slide" + i }).ToArray();
			fade.levelToLoadonSkip = level == "Intro" ? "Menu" : "SceneWithUI";
		}
		if (level == "Menu"){
			Make("Buttons").AddComponent<buttonManager>().LevelToLoad = "Bible Verse";
			Settings(Make("Settings"));
		}
		if (level == "SceneWithUI"){
			var jeep = Make("Jeep", null, 5);
			jeep.tag = "Passenger_slots";
			jeep.AddComponent<VR_control_by_TELBERIA>();
			Make("Legs", null, 5).AddComponent<PassengerLegsManager>();
			// The panel starts inactive, so the HudOn and HudOff children that Settings gives it
			// are hidden with it.
			var panel = Make("SettingPanel");
			panel.active = false;
			Settings(panel);
			var manager = Make("Manager");
			var load = manager.AddComponent<LoadManager>();
			load.HudObject = Make("HUD");
			load.SettingObject = panel;
			manager.AddComponent<ShieldManager>().SettingPanel = panel;
			manager.AddComponent<SheildEffectsManager>().SheildEffects = Make("ShieldEffects");
		}
	}

	/// <summary>
	/// HudOn and HudOff are made children of the given object, so they show only while it is
	/// active.
	/// </summary>
	static void Settings(GameObject settings){
		var menu = settings.AddComponent<MenuManager>();
		menu.VolumeSlider = settings.AddComponent<Slider>();
		menu.HudOn = Make("HudOn", settings);
		menu.HudOff = Make("HudOff", settings);
	}
}
