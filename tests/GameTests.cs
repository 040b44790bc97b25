/*
 * Drives the whole game through Program.Run command lines and checks textures, positions, saved
 * prefs, time scale and console output. The constructor, run for each test, deletes the prefs
 * file, captures the console and reloads the scene, so every test starts as a first run. Shared
 * static state rules out parallel runs. Screen points map to world as (x - 400) / 40 and (y - 300)
 * / 40.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Program.Load();
	}

	static void Type(params string[] lines) { foreach (var line in lines) Program.Run(line); }
	static string Tex(string name) => GameObject.Find(name).renderer.material.mainTexture.name;
	static Vector3 At(string name) => GameObject.Find(name).transform.position;
	static bool Playing => GameObject.Find("Music_emp").audio.isPlaying;

	[Fact]
	public void ChooseLevel() {
		// Screen (280, 420) is world (-3, 3), the Easy button; while held it shows its hover
		// texture.
		Type("down 280 420");
		Assert.Equal(0, LevelType.levelType);
		Assert.Equal("texEasyHover", Tex("Easy"));
		Type("up", "down 400 420");
		Assert.Equal(1, LevelType.levelType);
		Type("up", "down 520 420");
		Assert.Equal(2, LevelType.levelType);
		Assert.Equal("texHardHover", Tex("Hard"));
		Type("up");
		Assert.Equal("texEasy texNormal texHard", $"{Tex("Easy")} {Tex("Normal")} {Tex("Hard")}");
		foreach (var scene in new[] { "Easy", "Normal", "Hard" }) Assert.Contains("LoadLevel " + scene, output.ToString());
	}

	[Fact]
	public void CloseLevelPanel() {
		Type("down 640 420");
		Assert.Equal("texCloseHover", Tex("CloseLevel"));
		// Eleven frames carry the panel to y 12, and Easy, positioned relative to it, goes along.
		Type("wait 1.1");
		Assert.Equal(12, At("LevelPanel").y, 2);
		Assert.Equal(12, At("Easy").y, 2);
	}

	[Fact]
	public void BarsSlideIn() {
		Type("wait 1.1");
		// From their start positions in Load: SelectPlayerText 9 to 4.3, Navbar -11 to -7,
		// NavbarAfterGame -16 to -8.
		Assert.Equal(4.3f, At("SelectPlayerText").y, 2);
		Assert.Equal(-7, At("Navbar").y, 2);
		Assert.Equal(-8, At("NavbarAfterGame").y, 2);
	}

	[Fact]
	public void SettingsAtFirstAndLaterStart() {
		Assert.Equal("GameMode=1 Sound=1 Music=1", string.Join(" ", File.ReadAllLines("PlayerPrefs.txt")));
		Assert.Equal("texRadioChecked texRadioUnchecked texChecked texChecked", $"{Tex("Touch")} {Tex("Accelerometer")} {Tex("Music")} {Tex("Sound")}");
		// Sound off, Accelerometer on, then Music off; the last down needs no up, as Load clears
		// every object.
		Type("down 280 300", "up", "down 520 300", "up", "down 160 300");
		// A second Load reads the saved file, so the scripts see existing keys and restore the
		// changed choices.
		Program.Load();
		Assert.Contains("not first time and it has sound key", output.ToString());
		Assert.Equal("texRadioUnchecked texRadioChecked texUnchecked texUnchecked", $"{Tex("Touch")} {Tex("Accelerometer")} {Tex("Music")} {Tex("Sound")}");
	}

	[Fact]
	public void MusicOnOrOff() {
		Type("down 160 300");
		Assert.Equal("texUnchecked", Tex("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(Playing);
		Type("up", "down 160 300");
		Assert.Equal("texChecked", Tex("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(Playing);
	}

	[Fact]
	public void SoundOnOrOff() {
		Type("down 280 300");
		Assert.Equal("texUnchecked", Tex("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Type("up", "down 280 300");
		Assert.Equal("texChecked", Tex("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void TouchOrAccelerometer() {
		// (520, 300) is Accelerometer and (400, 300) Touch; the settings panel at that same point
		// has no Collider, so Touch is hit.
		Type("down 520 300");
		Assert.Equal("texRadioUnchecked texRadioChecked", $"{Tex("Touch")} {Tex("Accelerometer")}");
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Type("up", "down 400 300");
		Assert.Equal("texRadioChecked texRadioUnchecked", $"{Tex("Touch")} {Tex("Accelerometer")}");
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
	}

	[Fact]
	public void CloseSettings() {
		Type("down 640 300");
		Assert.Equal("texCloseHover", Tex("CloseSettings"));
		Type("wait 1.1", "up");
		Assert.Equal("texClose", Tex("CloseSettings"));
		Assert.Equal(10, At("SettingsPanel").y, 2);
	}

	[Fact]
	public void NextOrPreviousPlayer() {
		Type("down 520 180");
		Assert.Equal("texNextHover", Tex("Next"));
		Type("up", "down 280 180");
		Assert.Equal("texPreviousHover", Tex("PreviousBtn"));
		Type("up");
		Assert.Equal("texNext texPrevious", $"{Tex("Next")} {Tex("PreviousBtn")}");
	}

	[Fact]
	public void PauseWithEscape() {
		Type("key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("texPlayBtn", Tex("PauseBtn"));
		Assert.False(Playing);
		Type("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("texPauseBtn", Tex("PauseBtn"));
		Assert.True(Playing);
	}

	[Fact]
	public void PauseWithButton() {
		// The flag is static and survives from earlier tests, since Program.Load does not reset
		// it.
		HT_HatController.pausePlayer = false;
		Type("down 160 60");
		Assert.Equal(0, Time.timeScale);
		Assert.True(HT_HatController.pausePlayer);
		Type("up", "down 160 60");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("texPauseBtn", Tex("PauseBtn"));
	}

	[Fact]
	public void Swipe() {
		// A stroke of 100 pixels left and 10 up over one frame counts as a left swipe.
		Type("touch began 400 300", "touch ended 300 310");
		Assert.Contains("Toast: swipe direction (by calling function) = left", output.ToString());
	}

	[Fact]
	public void ITweenSamples() {
		Assert.Contains("iTween can spin", output.ToString());
		// At 1.1, 1.4, 2.1, 2.4 and 3.1 seconds in total, MoveSample swings between -6 and -9 and
		// RotateSample between 90 and 0 degrees.
		Type("wait 1.1");
		Assert.Equal(-6, At("MoveSample").x, 2);
		Type("wait 0.3");
		Assert.Equal(90, GameObject.Find("RotateSample").transform.eulerAngles.x, 1);
		Type("wait 0.7");
		Assert.Equal(-9, At("MoveSample").x, 2);
		Type("wait 0.3");
		Assert.Equal(0, GameObject.Find("RotateSample").transform.eulerAngles.x, 1);
		Type("wait 0.7");
		Assert.Equal(-6, At("MoveSample").x, 2);
		// Works only if that exact label is drawn by some OnGUI in the same frame.
		Type("press http://itween.pixelplacement.com");
		Assert.Contains("OpenURL http://itween.pixelplacement.com", output.ToString());
	}

	[Fact]
	public void ClickWhereNoButtonIsChangesNothing() {
		string Textures() => string.Join(" ", new[] { "Easy", "Normal", "Hard", "CloseLevel", "Music", "Sound", "Touch", "Accelerometer", "CloseSettings", "PreviousBtn", "Next", "PauseBtn" }.Select(Tex));
		var before = Textures();
		// Set to -1, unlike the 0 to 2 that level clicks give, so any change shows; the static
		// field keeps values across tests.
		LevelType.levelType = -1;
		// World (0, 5) is more than half a unit from every button, so the raycast finds nothing.
		Type("down 400 500", "wait 1.1");
		Assert.Equal(before, Textures());
		Assert.Equal(-1, LevelType.levelType);
		Assert.Equal(3, At("LevelPanel").y, 2);
		Assert.Equal(0, At("SettingsPanel").y, 2);
		Assert.DoesNotContain("LoadLevel", output.ToString());
	}

	[Fact]
	public void SwipeInOtherDirections() {
		Type("touch began 400 300", "touch ended 500 290", "touch began 400 300", "touch ended 410 400", "touch began 400 300", "touch ended 390 200");
		Assert.Contains("= right\n", output.ToString());
		Assert.Contains("= up\n", output.ToString());
		Assert.Contains("= down\n", output.ToString());
	}

	[Fact]
	public void ShortSlowOrCanceledStrokeGivesNoToast() {
		// A 50 pixel stroke, a stroke held half a second, and a canceled stroke are all expected
		// to give no toast.
		Type("touch began 400 300", "touch ended 450 300");
		Type("touch began 400 300", "wait 0.5", "touch ended 200 300");
		Type("touch began 400 300", "touch canceled 400 300", "touch ended 200 300");
		Assert.DoesNotContain("Toast", output.ToString());
	}

	[Fact]
	public void PauseLeavesMusicAloneWhenMusicIsOff() {
		Type("down 160 300", "up", "key Escape", "key Escape");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(Playing);
	}

	[Fact]
	public void TweenStandsStillWhilePaused() {
		// At timeScale 0 frames add no time, so tweens stay put; after resuming, 1.1 seconds still
		// gives 4.3.
		Type("key Escape", "wait 2");
		Assert.Equal(9, At("SelectPlayerText").y, 2);
		Assert.Equal(-9, At("MoveSample").x, 2);
		Type("key Escape", "wait 1.1");
		Assert.Equal(4.3f, At("SelectPlayerText").y, 2);
	}
}
