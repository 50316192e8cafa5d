/*
 * Static event hub between gameplay and the online services component. Callers raise show, report
 * and submit requests through the Cast methods, which do nothing when no handler is subscribed.
 * The two ID lists stay null until a GameServices Awake assigns them, so they must be set before
 * anything indexes them.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GlobalServices
{
	public static List<string> AchievementsIDs;
	public static List<string> LeaderboardsIDs;
	
	public delegate void ServicesEventHandler();
	public static event ServicesEventHandler OnShowAchievements;
	public static event ServicesEventHandler OnShowLeaderboards;
	
	public delegate void ServicesEventHandlerS(string achievementId);
	public static event ServicesEventHandlerS OnReportAchievement;
	
	public delegate void ServicesEventHandlarSI(string leaderboardId,int score);
	public static event ServicesEventHandlarSI OnSubmitScore;
	
	
	public static void CastShowAchievements(){
		if(OnShowAchievements != null){
			OnShowAchievements();
		}
	}

	public static void CastShowLeaderboards(){
		if(OnShowLeaderboards != null){
			OnShowLeaderboards();
		}
	}
	
	public static void CastReportAchievement(string achievementId){
		if(OnReportAchievement != null){
			OnReportAchievement(achievementId);
		}
	}
	
	public static void CastSubmitScore(string leaderboardId,int score){
		if(OnSubmitScore != null){
			OnSubmitScore(leaderboardId,score);
		}
	}

}
