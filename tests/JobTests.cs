/*
 * Checks with xUnit, through Host, that the menu and race buttons load the expected scenes, and
 * that pickups, finish lines, crashes and headings change the shared static state, the screen and
 * the log as expected. Play starts Host once, so each test begins in whatever scene the last one
 * left; most press Back first. Do captures standard output during the actions, so a test can
 * search the log for what the game and host wrote. Tests set GlobalGui and GlobalBike fields
 * directly and reset several of them at the end, because later tests read them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's host: its scenes, its actions, a frame after each.
static class Play {

	/// <summary>
	/// A static constructor runs once, before the first use of Play, so the menu is loaded before
	/// any test's first action.
	/// </summary>
	static Play () {
		Host.Start();
	}

	// Takes the player's actions and returns what the game logged meanwhile.
	public static string Do (params string[] actions) {
		StringWriter log = new StringWriter();
		// Restored in finally, so output returns to the real console even if an action throws.
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try {
			foreach (string action in actions)
				Host.Act(action);
		}
		finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static bool Shows (string panel) {
		// The padding lets a name match only as a whole space-separated word of the screen.
		return (" " + Host.Screen() + " ").Contains(" " + panel + " ");
	}
}

public class JobTests {

	[Fact]
	public void MainMenuButtonsLoadTheirScenesAndRequestAnInterstitial () {
		string[] buttons = {"Championship", "QuickRace", "Options", "Back"};
		string[] scenes = {"SelectionChampion", "SelectionQuick", "Options", "MainMenu"};
		for (int i = 0; i < buttons.Length; i++) {
			// Each round first reaches SelectionQuick through QuickRace, whatever scene the
			// previous round left.
			string log = Play.Do("QuickRace", buttons[i]);
			Assert.Equal(scenes[i], Application.loadedLevelName);
			// The button's name must be the last line logged before the ad request, and the ad
			// request the very last line.
			Assert.EndsWith(buttons[i] + "\nAdManager: interstitial requested\n", log);
		}
		string moreGames = Play.Do("MoreGames");
		// MoreGames is expected to open the store page, log its name and request an ad, while the
		// scene stays the same.
		Assert.Contains("Opens https://play.google.com/store/apps/developer?id=Mitato\nMoreGames\nAdManager: interstitial requested", moreGames);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameServicesConnectsOnItsSceneShowsItsUiAndDisconnectsOnQuit () {
		// Back loads MainMenu, the scene set as levelToConnect in Host.Start.
		Play.Do("QuickRace", "Back");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Contains("achievements shown", Play.Do("Achievements"));
		Assert.Contains("leaderboards shown", Play.Do("Leaderboards"));

		Application.Quit();
		Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.state);
		// Not connected: the button connects instead of showing.
		Assert.DoesNotContain("shown", Play.Do("Leaderboards"));
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);

		GameObject services = ((GameServices)UnityEngine.Object.FindObjectOfType(typeof(GameServices))).gameObject;
		// Broadcast skips inactive objects, so the Quit below no longer disconnects and the
		// buttons log nothing from the service.
		services.SetActive(false);
		Application.Quit();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.DoesNotContain("Google Play Games", Play.Do("Achievements", "Leaderboards"));
		// FindObjectOfType searches only active objects, so later tests need the object active
		// again.
		services.SetActive(true);
	}

	[Fact]
	public void SelectionScreenShowsTheChosenPanelAndTheModesButtons () {
		GlobalGui.currentRiderTexture = 0;
		GlobalGui.currentBikeTexture = 0;
		Play.Do("Back", "QuickRace");
		Assert.Equal("SelectionQuick | panel Any | RiderSelection Buttons Go", Host.Screen());
		Play.Do("Moto");
		Assert.Equal("SelectionQuick | panel Any | BikeSelection Buttons Go", Host.Screen());
		// The Championship stage panel is expected to show Msg, not Buttons and Go.
		Play.Do("Back", "Championship", "Stage");
		Assert.Equal("SelectionChampion | panel Any | LevelSelection Msg", Host.Screen());

		GlobalGui.PilotMainMsg = true;
		GlobalGui.BikeMainMsg = true;
		Play.Do("OkMsgUnlock");
		Assert.False(GlobalGui.PilotMainMsg || GlobalGui.BikeMainMsg);
	}

	[Fact]
	public void LockedRiderOrBikeShowsLockAndFallsBackToZeroOnStage () {
		// Nothing saved yet: riders up to 1 and bikes up to 2 are open.
		Play.Do("Back", "QuickRace");
		// No action follows, so Shows sees the frame that ran with rider 0; the checks after press
		// Rider or Moto, which runs a frame with the new texture.
		GlobalGui.currentRiderTexture = 1;
		Assert.True(Play.Shows("Go") && !Play.Shows("Lock"));
		GlobalGui.currentRiderTexture = 2;
		Play.Do("Rider");
		Assert.True(Play.Shows("Lock") && !Play.Shows("Go"));
		GlobalGui.currentBikeTexture = 2;
		Play.Do("Moto");
		Assert.True(Play.Shows("Go") && !Play.Shows("Lock"));
		GlobalGui.currentBikeTexture = 3;
		Play.Do("Moto");
		Assert.True(Play.Shows("Lock") && !Play.Shows("Go"));

		// A locked rider or bike is expected to fall back to 0 when Stage is pressed.
		Play.Do("Stage");
		Assert.Equal(0, GlobalGui.currentRiderTexture);
		Assert.Equal(0, GlobalGui.currentBikeTexture);

		// With 3 and 5 saved as the unlock limits, rider 3 and bike 5 are expected to stay
		// selected.
		Play.Do("pref RiderUnlock 3", "pref BikeUnlock 5");
		GlobalGui.currentRiderTexture = 3;
		GlobalGui.currentBikeTexture = 5;
		Play.Do("Rider");
		Assert.True(Play.Shows("Go"));
		Play.Do("Moto", "Stage");
		Assert.Equal(3, GlobalGui.currentRiderTexture);
		Assert.Equal(5, GlobalGui.currentBikeTexture);
		// Saves the opening limits back for later tests.
		Play.Do("pref RiderUnlock 1", "pref BikeUnlock 2");
	}

	[Fact]
	public void BikeTexturePicksTheMesh () {
		// Tested at the band edges: textures up to 2 give mesh 0, 3 to 5 give mesh 1, and 6 or
		// more give mesh 2.
		int[] textures = {-1, 2, 3, 5, 6, 9};
		int[] meshes = {0, 0, 1, 1, 2, 2};
		for (int i = 0; i < textures.Length; i++) {
			GlobalGui.currentBikeTexture = textures[i];
			Assert.Equal(meshes[i], GlobalGui.currentBikeMesh);
		}
		GlobalGui.currentBikeTexture = 0;
	}

	[Fact]
	public void StageButtonsLoadTheTracksStage () {
		// With track index 2, each stage button is expected to load track "03", e.g. Stage4 loads
		// "03-04".
		GlobalGui.currentStage = 2;
		for (int stage = 1; stage <= 5; stage++) {
			Play.Do("Back", "Stage" + stage);
			Assert.Equal("03-0" + stage, Application.loadedLevelName);
		}
		GlobalGui.currentStage = 0;
	}

	[Fact]
	public void OilPickupCountsRaisesItsEventVanishesAndVibrates () {
		int raised = 0;
		EventManager.ActivatorEventHandler count = delegate { raised++; };
		EventManager.OnOilGet += count;
		// Starts at 7, and the expected 1 shows that the race load resets the count before the
		// pickup.
		GlobalBike.OilsGets = 7;
		string log = Play.Do("pref Vibration 1", "Back", "Stage1", "hit Oil");
		Assert.Equal(1, GlobalBike.OilsGets);
		Assert.Equal(1, raised);
		Assert.Contains("The phone vibrates", log);

		Assert.DoesNotContain("vibrates", Play.Do("pref Vibration 0", "hit Oil"));
		Play.Do("pref Vibration 1", "hit Oil");
		// A race has three pickups, so a fourth hit finds no live Oil trigger.
		Assert.Contains("No Oil left", Play.Do("hit Oil"));
		Assert.Equal(3, GlobalBike.OilsGets);
		// The event is static and outlives the test, so the handler is removed here.
		EventManager.OnOilGet -= count;

		// Another tag entering a pickup does nothing.
		Play.Do("Retry");
		GameObject other = new GameObject("Other");
		other.tag = "Winner";
		Collider collider = other.AddComponent<Collider>();
		((GetOils)UnityEngine.Object.FindObjectOfType(typeof(GetOils))).gameObject.SendMessage("OnTriggerEnter", collider);
		Assert.Equal(0, GlobalBike.OilsGets);
		// All three pickups survived the Winner-tagged touch, so only the fourth hit reports none
		// left.
		Assert.Contains("Oil left", Play.Do("hit Oil", "hit Oil", "hit Oil", "hit Oil"));
	}

	[Fact]
	public void WonRaceSavesTheNextLevelAndReachesTheLeaderboard () {
		// Stage3 at track index 1 loads "02-03", so the saved next level is "02-04".
		GlobalGui.currentStage = 1;
		Play.Do("Back", "Stage3", "hit Oil", "hit Oil", "hit Oil", "wait 10");
		string log = Play.Do("hit Winner");
		Assert.Equal(Enums.GuiPanels.Win, GlobalGui.currentPanel);
		Assert.Equal("02-04", PlayerPrefs.GetString("CurrentLevel"));
		// 10 s of waiting and a frame after each of the five actions since the race began.
		Assert.Contains("score 10100 submitted to leaderboard7", log);
		Assert.DoesNotContain("achievement", log);

		// The last stage of the last track is expected to save "04-01" and to report an
		// achievement.
		GlobalGui.currentStage = 2;
		log = Play.Do("Stage5", "hit Oil", "hit Oil", "hit Oil", "hit Winner");
		Assert.Equal("04-01", PlayerPrefs.GetString("CurrentLevel"));
		Assert.Contains("submitted to leaderboard14", log);
		Assert.Contains("achievement achievement3 reported", log);

		// With two of the three pickups, Winner is expected to give Lose, with no score and no
		// change to the saved level.
		log = Play.Do("Retry", "hit Oil", "hit Oil", "hit Winner");
		Assert.Equal(Enums.GuiPanels.Lose, GlobalGui.currentPanel);
		Assert.DoesNotContain("submitted", log);
		Assert.Equal("04-01", PlayerPrefs.GetString("CurrentLevel"));
		GlobalGui.currentStage = 0;
	}

	[Fact]
	public void CrashShowsLoseAfterItsDelayAndEndsWithTheRace () {
		// Resume clears any panel left over; the crash's Lose panel is expected between 1.8 and
		// 1.9 seconds after the hit.
		Play.Do("Back", "Stage1", "Resume", "hit Killer", "wait 1.8");
		Assert.True(GlobalBike.KillBike);
		Assert.Equal(Enums.GuiPanels.Any, GlobalGui.currentPanel);
		Play.Do("wait 0.1");
		Assert.Equal(Enums.GuiPanels.Lose, GlobalGui.currentPanel);

		GlobalBike.Crash = true;
		Play.Do("Retry");
		Assert.False(GlobalBike.KillBike || GlobalBike.Crash);

		// The race's handlers are gone with it.
		Play.Do("Back", "Resume");
		EventManager.CastWinBike();
		GlobalBike.KillBike = true;
		Play.Do("wait 2");
		Assert.Equal(Enums.GuiPanels.Any, GlobalGui.currentPanel);
	}

	[Fact]
	public void WrongWayIconBlinksUntilTheHeadingIsRight () {
		// With bike texture 4, the test expects icon 1 to show and icon 0 to stay hidden.
		GlobalGui.currentBikeTexture = 4;
		Play.Do("Back", "Stage1", "turn 90", "wait 1.9");
		Assert.False(Play.Shows("BadDirIcon1"));
		Play.Do("wait 0.2");
		Assert.True(Play.Shows("BadDirIcon1") && !Play.Shows("BadDirIcon0"));
		// The icon is expected to blink: hidden after 1.2 more seconds, shown again after 0.75.
		Play.Do("wait 1.2");
		Assert.False(Play.Shows("BadDirIcon1"));
		Play.Do("wait 0.75");
		Assert.True(Play.Shows("BadDirIcon1"));
		Play.Do("turn 270", "wait 1.3");
		Assert.False(Play.Shows("BadDirIcon1"));
		Play.Do("wait 3");
		Assert.False(Play.Shows("BadDirIcon1"));
		GlobalGui.currentBikeTexture = 0;
	}

	[Fact]
	public void WrongWayWindowAndTimer () {
		// Around the start heading of 270, 185 and 355 count as wrong, while 186 and 354 do not.
		float[] headings = {185, 186, 354, 355};
		bool[] wrong = {true, false, false, true};
		for (int i = 0; i < headings.Length; i++) {
			Play.Do("Back", "Stage1", "turn " + headings[i], "wait 2.1");
			Assert.Equal(wrong[i], Play.Shows("BadDirIcon0"));
		}
		// A right heading restarts the timer.
		Play.Do("Retry", "turn 90", "wait 1.5", "turn 270", "turn 90", "wait 1.5");
		// Together the two 1.5 second spells pass TimeToWait of 2, but the right heading between
		// them restarts the count.
		Assert.False(Play.Shows("BadDirIcon0"));
	}

	[Fact]
	public void HudShowsTheBikesRoundedValues () {
		// The HUD is expected to show speed 87.5 as 88 and RPM 4200.4 as 4200, and powerShift 50
		// of 100 as fill 0.5.
		Play.Do("Back", "Stage1", "drive 87.5 4200.4 3 50");
		Assert.EndsWith("| speed 88 rpm 4200 gear 3 nitro 0.5", Host.Screen());
	}

	[Fact]
	public void InRaceButtonsSetPanelsReloadAndRaiseEvents () {
		GlobalGui.currentStage = 0;
		Play.Do("Back", "Stage2");
		// Set to 0 to check that Pause is expected to leave the time scale at 1.
		Time.timeScale = 0;
		Play.Do("Pause");
		Assert.Equal(Enums.GuiPanels.Pause, GlobalGui.currentPanel);
		Assert.Equal(1, Time.timeScale);
		Play.Do("Resume");
		Assert.Equal(Enums.GuiPanels.Any, GlobalGui.currentPanel);

		Play.Do("hit Oil", "Retry");
		Assert.Equal("01-02", Application.loadedLevelName);
		Assert.Equal(0, GlobalBike.OilsGets);

		// OkMsg is expected to save the current level's name under MsgSaw and clear the panel.
		Play.Do("Pause", "OkMsg");
		Assert.Equal("01-02", PlayerPrefs.GetString("MsgSaw"));
		Assert.Equal(Enums.GuiPanels.Any, GlobalGui.currentPanel);

		string raised = "";
		EventManager.ActivatorEventHandler go = delegate { raised += "Go "; };
		EventManager.ActivatorEventHandler izq = delegate { raised += "Izq "; };
		EventManager.ActivatorEventHandler der = delegate { raised += "Der "; };
		EventManager.ActivatorEventHandler cam = delegate { raised += "Cam "; };
		// Pressed before subscribing, so these presses add nothing to raised.
		Play.Do("Go", "Izq", "Der", "Cam");
		EventManager.OnGo += go;
		EventManager.OnIzq += izq;
		EventManager.OnDer += der;
		EventManager.OnPressCam += cam;
		string log = Play.Do("Go", "Izq", "Der");
		Assert.Contains("interstitial", log);
		Assert.DoesNotContain("interstitial", Play.Do("Cam"));
		EventManager.OnGo -= go;
		EventManager.OnIzq -= izq;
		EventManager.OnDer -= der;
		EventManager.OnPressCam -= cam;
		// Each handler ran once, in the order pressed.
		Assert.Equal("Go Izq Der Cam ", raised);
	}

	[Fact]
	public void NextGoesToTheNextStageOrTrackOrMainMenu () {
		// Stage2 at track 0 leads to "01-03", Stage5 at track 0 to "02-01", and Stage5 at the last
		// track back to MainMenu.
		string[] from = {"Stage2", "Stage5", "Stage5"};
		int[] stage = {0, 0, 2};
		string[] to = {"01-03", "02-01", "MainMenu"};
		for (int i = 0; i < from.Length; i++) {
			GlobalGui.currentStage = stage[i];
			Play.Do("Back", from[i], "Next");
			Assert.Equal(to[i], Application.loadedLevelName);
		}
		GlobalGui.currentStage = 0;
	}
}
