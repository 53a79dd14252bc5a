/*
 * On iPhone, signs the local user in to Game Center at start, opens the all-time leaderboard and
 * reports scores to it. On other platforms these calls do nothing except the log line in
 * ReportMaxCoin.
 */
using UnityEngine;

public class GameCenterController : SingletonBehavior<GameCenterController> {
	
	/// <summary>
	/// Leaderboard id shared by ShowLeaderBoard and ReportMaxCoin, so both point at the same board.
	/// </summary>
	const string LEADERBOARD_MAX_COINS = "1";

	

	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			// Sign-in is attempted once, when this object starts, and its result is only logged.
			Social.localUser.Authenticate((bool success) => {
				if(success)
					print("Authenticated");
				else
					print("Failed to authenticate");
			});
		}
	}
	
	static public void ShowLeaderBoard(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI(LEADERBOARD_MAX_COINS, UnityEngine.SocialPlatforms.TimeScope.AllTime);
		}
	}
	
	static public void ReportMaxCoin(int maxCoin){
		print("Reporting score " + maxCoin + " on leaderboard " + LEADERBOARD_MAX_COINS);
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			Social.ReportScore(maxCoin, LEADERBOARD_MAX_COINS, (bool success) => {
				print(success ? "Reported score successfully" : "Failed to report score");
	        });
		}
	}
		
}
