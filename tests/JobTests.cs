using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// All in one class: the engine's stand-in keeps static state, so these tests run one at a time.
public class JobTests {
	/// <summary>
	/// PlayerPrefs survive from test to test, so tests that read settings set all three keys first.
	/// </summary>
	static void Saved(int firstPlay, int hud, float volume){
		PlayerPrefs.SetInt("FirstPlay", firstPlay);
		PlayerPrefs.SetInt("Hud", hud);
		PlayerPrefs.SetFloat("Volume", volume);
	}

	static bool Shown(string name){
		return GameObject.Find(name);
	}

	static float MenuSlider(){
		return ((Slider)GameObject.Find("Settings").GetComponent(typeof(Slider))).value;
	}

	/// <summary>
	/// Splash takes about 2 s and the intro slides about 3 s, so 5.3 s after Begin's first frame
	/// leaves a small margin to reach Menu.
	/// </summary>
	static void ToMenu(){
		Program.Begin();
		Assert.StartsWith("Menu", Program.Command("wait 5.3"));
	}

	/// <summary>
	/// Play loads Bible Verse, whose slides run about 3 s before SceneWithUI loads.
	/// </summary>
	static void PlayToGame(){
		Program.Command("buttonManager.PlayManager");
		Assert.StartsWith("SceneWithUI", Program.Command("wait 3.2"));
	}

	static void ToGame(){
		// Input.acceleration stays at whatever tilt an earlier test left, which would move the
		// jeep.
		Input.acceleration = Vector3.zero;
		ToMenu();
		PlayToGame();
	}

	[Fact]
	public void SplashStaysTwoSecondsThenLoadsTheIntro(){
		Program.Begin();
		// Splash is still loaded after 1.95 s and has been replaced by the Intro after 2.05 s.
		Assert.StartsWith("Splash", Program.Command("wait 1.95"));
		Assert.StartsWith("Intro", Program.Command("wait 0.1"));
	}

	[Fact]
	public void SlidesFadeInAndMoveOnEveryHalfSecondThenLoadTheNextLevel(){
		Program.Begin();
		// These values are set on purpose so that the check below shows the scripts resetting them
		// to Portrait, scale 1 and SleepTimeout.NeverSleep (-1).
		Screen.orientation = ScreenOrientation.Landscape;
		Screen.sleepTimeout = 0;
		Time.timeScale = 0.5f;
		Program.Command("wait 4.1");
		Assert.Equal(("Intro", ScreenOrientation.Portrait, 1f, -1), (Application.loadedLevelName, Screen.orientation, Time.timeScale, Screen.sleepTimeout));
		// Running with two frame lengths checks that the fade timing follows Time rather than the
		// frame count: about 3 s and the same six slides either way.
		foreach (var frame in new[] { 1 / 50f, 1 / 120f }){
			var slide = (GUITexture)GameObject.Find("Slides").GetComponent(typeof(GUITexture));
			var shown = new List<string>();
			var start = Time.time;
			// At 1/50 s the intro needs about 150 steps; the cap of 1000 ends the loop if the
			// level never changes, and the assertions below then fail.
			for (int i = 0; i < 1000 && Application.loadedLevelName == "Intro"; i++){
				Assert.InRange(slide.color.a, 0, 0.5f);
				shown.Add(slide.texture.name);
				Engine.Step(frame);
			}
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Equal(new[] { "slide1", "slide2", "slide3", "slide4", "slide5", "slide6" }, shown.Distinct());
			Assert.InRange(Time.time - start, 2.95f, 3.05f);
			// The 2.1 s wait gets past the 2 s splash, so the next pass starts inside Intro.
			Program.Begin();
			Program.Command("wait 2.1");
		}
		ToMenu();
		Program.Command("buttonManager.PlayManager");
		// After 2.9 s Bible Verse is still shown, in landscape; 0.2 s more reaches the game.
		Assert.StartsWith("Bible Verse", Program.Command("wait 2.9"));
		Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
		Assert.StartsWith("SceneWithUI", Program.Command("wait 0.2"));
	}

	[Fact]
	public void MenuButtonsPlayAndQuit(){
		ToMenu();
		// The quit flag only stops Main's loop; Command still runs frames, so Play still loads the
		// next level.
		Program.Command("buttonManager.QuitManager");
		Assert.True(Application.quitRequested);
		Program.Command("buttonManager.PlayManager");
		Assert.Equal("Bible Verse", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSettingsDefaultThenSaveAppliesInGameAndLoadsBack(){
		// FirstPlay 0 makes the menu show defaults, HUD on and volume 1, instead of the saved 0.
		Saved(0, 0, 0);
		ToMenu();
		Assert.Equal((true, false, 1f), (Shown("HudOn"), Shown("HudOff"), MenuSlider()));
		Program.Command("slider 0.3");
		Program.Command("MenuManager.HudOffManager");
		Program.Command("MenuManager.Save");
		Assert.Equal((1, 0, 0.3f), (PlayerPrefs.GetInt("FirstPlay"), PlayerPrefs.GetInt("Hud"), PlayerPrefs.GetFloat("Volume")));
		Assert.Equal((false, true), (Shown("HudOn"), Shown("HudOff")));
		// XManager is expected to set the time scale back to 1.
		Time.timeScale = 0;
		Program.Command("MenuManager.XManager");
		Assert.Equal(1, Time.timeScale);
		PlayToGame();
		Assert.Equal((false, 0.3f), (Shown("HUD"), AudioListener.volume));
		ToMenu();
		Assert.Equal(0.3f, MenuSlider());
	}

	[Fact]
	public void GameAppliesDefaultsAndEscapeTogglesThePanelOnlyInSceneWithUI(){
		Saved(0, 0, 0);
		ToMenu();
		// A LoadManager outside SceneWithUI must ignore Escape: its panel stays hidden and time is
		// not paused.
		var elsewhere = new GameObject("Elsewhere").AddComponent<LoadManager>();
		elsewhere.HudObject = new GameObject("ElsewhereHud");
		elsewhere.SettingObject = new GameObject("ElsewherePanel") { active = false };
		Program.Command("key Escape");
		Assert.Equal((false, 1f), (Shown("ElsewherePanel"), Time.timeScale));
		// FirstPlay is still 0, so the game is expected to apply the defaults, overwriting this
		// 0.5 and saving 1, 1 and 1.
		AudioListener.volume = 0.5f;
		PlayToGame();
		Assert.Equal((true, 1f), (Shown("HUD"), AudioListener.volume));
		Program.Command("key Escape");
		Assert.Equal((true, 0f), (Shown("SettingPanel"), Time.timeScale));
		Program.Command("key Escape");
		Assert.Equal((false, 1f), (Shown("SettingPanel"), Time.timeScale));
		Assert.Equal((1, 1, 1f), (PlayerPrefs.GetInt("FirstPlay"), PlayerPrefs.GetInt("Hud"), PlayerPrefs.GetFloat("Volume")));
		Assert.Equal((true, 1f), (Shown("HUD"), AudioListener.volume));
	}

	[Fact]
	public void TiltMovesTheJeepBeyondADeadZoneWithinItsBounds(){
		ToGame();
		var jeep = GameObject.Find("Jeep").transform;
		// A tilt of ±0.2 is inside the dead zone and leaves the jeep at 5.
		Program.Command("tilt 0.2");
		Program.Command("tilt -0.2");
		Assert.Equal(5, jeep.position.x);
		Program.Command("tilt 0.5");
		// One frame at a tilt of 0.5 moves the jeep 10/60, that is 10 units per second; after 1 s
		// more it is held at 10.
		Assert.Equal(5 + 10 / 60f, jeep.position.x, 4);
		Program.Command("wait 1");
		Assert.Equal(10, jeep.position.x);
		Program.Command("tilt -0.5");
		Program.Command("wait 1");
		// Sixty frames moving left at 10 per second would take it from 10 down to 0, so ending at
		// 1.28 shows that the move stops there.
		Assert.Equal(1.28f, jeep.position.x);
	}

	[Fact]
	public void PassengerLegsFollowTheJeep(){
		ToGame();
		Program.Command("tilt 0.5");
		Program.Command("wait 1");
		// The legs start at 5 like the jeep and should end at 10 with it.
		Assert.Equal(10, GameObject.Find("Legs").transform.position.x, 4);
	}

	[Fact]
	public void ShieldSpeedsTimeAndShowsEffectsWhileItLasts(){
		ToGame();
		Program.Command("shield 2");
		// After 0.9 s the shield holds the scale at 2 and shows the effects; by 1.1 s the shield
		// object is gone, the scale is back to 1 and the effects are hidden.
		Program.Command("wait 0.9");
		Assert.Equal((2f, true), (Time.timeScale, Shown("ShieldEffects")));
		Program.Command("wait 0.2");
		Assert.Equal((false, 1f, false), (Shown("Shield"), Time.timeScale, Shown("ShieldEffects")));
		Program.Command("shield 2");
		// Escape pauses at scale 0, so the engine's Time.time stops advancing, the shield's
		// delayed removal never comes due and the shield stays.
		Program.Command("key Escape");
		Program.Command("wait 1");
		Assert.Equal((0f, true), (Time.timeScale, Shown("Shield")));
	}

	[Fact]
	public void DeadTimeZeroRemovesTheObjectAtTheEndOfItsFirstFrame(){
		ToGame();
		// With a dead time of 0, the shield should be gone after the single frame that the command
		// runs.
		Program.Command("shield 0");
		Assert.False(Shown("Shield"));
	}
}
