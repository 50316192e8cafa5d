// Stand-in for the Google Play Games plug-in, a sign-in service: it keeps the connection state and
// logs what the service would show or receive. Nothing leaves the machine.
using UnityEngine;

public enum GPConnectionState {STATE_DISCONNECTED, STATE_CONNECTED}

// The plug-in's singleton is the same thing as the game's Singletone<T>.
public abstract class Singleton<T> : Singletone<T> where T : MonoBehaviour {
}

public class GooglePlayConnection : Singleton<GooglePlayConnection> {

	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public void connect () {
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play Games: connected");
	}

	public void disconnect () {
		state = GPConnectionState.STATE_DISCONNECTED;
		Debug.Log("Google Play Games: disconnected");
	}
}

public class GooglePlayManager : Singleton<GooglePlayManager> {

	public void showAchivmentsUI () {
		Debug.Log("Google Play Games: achievements shown");
	}

	public void showLeaderBoardsUI () {
		Debug.Log("Google Play Games: leaderboards shown");
	}

	public void submitScoreById (string leaderboardId, int score) {
		Debug.Log("Google Play Games: score " + score + " submitted to " + leaderboardId);
	}

	public void reportAchievementById (string achievementId) {
		Debug.Log("Google Play Games: achievement " + achievementId + " reported");
	}
}
