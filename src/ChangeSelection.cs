/*
 * Drives the selection screen's panels from shared GlobalGui state. Start seeds the mode and
 * selection from inspector values, then Update re-applies every active state each frame, so any
 * code that changes GlobalGui.currentMode or currentSelection switches the visible panel on the
 * next frame. Bike and rider choices are compared with unlock counts stored in PlayerPrefs; a
 * choice beyond the count shows the lock and hides Go.
 */
using UnityEngine;

public class ChangeSelection : MonoBehaviour {

	public GameObject RiderSelection;
	public GameObject BikeSelection;
	public GameObject LevelSelection;
	
	public GameObject Buttons;
	public GameObject Msg;
	
	public GameObject Go;
	public GameObject Lock;
		
	public Enums.ModeSelection InitSelection;
	public Enums.GameMode InitMode;
	
	void Start () {
		GlobalGui.currentSelection = InitSelection;
		GlobalGui.currentMode = InitMode;
	}
	
	// Update is called once per frame
	void Update () {
		switch(GlobalGui.currentMode){
		case Enums.GameMode.Championship:
			Buttons.SetActive(false);
			Msg.SetActive(true);					
			break;
		case Enums.GameMode.QuickRace:
			Buttons.SetActive(true);
			Msg.SetActive(false);
			break;
		}
		switch(GlobalGui.currentSelection){
		case Enums.ModeSelection.Moto:
			RiderSelection.SetActive(false);
			BikeSelection.SetActive(true);
			LevelSelection.SetActive(false);
			Go.SetActive(true);
			// With no saved value the count is 2, so bike indices 0 to 2 pass and index 3 shows
			// the lock.
			if(PlayerPrefs.GetInt("BikeUnlock",2) >= GlobalGui.currentBikeTexture){
				Lock.SetActive(false);
				Go.SetActive(true);
			}
			else{
				Lock.SetActive(true);
				Go.SetActive(false);
			}			
			break;
		case Enums.ModeSelection.Rider:
			RiderSelection.SetActive(true);
			BikeSelection.SetActive(false);
			LevelSelection.SetActive(false);
			Go.SetActive(true);
			// The default rider count is 1, so indices 0 and 1 pass when nothing is saved.
			if(PlayerPrefs.GetInt("RiderUnlock",1) >= GlobalGui.currentRiderTexture){
				Lock.SetActive(false);
				Go.SetActive(true);
			}
			else{
				Lock.SetActive(true);
				Go.SetActive(false);
			}
			break;
		case Enums.ModeSelection.Stage:
			RiderSelection.SetActive(false);
			BikeSelection.SetActive(false);
			LevelSelection.SetActive(true);
			Go.SetActive(false);
			Lock.SetActive(false);
			// A locked rider or bike index left over from browsing is reset to 0 once the stage
			// list is shown.
			if(PlayerPrefs.GetInt("RiderUnlock",1) < GlobalGui.currentRiderTexture){
				GlobalGui.currentRiderTexture = 0;
			}
			if(PlayerPrefs.GetInt("BikeUnlock",2) < GlobalGui.currentBikeTexture){
				GlobalGui.currentBikeTexture = 0;
			}
			break;
		}
	}
}
