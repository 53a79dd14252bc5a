/*
 * Stores three integer counters in PlayerPrefs under fixed keys, reading each with a default of 0
 * and writing through on every set, with nothing cached in between. Help, pause, game over, the
 * achievement list and Global are loaded on top of whatever is already loaded, while
 * QuitToStartScreen replaces everything not kept across loads with the Start scene.
 */
using UnityEngine;

/// <summary>
/// Counters kept in PlayerPrefs, and the switches between scenes.
/// </summary>
static public class GlobalController {
	private const string PREF_TURN_COUNT = "TurnCount";
	private const string PREF_MAX_COIN = "MaxCoin";
	private const string PREF_TOTAL_COIN = "TotalCoin";
	
	static public int turnCount {
		get{ return PlayerPrefs.GetInt(PREF_TURN_COUNT, 0); }
		set{ PlayerPrefs.SetInt(PREF_TURN_COUNT, value); }
	}
	
	/// <summary>
	/// Storing the best score also reports it to the leaderboard.
	/// </summary>
	static public int maxCoin {
		get{ return PlayerPrefs.GetInt(PREF_MAX_COIN, 0); }
		// Reports on every set, even when the new value is no higher than the stored one.
		set{
			PlayerPrefs.SetInt(PREF_MAX_COIN, value);
			GameCenterController.ReportMaxCoin(value);
		}
	}
	
	static public int totalCoin {
		get{ return PlayerPrefs.GetInt(PREF_TOTAL_COIN, 0); }
		set{ PlayerPrefs.SetInt(PREF_TOTAL_COIN, value); }
	}
	
	static public void LoadGlobal(){
		Application.LoadLevelAdditive("Global");
	}
	
	static public void ShowHelp(){
		Application.LoadLevelAdditive("GameHelp");
	}
	
	static public void ShowPause(){
		Application.LoadLevelAdditive("GamePause");
	}
	
	static public void ShowGameOver(){
		Application.LoadLevelAdditive("GameOver");
	}
	
	static public void ShowAchivementList(){
		Application.LoadLevelAdditive("AchivementList");
	}
	
	static public void QuitToStartScreen(){
		Application.LoadLevel("Start");
	}
}
