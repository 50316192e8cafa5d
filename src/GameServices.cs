/*
 * Connects GlobalServices requests to the Google Play plugin. Awake publishes the inspector ID
 * lists, OnEnable subscribes the show, report and submit handlers, and DontDestroyOnLoad keeps the
 * object alive so the handlers outlast scene changes. A connection opens when the scene named
 * levelToConnect loads and closes when the application quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameServices : MonoBehaviour
{
	
	public string levelToConnect;
	
	public List<string> AchievementsIDs;
	public List<string> LeaderboardsIDs;
	
	void OnEnable()
	{
		GlobalServices.OnShowAchievements += ShowAchievements;
		GlobalServices.OnShowLeaderboards += ShowLeaderBoards;
		GlobalServices.OnReportAchievement += ReportAchievementById;
		GlobalServices.OnSubmitScore += SubmitScoreById;
	}
	
	void OnDisable()
	{
		GlobalServices.OnShowAchievements -= ShowAchievements;
		GlobalServices.OnShowLeaderboards -= ShowLeaderBoards;
		GlobalServices.OnReportAchievement -= ReportAchievementById;
		GlobalServices.OnSubmitScore -= SubmitScoreById;
	}
	
	void Awake()
	{
		// Done in Awake, so the lists are set before any Start in the same scene runs.
		RegisterAchievements();
	}
	
	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void OnLevelWasLoaded(int level)
	{
		// Runs after every scene load, but only the configured scene starts a connection.
		if(Application.loadedLevelName == levelToConnect)
		{
			Connect();
		}
	}
	
	void OnApplicationQuit()
	{
		Disconnect();
	}
	
	// Methods
	
	void Connect()
	{
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED){
			Singleton<GooglePlayConnection>.instance.connect();
		}
	}
	
	void RegisterAchievements()
	{
		GlobalServices.AchievementsIDs = AchievementsIDs;
		GlobalServices.LeaderboardsIDs = LeaderboardsIDs;
	}
	
	void Disconnect()
	{
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			Singleton<GooglePlayConnection>.instance.disconnect();
		}
	}

	void ShowAchievements()
	{
		// When the plugin is not connected, this call only starts a connection and does not open
		// the UI.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			Singleton<GooglePlayManager>.instance.showAchivmentsUI();
		}
		else
		{
			Singleton<GooglePlayConnection>.instance.connect();
		}
	}
	
	void ShowLeaderBoards()
	{
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			Singleton<GooglePlayManager>.instance.showLeaderBoardsUI();
		}
		else
		{
			Singleton<GooglePlayConnection>.instance.connect();
		}
	}
	
	void SubmitScoreById(string leaderboardId, int score){
		// Scores and achievements sent while disconnected are dropped, not queued.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			Singleton<GooglePlayManager>.instance.submitScoreById(leaderboardId, score);
		}
	}
	
	void ReportAchievementById(string achievementId){
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			Singleton<GooglePlayManager>.instance.reportAchievementById(achievementId);
		}
	}
	
}
