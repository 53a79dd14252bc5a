// Stand-in for Game Center through the Unity engine's Social API: the player is signed in, and the best score of each leaderboard is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	static public class Social {
		static internal Dictionary<string, long> best = new Dictionary<string, long>();
		static public LocalUser localUser = new LocalUser();

		static public void ReportScore(long score, string board, Action<bool> callback) {
			if(!best.ContainsKey(board) || best[board] < score)
				best[board] = score;
			callback(true);
		}
	}

	public class LocalUser {
		public void Authenticate(Action<bool> callback) {
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public enum TimeScope {
		AllTime
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	public class GameCenterPlatform {
		/// <summary>
		/// Prints the leaderboard's best score, as the device's Game Center screen would show it.
		/// </summary>
		static public void ShowLeaderboardUI(string board, TimeScope timeScope) {
			long score;
			Console.WriteLine("Game Center leaderboard " + board + ": " + (Social.best.TryGetValue(board, out score) ? "best " + score : "no score"));
		}
	}
}
