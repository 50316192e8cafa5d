using UnityEngine;

public class Enums {

	public enum GameMode {Championship, QuickRace}
	
	public enum ModeSelection {Rider, Moto, Stage}
	
	// Any, the first and default value, shows no panel.
	public enum GuiPanels {Any, Pause, Win, Lose}
}
