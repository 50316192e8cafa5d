// Plays the host's part for the game's scripts, as the Unity engine, the scenes' files and the player
// would: it builds the build's scenes as their objects, reads the player's actions from standard
// input, one a line, runs a frame after each and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the scene in play between actions: each builder below resets these statics through
/// NewScene, and Act and Screen read them.
/// </summary>
public static class Host {

	/// <summary>
	/// The current scene's GuiManager; Act calls its methods by name, and NewScene replaces it
	/// whenever a scene is built.
	/// </summary>
	static GuiManager gui;
	/// <summary>
	/// Set only by Race; it stays null in menu scenes, and Act checks this before hit, turn and
	/// drive.
	/// </summary>
	static GameObject bike;
	static GuiInfo info;
	// The panel objects and icons the scene can show or hide.
	static List<GameObject> shown = new List<GameObject>();
	/// <summary>
	/// Hit searches these by tag; an entry whose object was destroyed compares equal to null, hence
	/// the null check in Hit.
	/// </summary>
	static List<GameObject> triggers = new List<GameObject>();

	public static void Start () {
		// LoadLevel destroys every object not marked kept and then runs the builder registered
		// here; both menu scenes get only a GuiManager.
		Application.AddLevel("MainMenu", NewScene);
		Application.AddLevel("Options", NewScene);
		Application.AddLevel("SelectionChampion", delegate { Selection(Enums.GameMode.Championship); });
		Application.AddLevel("SelectionQuick", delegate { Selection(Enums.GameMode.QuickRace); });
		// Registers fifteen race scenes named by track and stage, e.g. track 2, stage 4 gives
		// "02-04"; all share the Race builder.
		for (int track = 1; track <= 3; track++)
			for (int stage = 1; stage <= 5; stage++)
				Application.AddLevel("0" + track + "-0" + stage, Race);

		// Inactive until its IDs are set, so that Awake hands them on.
		GameObject services = new GameObject("GameServices");
		services.SetActive(false);
		GameServices gs = services.AddComponent<GameServices>();
		gs.levelToConnect = "MainMenu";
		// Gives achievement0 to achievement3 and leaderboard0 to leaderboard14, the names the
		// tests look for in the log.
		gs.AchievementsIDs = IDs("achievement", 4);
		gs.LeaderboardsIDs = IDs("leaderboard", 15);
		services.SetActive(true);
		// Run(0) still runs one frame, since Run takes at least one, so components added so far
		// get Start before the first load.
		Time.Run(0);
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Builds kind followed by 0 to count-1, e.g. IDs("leaderboard", 15) ends with "leaderboard14".
	/// </summary>
	static List<string> IDs (string kind, int count) {
		List<string> ids = new List<string>();
		for (int i = 0; i < count; i++)
			ids.Add(kind + i);
		return ids;
	}

	/// <summary>
	/// Every builder starts here, clearing what the previous scene left, whose objects LoadLevel
	/// has already destroyed.
	/// </summary>
	static void NewScene () {
		shown.Clear();
		triggers.Clear();
		bike = null;
		info = null;
		gui = new GameObject("GuiManager").AddComponent<GuiManager>();
	}

	/// <summary>
	/// A new object starts active; Screen lists it by name for as long as it stays active.
	/// </summary>
	static GameObject Panel (string name) {
		GameObject go = new GameObject(name);
		shown.Add(go);
		return go;
	}

	/// <summary>
	/// Named and tagged alike so Hit finds it by tag; its Collider is what Hit hands to the bike's
	/// handlers.
	/// </summary>
	static GameObject Trigger (string tag) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.AddComponent<Collider>();
		triggers.Add(go);
		return go;
	}

	/// <summary>
	/// AddComponent runs Awake and OnEnable at once on an active object, so the panels and initial
	/// mode set below are in place only by Start.
	/// </summary>
	static void Selection (Enums.GameMode mode) {
		NewScene();
		ChangeSelection selection = new GameObject("ChangeSelection").AddComponent<ChangeSelection>();
		selection.RiderSelection = Panel("RiderSelection");
		selection.BikeSelection = Panel("BikeSelection");
		selection.LevelSelection = Panel("LevelSelection");
		selection.Buttons = Panel("Buttons");
		selection.Msg = Panel("Msg");
		selection.Go = Panel("Go");
		selection.Lock = Panel("Lock");
		selection.InitSelection = Enums.ModeSelection.Rider;
		selection.InitMode = mode;
	}

	static void Race () {
		NewScene();
		bike = new GameObject("Bike");
		bike.tag = "Player";
		bike.transform.eulerAngles = new Vector3(0, 270, 0);
		bike.AddComponent<Collider>();
		BikeControl control = bike.AddComponent<BikeControl>();
		bike.AddComponent<CrasherBike>();

		info = new GameObject("GuiInfo").AddComponent<GuiInfo>();
		info.Speed = new GameObject("Speed").AddComponent<UILabel>();
		info.RPM = new GameObject("RPM").AddComponent<UILabel>();
		info.Gear = new GameObject("Gear").AddComponent<UILabel>();
		info.NitroBar = new GameObject("NitroBar").AddComponent<UISprite>();
		info.bkScript = control;

		ErrorDir errorDir = new GameObject("ErrorDir").AddComponent<ErrorDir>();
		errorDir.TimeToWait = 2;
		errorDir.Bikes = new Transform[] {bike.transform, bike.transform, bike.transform};
		// Created through Panel so Screen reports each icon while it is active.
		errorDir.IconBadDir = new GameObject[] {Panel("BadDirIcon0"), Panel("BadDirIcon1"), Panel("BadDirIcon2")};
		// The scene's icons start hidden.
		foreach (GameObject icon in errorDir.IconBadDir)
			icon.SetActive(false);

		for (int i = 0; i < 3; i++) {
			// Each Oil trigger is a child of its pickup, so destroying the pickup destroys the
			// trigger too and Hit then skips it.
			GameObject pickup = new GameObject("OilPickup" + i);
			GameObject oil = Trigger("Oil");
			oil.transform.parent = pickup.transform;
			oil.AddComponent<GetOils>();
		}
		Trigger("Killer");
		Trigger("Winner");
	}

	// Takes one action of the player's, then runs a frame.
	public static void Act (string line) {
		// RemoveEmptyEntries drops repeated spaces, and a blank line gives the empty word, which
		// no branch matches.
		string[] words = line.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
		string word = words.Length > 0 ? words[0] : "";
		try {
			// DeclaredOnly keeps inherited members, such as SendMessage, from counting as buttons;
			// a method needing arguments throws here, because none are passed.
			MethodInfo button = typeof(GuiManager).GetMethod(word, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			// DoNotWrapExceptions lets the catch below report the game's own exception message
			// instead of a TargetInvocationException.
			if (button != null)
				button.Invoke(gui, BindingFlags.DoNotWrapExceptions, null, null, null);
			else if (word == "pref")
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			else if (word == "wait")
				Time.Run(float.Parse(words[1]));
			else if (bike == null && (word == "hit" || word == "turn" || word == "drive"))
				Console.WriteLine("No bike in this scene");
			else if (word == "hit")
				Hit(words[1]);
			else if (word == "turn")
				bike.transform.eulerAngles = new Vector3(0, float.Parse(words[1]), 0);
			else if (word == "drive") {
				BikeControl control = bike.GetComponent<BikeControl>();
				control.speed = float.Parse(words[1]);
				control.motorRPM = float.Parse(words[2]);
				control.currentGear = int.Parse(words[3]);
				control.powerShift = float.Parse(words[4]);
			}
			else
				Console.WriteLine("Unknown action: " + line);
			// A frame follows every action that doesn't throw, unknown ones included; "wait 10"
			// therefore runs 500 frames and then this one more.
			Time.Run(0);
		}
		catch (Exception e) {
			// A missing or unparsable argument, e.g. "wait" alone, ends here, and no frame is run
			// for it.
			Console.WriteLine("Can't " + line + ": " + e.Message);
		}
	}

	// The physics tells both colliders that the bike entered the trigger.
	static void Hit (string tag) {
		foreach (GameObject trigger in triggers) {
			if (trigger != null && trigger.tag == tag) {
				// The bike's handlers run first, then the trigger's; the return below limits each
				// hit to one trigger.
				bike.SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
				trigger.SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
				return;
			}
		}
		Console.WriteLine("No " + tag + " left in this scene");
	}

	public static string Screen () {
		// Scene name, GlobalGui's panel, then the active panels in creation order, e.g.
		// "SelectionQuick | panel Any | RiderSelection Buttons Go".
		string screen = Application.loadedLevelName + " | panel " + GlobalGui.currentPanel + " |";
		foreach (GameObject go in shown)
			if (go.activeSelf)
				screen += " " + go.name;
		// Only Race sets info, so the HUD part appears only in race scenes.
		if (info != null)
			screen += " | speed " + info.Speed.text + " rpm " + info.RPM.text + " gear " + info.Gear.text + " nitro " + info.NitroBar.fillAmount;
		return screen;
	}
}

class Program {

	static void Main () {
		Host.Start();
		Console.WriteLine(Host.Screen());
		string line;
		// Each line of input is one action, followed by a screen print, until input ends.
		while ((line = Console.ReadLine()) != null) {
			Host.Act(line);
			Console.WriteLine(Host.Screen());
		}
		// Sends OnApplicationQuit to every active object once input ends.
		Application.Quit();
	}
}
