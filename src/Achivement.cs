/*
 * Tracks six achievements as percentages stored in PlayerPrefs, each under a key made of the
 * achievement's name plus a postfix. Static Report methods send game events to shared instances,
 * and each subclass turns a raw count into a percent for ReportProgress. Completion means a stored
 * value of 100 or more. A separate persisted showed flag sends an analytics event whenever it is
 * set to true.
 */
using UnityEngine;

public abstract class Achivement {
	// Constants
	public const int HOUSE_PRICE = 500;
	public const int LOYALTY_TURNCOUNT = 30;
	public const int BEGINNER_COIN = 20;
	public const int INTERMEDIATE_COIN = 35;
	public const int EXPERT_COIN = 50;
	public const int MASTER_TURNS = 5;
	public const string PROGRESS_POSTFIX = "AchivementProgress";
	public const string SHOWED_POSTFIX = "AchivementShowed";
	
	// Units
	public abstract string achivementName { get; }
	private static Achivement[] _achivementList;
	private static BeginnerAchivement beginnerAch = new BeginnerAchivement();
	private static IntermediateAchivement intermediateAch = new IntermediateAchivement();
	private static ExpertAchivement expertAch = new ExpertAchivement();
	private static MasterAchivement masterAch = new MasterAchivement();
	private static HouseAchivement houseAch = new HouseAchivement();
	private static LoyalPlayerAchivement loyalPlayerAch = new LoyalPlayerAchivement();
	
	public string board {
		get { return achivementName + "Board"; }
	}

	public string iconLight {
		get { return achivementName + "LightIcon"; }
	}

	public string iconDark {
		get { return achivementName + "DarkIcon"; }
	}

	public string completeBanner {
		get { return achivementName + "Unlock"; }
	}

	/// <summary>
	/// Stored as 1 or 0 under the showed key, apart from progress, so a completed achievement can
	/// still be marked as not yet shown.
	/// </summary>
	public bool showed {
		get { return PlayerPrefs.GetInt(achivementName + SHOWED_POSTFIX, 0) == 1 ? true : false; }
		set { 
			PlayerPrefs.SetInt(achivementName + SHOWED_POSTFIX, value ? 1 : 0);

			// Report to GA at first show.
			if(value) {
				Analytics.ReportAchivementCompleted(achivementName);
			}
		}
	}

	/// <summary>
	/// Built lazily from the same static instances the Report methods update, so the list reflects
	/// their progress, in this fixed order.
	/// </summary>
	public static Achivement[] achivementList {
		get {
			if(_achivementList == null) {
				_achivementList = new Achivement[] { beginnerAch, intermediateAch, expertAch, masterAch, houseAch, loyalPlayerAch };
			}

			return _achivementList;
		}
	}

	// Methods
	public bool IsCompleted() {
		return GetProgress() >= 100;
	}

	/// <summary>
	/// Progress only grows: a value at or below the stored one is ignored, and nothing is written
	/// once 100 is reached, though one report can store more than 100.
	/// </summary>
	public void ReportProgress(int progress) {
		if(IsCompleted() || progress <= GetProgress()) {
			return;
		}

		PlayerPrefs.SetInt (GetAchivementProgressKey(), progress);
	}

	public int GetProgress() {
		return PlayerPrefs.GetInt(GetAchivementProgressKey(), 0);
	}

	protected string GetAchivementProgressKey() {
		return achivementName + PROGRESS_POSTFIX;
	}

	public static bool DoesPlayerHaveHouse() {
		return houseAch.IsCompleted();
	}

	public static void ReportTotalCoin(int totalCoin) {
		houseAch.ReportCoin(totalCoin);
	}

	public static void ReportTurnCount(int turnCount) {
		loyalPlayerAch.ReportTurns(turnCount);
	}

	/// <summary>
	/// One turn's coin count is scored against all four coin tiers at once.
	/// </summary>
	public static void ReportTurnCoin(int coin) {
		beginnerAch.ReportCoin(coin);
		intermediateAch.ReportCoin(coin);
		expertAch.ReportCoin(coin);
		masterAch.ReportCoin(coin);
	}
}

public class BeginnerAchivement : Achivement {
	public override string achivementName {
		get { return "Beginner"; }
	}

	public void ReportCoin(int coin) {
		// For example, 15 coins gives 15 / 20 * 100 = 75, and 25 coins gives 125, which completes
		// the achievement.
		int progress = (int)(coin / (float)Achivement.BEGINNER_COIN * 100f);
		ReportProgress (progress);
	}
}

public class ExpertAchivement : Achivement {
	public override string achivementName {
		get { return "Expert"; }
	}

	public void ReportCoin(int coin) {
		int progress = (int)(coin / (float)Achivement.EXPERT_COIN * 100f);
		ReportProgress (progress);
	}
}

public class HouseAchivement : Achivement {
	public override string achivementName {
		get { return "House"; }
	}

	public void ReportCoin(int coin) {
		int progress = (int)(coin / (float)Achivement.HOUSE_PRICE * 100f);
		ReportProgress (progress);
	}
}

public class IntermediateAchivement : Achivement {
	public override string achivementName {
		get { return "Intermediate"; }
	}

	public void ReportCoin(int coin) {
		int progress = (int)(coin / (float)Achivement.INTERMEDIATE_COIN * 100f);
		ReportProgress (progress);
	}
}

public class LoyalPlayerAchivement : Achivement {
	public override string achivementName {
		get { return "LoyalPlayer"; }
	}
	
	public void ReportTurns(int turns) {
		int progress = (int)(turns / (float)Achivement.LOYALTY_TURNCOUNT * 100f);
		ReportProgress (progress);
	}
}

public class MasterAchivement : Achivement {
	public override string achivementName {
		get { return "Master"; }
	}
	
	public void ReportCoin(int coin) {
		// Turns under 50 coins add nothing, and each qualifying turn adds 100 / 5 = 20 to the
		// stored value, so five such turns reach 100.
		if(coin < EXPERT_COIN) {
			return;
		}

		// 50 coins are required to run 5 turns.
		int progress = GetProgress () + 100 / MASTER_TURNS;
		ReportProgress (progress);
	}
}
