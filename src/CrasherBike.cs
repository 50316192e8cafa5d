/*
 * Runs one race for the bike. Awake clears the kill and crash flags and stamps the start time, and
 * Update keeps GlobalGui.CurrentTime as the seconds since then. A Killer trigger sets
 * GlobalBike.KillBike, whose setter raises OnKillBike, and this component answers with the lose
 * panel after a delay. A Winner trigger decides win or lose at once. A win saves the next level
 * name and submits the time through GlobalServices. Handlers are added in OnEnable and removed in
 * OnDisable, so a disabled bike ignores these events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrasherBike : MonoBehaviour {
	
	BikeControl bikeScript;
	
	private IEnumerator WaitAndShowLose()
    {
        yield return new WaitForSeconds(1.85f);
        ShowLoseDontWait();
    }
	
	void OnEnable()
	{
		EventManager.OnKillBike += ShowLosePanel;
		EventManager.OnWinnerBike += ShowWinDontWait;
		EventManager.OnLoserBike += ShowLoseDontWait;
	}
	
	void OnDisable()
	{
		EventManager.OnKillBike -= ShowLosePanel;
		EventManager.OnWinnerBike -= ShowWinDontWait;
		EventManager.OnLoserBike -= ShowLoseDontWait;
	}
	
	void Awake(){
    	   GlobalBike.KillBike = false;
		GlobalBike.Crash = false;
		GlobalGui.TimeStarted = Time.time;
	}
	
	void Start () {
		bikeScript = gameObject.GetComponent<BikeControl>();
	}
	
	// Update is called once per frame
	void Update () {
		GlobalGui.CurrentTime = Time.time - GlobalGui.TimeStarted;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Killer"){
			GlobalBike.KillBike = true;
			print("Roto "+other.gameObject.name);
		}
		else if(other.tag == "Winner"){
			// Winning needs at least three collected oils; reaching the Winner trigger with two
			// counts as a loss.
			if( GlobalBike.OilsGets >= 3){
				EventManager.CastWinBike();
			}
			else{
				EventManager.CastLoseBike();
			}
		}
	}
	
	void ShowLosePanel(){
		StartCoroutine(WaitAndShowLose());
	}
	
	void ShowWinDontWait(){
		GlobalGui.currentPanel = Enums.GuiPanels.Win;
        // Level names are read by character position as two-digit track, dash, two-digit stage.
        // For "02-05", Trac is "2" and Stage is "5", which gives "03-01"; "02-03" gives "02-04".
        string Trac = Application.loadedLevelName[1].ToString();
        string Stage = Application.loadedLevelName[4].ToString();
        string NuevaTrack = "01-01";
        if(Stage == "5")
        {
            NuevaTrack = "0" + (System.Convert.ToInt32(Trac) + 1) + "-01";
        }
        else
        {
            NuevaTrack = "0" + Trac + "-0" + (System.Convert.ToInt32(Stage) + 1);
        }
		PlayerPrefs.SetString("CurrentLevel",NuevaTrack);
		SaveLeader();
	}
	
	void ShowLoseDontWait(){
		GlobalGui.currentPanel = Enums.GuiPanels.Lose;
	}

	void SaveLeader()
    {
        string Trac = Application.loadedLevelName[1].ToString();
        string Stage = Application.loadedLevelName[4].ToString();
        switch (Trac)
        {
            case "1":
                // Each track has five consecutive leaderboard slots starting at offsets 0, 5 and
                // 10, so track 2 stage 3 uses index 7. The time is sent as rounded milliseconds,
                // so 12.345 s becomes 12345.
                GlobalServices.CastSubmitScore(GlobalServices.LeaderboardsIDs[System.Convert.ToInt32(Stage) - 1], System.Convert.ToInt32(GlobalGui.CurrentTime * 1000));
                if (Stage == "5")
                {
                    GlobalServices.CastReportAchievement(GlobalServices.AchievementsIDs[1]);
                }
                break;
            case "2":
                GlobalServices.CastSubmitScore(GlobalServices.LeaderboardsIDs[System.Convert.ToInt32(Stage) + 4], System.Convert.ToInt32(GlobalGui.CurrentTime * 1000));
                if (Stage == "5")
                {
                    GlobalServices.CastReportAchievement(GlobalServices.AchievementsIDs[2]);
                }
                break;
            case "3":
                GlobalServices.CastSubmitScore(GlobalServices.LeaderboardsIDs[System.Convert.ToInt32(Stage) + 9], System.Convert.ToInt32(GlobalGui.CurrentTime * 1000));
                if (Stage == "5")
                {
                    GlobalServices.CastReportAchievement(GlobalServices.AchievementsIDs[3]);
                }
                break;
        }
	}


}
