/*
 * Static state shared by the menus, the race HUD and the bike: timers, the chosen mode, selection,
 * stage, rider and bike, on-screen input flags and the active panel. Two setters have side effects
 * that callers depend on.
 */
using UnityEngine;

public static class GlobalGui{
        
        public static float TotalTimeInitializer = 45;
        public static float TotalTime = 0;
        public static float TimeStarted = 0;
        public static float TimeInScene = 0;
        public static float CurrentTime = 0;
        
        public static bool PilotMainMsg = false;        
        public static bool BikeMainMsg = false;
        
        public static Enums.GameMode currentMode;
        public static Enums.ModeSelection currentSelection;
        
        public static int currentStage = 0;
        public static int currentBikeMesh = 0;
        public static int currentRiderTexture = 0;
        private static int currentBikeTextureR;
        public static int currentBikeTexture {
        			get { return currentBikeTextureR; }
        			set { 
        				currentBikeTextureR = value;
        				// Bike textures map to meshes in groups of three: 0 to 2 give mesh 0, 3 to
        				// 5 give mesh 1, and 6 and up give mesh 2. For example, texture 4 selects
        				// mesh 1.
        				if(value <= 2){
        					currentBikeMesh = 0;
        				}
        				else if(value <= 5){
        					currentBikeMesh = 1;
        				}
        				else {
        					currentBikeMesh = 2;
        				}
        			}
        }

        public static bool Accel = false;
        public static bool Brake = false;
        public static bool Jump = false;
        public static bool Left = false;
        public static bool Right = false;
        public static bool Up = false;
        public static bool Down = false;
        public static bool Nitro = false;
        private static Enums.GuiPanels currentPanelR;
        public static Enums.GuiPanels currentPanel{
        			get { return currentPanelR; }
        			set { 
        				currentPanelR = value;
        				// Every panel change, Pause included, sets the time scale back to 1.
        				Time.timeScale = 1;
        			}
        }
}
