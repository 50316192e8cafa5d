/*
 * Holds the handlers that UI buttons call: scene navigation by name, selection choices written to
 * GlobalGui, race controls raised as EventManager events, and panel changes. Every handler except
 * Cam ends by calling Singletone<AdManager>.instance.mostrar_interstitial(), which creates an
 * AdManager object if the scene has none. The stage and next-level handlers build scene names as
 * "0T-0S" (track, then stage), which relies on both numbers being single digits.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Time.timeScale persists across scene loads, so this scene resets it to 1 when it starts.
        Time.timeScale = 1;
    }
	
    public void Championship ()  {
		Application.LoadLevel("SelectionChampion");
        Debug.Log("Championship");
        Singletone<AdManager>.instance.mostrar_interstitial();
        
    }

    public void QuickRace () {
		Application.LoadLevel("SelectionQuick");
        Debug.Log("QuickRace");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Options () {
		Application.LoadLevel("Options");
        Debug.Log("Options");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void MoreGames () {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Mitato");
        Debug.Log("MoreGames");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Achievements () {
		GlobalServices.CastShowAchievements();
        Debug.Log("Achievements");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Leaderboards () {
		GlobalServices.CastShowLeaderboards();
        Debug.Log("Leaderboards");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    
    public void OkMsgUnlock () {
		GlobalGui.PilotMainMsg = false;
		GlobalGui.BikeMainMsg = false;
        Debug.Log("OkMsgUnlock");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Back () {
		Application.LoadLevel("MainMenu");
        Debug.Log("Back");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Rider () {
        GlobalGui.currentSelection = Enums.ModeSelection.Rider;
        Debug.Log("Rider");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    public void Moto () {
		GlobalGui.currentSelection = Enums.ModeSelection.Moto;
        Debug.Log("Moto");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    public void Stage () {
		GlobalGui.currentSelection = Enums.ModeSelection.Stage;
        Debug.Log("Stage");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Stage1 () {
		// currentStage is zero-based: a value of 0 loads "01-01" and a value of 2 loads "03-01".
		Application.LoadLevel("0"+(GlobalGui.currentStage+1)+"-01");
        Debug.Log("Stage1");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    public void Stage2 () {
		Application.LoadLevel("0"+(GlobalGui.currentStage+1)+"-02");
        Debug.Log("Stage2");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Stage3()
    {    
        Application.LoadLevel("0" + (GlobalGui.currentStage + 1) + "-03");    
        Debug.Log("Stage3");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Stage4()
    {    
        Application.LoadLevel("0" + (GlobalGui.currentStage + 1) + "-04");    
        Debug.Log("Stage4");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Stage5()
    {    
        Application.LoadLevel("0" + (GlobalGui.currentStage + 1) + "-05");    
        Debug.Log("Stage5");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Go () {		
		// Go, Izq and Der only raise events; what they do depends on the subscribers.
		EventManager.CastGo();
        Debug.Log("Go");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Izq () {
		EventManager.CastIzq();
        Debug.Log("Izq");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Der () {
		EventManager.CastDer();
        Debug.Log("Der");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Pause () {
		// Setting currentPanel runs its setter, which sets the time scale to 1.
		GlobalGui.currentPanel = Enums.GuiPanels.Pause;
        Debug.Log("Pause");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    
    public void Resume () {
		GlobalGui.currentPanel = Enums.GuiPanels.Any;
        Debug.Log("Resume");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    
    public void Retry () {
		// Reloads the current scene by name, which runs the bike's Awake again and restarts its
		// timer.
		Application.LoadLevel( Application.loadedLevelName);
        Debug.Log("Retry");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }
    
    public void Next () {
		string Trac = Application.loadedLevelName[1].ToString();
		string Stage = Application.loadedLevelName[4].ToString();		
		// After stage 5, the first stage of the next track loads if it is in the build, otherwise
		// the main menu loads. "02-05" tries "03-01", and "02-02" goes to "02-03".
		if(Stage == "5"){
			if(Application.CanStreamedLevelBeLoaded("0"+(System.Convert.ToInt32(Trac)+1)+"-01")){
				Application.LoadLevel("0"+(System.Convert.ToInt32(Trac)+1)+"-01");
			}
			else{
				Application.LoadLevel("MainMenu");
			}
		}
		else{
			Application.LoadLevel("0"+Trac+"-0"+(System.Convert.ToInt32(Stage)+1));
        }
        Debug.Log("Next level");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

    public void Cam () {
		EventManager.CastPressCam();
        Debug.Log("Cam");
    }
    
    public void OkMsg () {
		// Stores the name of the scene in which the message was dismissed under "MsgSaw".
		PlayerPrefs.SetString("MsgSaw", Application.loadedLevelName);
		GlobalGui.currentPanel = Enums.GuiPanels.Any;
        Debug.Log("Ok msg");
        Singletone<AdManager>.instance.mostrar_interstitial();
    }

}
