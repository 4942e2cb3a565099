/*
 * Drives the game's scripts through Program.Start and Program.Run, the same commands a person
 * types into the example, and checks scene names, object states, saved ints, static flags and what
 * was printed. Play with a scene name starts over from Program.Start; Play with null goes on from
 * the current state, so a test can inspect or change objects between commands. Engine.Reset,
 * called by Start, clears the objects, drawing, pending load and time scale but not PlayerPrefs or
 * the scripts' static fields, which the constructor resets instead. Printed lines come from
 * Debug.Log, which AudioSource.Play, AirScript, SendMessage and logged script exceptions all use.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test and clears what one
	/// test could leave for the next.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		MainMenuController_Script.isFromGamePlay = false;
		GarageCar_Script.freezeCar = false;
		GarageTarget2Controller_Script1.setTriggerOFF = false;
		PlayerCar_Script.disableControls = false;
		SoundController_Script.EVolume = SoundController_Script.LVolume = 1;
	}

	/// <summary>
	/// Swaps Console.Out so Debug.Log and the example's own lines are collected; finally puts the
	/// real writer back even when act throws, so later tests print normally.
	/// </summary>
	static string Capture (Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	// Starts the example at a scene (or goes on where it is, for null) and types the lines into it,
	// as `dotnet run` does; returns what it printed.
	static string Play (string scene, params string[] lines)
	{
		return Capture (() => {
			if (scene != null) Program.Start (scene);
			foreach (string line in lines) Program.Run (line);
		});
	}

	/// <summary>
	/// Regex.Escape makes part match literally; matches do not overlap, so two button clicks give 2
	/// for ButtonSound.
	/// </summary>
	static int Count (string text, string part)
	{
		return Regex.Matches (text, Regex.Escape (part)).Count;
	}

	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects, so a test can check that a hidden
	/// car's activeSelf is false.
	/// </summary>
	static GameObject Object (string name)
	{
		return Engine.objects.Find (o => o.name == name);
	}

	const string ButtonSound = "AudioSource plays buttonSound", Music = "AudioSource plays menuBGMusic";

	[Fact]
	public void MainMenuButtonsPlayTheSoundAndOpenTheirScenes ()
	{
		// Each Play with a scene restarts, and Frames has run every pending load before Play
		// returns, so loadedLevelName is the scene the click led to.
		Assert.Contains (ButtonSound, Play ("mainMenuScene", "click 700 220"));
		Assert.Equal ("carGarageScene", Application.loadedLevelName);
		Assert.Contains (ButtonSound, Play ("mainMenuScene", "click 700 300"));
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Assert.Contains (ButtonSound, Play ("mainMenuScene", "click 700 370"));
		Assert.Equal ("settingsSoundMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GarageNextShowsTheNextCarAndSavesItOnceTheLeavingCarReachesTarget2 ()
	{
		// Program.Run passes a new Collision for a method named OnCollision..., so this imitates
		// the car reaching target1 before the next button is clicked.
		Play ("carGarageScene", "send target1 OnCollisionEnter", "click 950 370");
		Assert.True (Object ("car2").activeSelf);
		Assert.True (Object ("target1").collider.isTrigger);
		Assert.True (Object ("car1").activeSelf);
		Play (null, "send target2 OnCollisionEnter");
		Assert.False (Object ("car1").activeSelf);
		// The leaving car is only hidden and moved once target2 is hit, which the test imitates by
		// sending the collision itself.
		Assert.Equal (-29.47121f, Object ("car1").transform.localPosition.x);
		Assert.False (Object ("target1").collider.isTrigger);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedPlayerCar"));
		Play (null, "click 800 700");
		Assert.Equal ("levelScene", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedPlayerCar"));
	}

	[Fact]
	public void GaragePreviousShowsTheSavedCarsPredecessorAndHidesTheLeavingCar ()
	{
		PlayerPrefs.SetInt ("SelectedPlayerCar", 3);
		// 60 370 is the previous button; starting from saved car 3, the car shown afterwards and
		// the saved number should both be 2.
		Play ("carGarageScene", "send target1 OnCollisionEnter", "click 60 370", "send target2 OnCollisionEnter");
		Assert.True (Object ("car2").activeSelf);
		Assert.False (Object ("car3").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedPlayerCar"));
	}

	[Fact]
	public void GarageNextAndPreviousWaitForTheCarToReachTarget1 ()
	{
		PlayerPrefs.SetInt ("SelectedPlayerCar", 3);
		// Without a target1 hit, both clicks still play the button sound but change no car.
		string output = Play ("carGarageScene", "click 950 370", "click 60 370");
		Assert.Equal (2, Count (output, ButtonSound));
		Assert.False (Object ("car2").activeSelf);
		Assert.False (Object ("car4").activeSelf);
		Assert.False (Object ("target1").collider.isTrigger);
	}

	[Fact]
	public void GarageDrawsNoButtonPastEitherEndAndBackOpensTheMainMenu ()
	{
		Play ("carGarageScene");
		// Frames stops on the first frame that loads nothing, so drawn holds that frame's second
		// OnGUI pass over the new scene.
		Assert.DoesNotContain (Engine.drawn, d => d.Contains ("previousButtonStyle"));
		// PlayerPrefs outlives Program.Start, so this value reaches the garage loaded next.
		PlayerPrefs.SetInt ("SelectedPlayerCar", 6);
		Play ("carGarageScene");
		Assert.DoesNotContain (Engine.drawn, d => d.Contains ("nextButtonStyle"));
		Play (null, "click 200 700");
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void GarageForgetsATarget2HitFromAnEarlierVisit ()
	{
		PlayerPrefs.SetInt ("SelectedPlayerCar", 6);
		// Left true as if by an earlier garage visit; Program.Start does not clear it.
		GarageTarget2Controller_Script1.setTriggerOFF = true;
		string output = Play ("carGarageScene", "look");
		// Engine logs a script's exception as its type name and message instead of throwing, so a
		// failure shows only as text containing Exception.
		Assert.DoesNotContain ("Exception", output);
		Assert.True (Object ("car6").activeSelf);
	}

	[Fact]
	public void GarageCarDrivesFromItsWheelsAndFreezesDead ()
	{
		Play ("carGarageScene", "look");
		GarageCar_Script car = Object ("car1").GetComponent<GarageCar_Script> ();
		// Nothing here spins wheels or moves bodies, so the test sets rpm and velocity directly
		// and lets one Update of GarageCar_Script react.
		car.FrontLeftWheel.rpm = 400;
		car.FrontRightWheel.rpm = 600;
		car.rigidbody.velocity = new Vector3 (0, 0, 200);
		Play (null, "look");
		Assert.Equal (0, car.CurrentGear);
		Assert.Equal (500f, car.FrontLeftWheel.motorTorque);
		Assert.Equal (500f, car.FrontRightWheel.motorTorque);
		Assert.Equal (0.75f, car.rigidbody.drag);
		car.rigidbody.velocity = new Vector3 (0, 0, 100);
		GarageCar_Script.freezeCar = true;
		Play (null, "look", "look");
		Assert.Equal (0.1f, car.rigidbody.drag);
		Assert.Equal (0f, car.FrontLeftWheel.motorTorque);
		// 126 is 2 + 4 + 8 + 16 + 32 + 64, every freeze flag of RigidbodyConstraints set together.
		Assert.Equal ((RigidbodyConstraints)126, car.rigidbody.constraints);
		GarageCar_Script.freezeCar = false;
		Play (null, "look");
		Assert.Equal (RigidbodyConstraints.None, car.rigidbody.constraints);
		Assert.Equal (2.5f, GarageCar_Script.speedFactor);
	}

	[Fact]
	public void GarageCarShiftsUpAtMaxRpmAndDownAtMinRpm ()
	{
		Play ("carGarageScene", "look");
		GarageCar_Script car = Object ("car1").GetComponent<GarageCar_Script> ();
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 1200;
		Play (null, "look");
		Assert.Equal (2, car.CurrentGear);
		car.CurrentGear = 4;
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 500;
		Play (null, "look");
		Assert.Equal (1, car.CurrentGear);
	}

	[Fact]
	public void LevelSelectLocksLevels2To4AndStartsLevel1ThroughLoading ()
	{
		// LevelController then loadingScene then gamePlayScene 1 are all loaded inside this one
		// Play, since Frames loops while a load is pending.
		Play ("levelScene", "click 200 200");
		Assert.Equal (0, PlayerPrefs.GetInt ("Level2Unlocked"));
		// HasKey shows the key was written even though GetInt on it reads 0.
		Assert.True (PlayerPrefs.HasKey ("Level4Unlocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNumer"));
		Assert.Equal ("gamePlayScene 1", Application.loadedLevelName);
		Play ("levelScene", "click 50 70");
		Assert.Equal ("carGarageScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectIgnoresALockedLevelAndOpensAnUnlockedOne ()
	{
		Play ("levelScene", "click 700 200");
		Assert.Equal ("levelScene", Application.loadedLevelName);
		// Three lock textures in the last pass means levels 2 to 4 are drawn locked.
		Assert.Equal (3, Engine.drawn.FindAll (d => d.Contains ("lockLevelTexture")).Count);
		PlayerPrefs.SetInt ("Level2Unlocked", 1);
		Play (null, "look");
		Assert.Equal (2, Engine.drawn.FindAll (d => d.Contains ("lockLevelTexture")).Count);
		Play (null, "click 700 200");
		Assert.Equal ("gamePlayScene 2", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingOpensTheStoredLevelAndNothingForAnUnknownNumber ()
	{
		PlayerPrefs.SetInt ("LevelNumer", 3);
		Play ("loadingScene");
		Assert.Equal ("gamePlayScene 3", Application.loadedLevelName);
		PlayerPrefs.SetInt ("LevelNumer", 7);
		// Program registers only gamePlayScene 1 to 4, so for 7 Application.LoadLevel logs that
		// the scene couldn't be loaded and loadedLevelName stays loadingScene.
		Assert.Contains ("couldn't be loaded", Play ("loadingScene"));
		Assert.Equal ("loadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesBackOpensTheMainMenu ()
	{
		Play ("moreGamesScene", "click 150 700");
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMutesAndStopsTheRaceAndResumeRestoresIt ()
	{
		Play ("gamePlayScene 1");
		// buttonSound is the static set in StartUpSoundController_Script.Start; 0.5 differs from
		// the starting 1 so the resume check below shows EVolume was restored from it, while
		// LVolume stays 0.
		StartUpSoundController_Script.buttonSound.volume = 0.5f;
		string output = Play (null, "click 950 200", "look");
		Assert.Contains (ButtonSound, output);
		Assert.True (PauseController_Script.paused);
		Assert.True (PlayerCar_Script.disableControls);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, SoundController_Script.EVolume);
		Assert.Equal (0f, SoundController_Script.LVolume);
		Play (null, "click 700 150");
		Assert.False (PauseController_Script.paused);
		Assert.False (PlayerCar_Script.disableControls);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0.5f, SoundController_Script.EVolume);
		Assert.Equal (0f, SoundController_Script.LVolume);
	}

	[Fact]
	public void PauseReplayReloadsTheLevelAndMainMenuReturnsWithTheMenuMusic ()
	{
		PlayerPrefs.SetInt ("LevelNumer", 2);
		string output = Play ("gamePlayScene 2", "click 950 200", "click 700 250");
		// Program.Frames prints a loaded line for each scene load, so this shows replay went
		// through loadingScene.
		Assert.Contains ("loaded loadingScene", output);
		Assert.Equal ("gamePlayScene 2", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (PlayerCar_Script.disableControls);
		output = Play (null, "click 950 200", "click 700 320");
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Assert.Equal (1, Count (output, Music));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, SoundController_Script.EVolume);
	}

	[Fact]
	public void PauseButtonIsGoneWhileControlsAreDisabled ()
	{
		// With controls disabled the pause button is not drawn, so the click hits nothing and the
		// last pass drew nothing at all.
		PlayerCar_Script.disableControls = true;
		Play ("gamePlayScene 1", "click 950 200");
		Assert.False (PauseController_Script.paused);
		Assert.Empty (Engine.drawn);
	}

	[Fact]
	public void AdsAreConfiguredRequestedAndShownAndCallbacksLogTheirArgument ()
	{
		string output = Play ("mainMenuScene");
		Assert.Matches ("smart wall ad requested for app APP_ID_PLACEHOLDER\\s+.*cached smart wall ad shown.*\\s+.*banner 360 ad requested", output);
		// Calls the method directly, without running any frame.
		output = Capture (CallAirpush.SmartWall);
		Assert.Matches ("smart wall ad requested.*\\s+.*cached smart wall ad shown", output);
		// Program.Run splits a line into at most four words, so the fourth word reaches each
		// callback as its string argument through SendMessage.
		foreach (string callback in new[] { "noAdAvailableListener", "onAdCached", "onAdError", "onSDKIntegrationError",
			"onSmartWallAdClosed", "onSmartWallAdShowing", "onAdClickListener", "onAdExpandedListner", "onAdLoadedListener",
			"onAdLoadingListener", "onCloseListener", "onErrorListener" })
			Assert.Contains ("Publisher Call back called:" + callback + "-arg", Play (null, "send CallAirpush " + callback + " " + callback + "-arg"));
	}

	[Fact]
	public void SoundObjectIsKeptOverLoadsAndPlaysTheMenuMusicOnceBackFromARace ()
	{
		// Set as if coming back from a race, so the menu music should play once and the flag be
		// cleared.
		MainMenuController_Script.isFromGamePlay = true;
		string output = Play ("mainMenuScene", "click 700 220", "click 200 700");
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Assert.Equal (2, Count (output, ButtonSound));
		Assert.Equal (1, Count (output, Music));
		Assert.False (MainMenuController_Script.isFromGamePlay);
		// The sound object is made once in Program.Start and kept by DontDestroyOnLoad, so the
		// scene loads between must not leave a second copy.
		Assert.Single (Engine.objects, o => o.name == "StartUpSoundController");
	}

	[Fact]
	public void ClicksLandOnTheScaledButtonsOnABiggerScreen ()
	{
		Play ("mainMenuScene");
		Screen.width = 2048;
		Screen.height = 1536;
		// The screen doubles after the menu loaded; GUI maps a rect as x * scale.x + position.x,
		// so the test expects the button hit at 700 220 before to move to 1400 440 now.
		Play (null, "click 700 220");
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Play (null, "click 1400 440");
		Assert.Equal ("carGarageScene", Application.loadedLevelName);
	}
}
