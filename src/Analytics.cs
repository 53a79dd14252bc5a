/*
 * Static wrappers that send named design events through the GA API, one carrying a per-turn coin
 * count.
 */
using UnityEngine;
using GA;

public class Analytics : MonoBehaviour {

	public static void ReportGameMain() {
		API.Design.NewEvent ("Game Main");
	}

	public static void ReportCoinCountPerTurn(int coinCount) {
		API.Design.NewEvent ("Coin Count 1 Turn", coinCount);
	}

	public static void ReportAchivementCompleted(string achivementName) {
		API.Design.NewEvent ("Achivement Completed: " + achivementName);
	}
}
