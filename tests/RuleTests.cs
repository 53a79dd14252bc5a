// The rules and branches that play rests on: achievement progress, the progress ring, the game-over screen, unloading.
using UnityEngine;
using Xunit;

/// <summary>
/// Pins down the numeric rules that play rests on, either by calling achievement, ring and
/// unloading code directly or by playing short turns, and compares exact values: achievement
/// percentages, ring pixels, stamp names and hint text. Every test starts from the shared start
/// screen with cleared prefs.
/// </summary>
public class RuleTests : GameTest {
	[Fact]
	public void AchivementProgressFollowsEachKindsRatio() {
		// One 13-coin turn, 250 total coins and 12 turns: the expected values fit 13 of 20 = 65,
		// 13 of 35 = 37, 13 of 50 = 26, 250 of 500 = 50 and 12 of 30 = 40, while Master stays at 0
		// because 13 is below its 50-coin turn.
		Achivement.ReportTurnCoin(13);
		Achivement.ReportTotalCoin(250);
		Achivement.ReportTurnCount(12);
		Assert.Equal(65, new BeginnerAchivement().GetProgress());
		Assert.Equal(37, new IntermediateAchivement().GetProgress());
		Assert.Equal(26, new ExpertAchivement().GetProgress());
		Assert.Equal(0, new MasterAchivement().GetProgress());
		Assert.Equal(50, new HouseAchivement().GetProgress());
		Assert.Equal(40, new LoyalPlayerAchivement().GetProgress());
		Assert.False(Achivement.DoesPlayerHaveHouse());
	}

	[Fact]
	public void AchivementProgressOnlyRisesAndStopsAtCompletion() {
		BeginnerAchivement beginner = new BeginnerAchivement();
		// A lower report (10 after 13) leaves 65, and 30 lifts progress to 150, past 100; once
		// complete, even 40 changes nothing.
		beginner.ReportCoin(13);
		beginner.ReportCoin(10);
		Assert.Equal(65, beginner.GetProgress());
		beginner.ReportCoin(30);
		Assert.Equal(150, beginner.GetProgress());
		Assert.True(beginner.IsCompleted());
		beginner.ReportCoin(40);
		Assert.Equal(150, beginner.GetProgress());
	}

	[Fact]
	public void MasterTakesFiveTurnsOfFifty() {
		MasterAchivement master = new MasterAchivement();
		// A 49-coin turn counts for nothing, and four 50-coin turns are not enough; the fifth
		// qualifying turn gives 100, and a sixth leaves it there.
		master.ReportCoin(49);
		Assert.Equal(0, master.GetProgress());
		for(int turn = 1; turn <= 4; turn++)
			master.ReportCoin(50);
		Assert.False(master.IsCompleted());
		master.ReportCoin(80);
		master.ReportCoin(80);
		Assert.Equal(100, master.GetProgress());
	}

	[Fact]
	public void ProgressRingFillsClockwiseFromTheTop() {
		GameObject circle = new GameObject("Circle");
		UITexture uiTexture = circle.AddComponent<UITexture>();
		ProcessTexture ring = circle.AddComponent<ProcessTexture>();
		// 25 fills a quarter: with y counted up from the bottom, (70,85) and (85,55) are white
		// while (30,85), (85,40) and the inner (55,55) stay clear; at 0, even (70,85) is clear.
		ring.process = 25;
		ring.DrawProcessCircle();
		Texture2D texture = uiTexture.mainTexture;
		Assert.Equal(Color.white, texture.GetPixel(70, 85));
		Assert.Equal(Color.white, texture.GetPixel(85, 55));
		Assert.Equal(Color.clear, texture.GetPixel(30, 85));
		Assert.Equal(Color.clear, texture.GetPixel(85, 40));
		Assert.Equal(Color.clear, texture.GetPixel(55, 55));
		ring.process = 0;
		ring.DrawProcessCircle();
		Assert.Equal(Color.clear, uiTexture.mainTexture.GetPixel(70, 85));
	}

	[Fact]
	public void StampFollowsCoinTiersAndNewRecordCountsATie() {
		// The stamp tiers change at 20, 35 and 50, and each is checked just below and exactly at
		// its edge.
		int[] coins = { 19, 20, 34, 35, 49, 50 };
		string[] stamps = { "StampNotBad", "StampGoodJob", "StampGoodJob", "StampGreat", "StampGreat", "StampExcellent" };
		for(int i = 0; i < coins.Length; i++) {
			StartTurn();
			EndTurn(coins[i]);
			Assert.Equal(stamps[i], Find<UISprite>("Stamp").spriteName);
		}
		// The loop's last turn set the best to 50, so another 50 ties it and still shows the
		// new-record stamp, while 49 does not.
		StartTurn();
		EndTurn(50);
		Assert.NotNull(GameObject.Find("StampNewRecord"));
		StartTurn();
		EndTurn(49);
		Assert.Null(GameObject.Find("StampNewRecord"));
	}

	[Fact]
	public void CoinCountIsSpacedAndHintCountsDownToTheHouse() {
		// 397 plus 102 is 499, one short of 500, and the count's three digits are spaced; the next
		// 1-coin turn reaches 500, so the hint says the house is owned.
		GlobalController.totalCoin = 397;
		StartTurn();
		EndTurn(102);
		Assert.Equal("1 0 2", Find<UILabel>("LblCoinThisTurn").text);
		Assert.Equal("1 coins to go!", Find<UILabel>("LblHint").text);
		StartTurn();
		EndTurn(1);
		Assert.Equal("You already have a house!", Find<UILabel>("LblHint").text);
	}

	[Fact]
	public void AchivementBannerShowsOnce() {
		// Master is completed before the first turn, so its banner shows at that game over and not
		// at the next one.
		new MasterAchivement().ReportProgress(100);
		StartTurn();
		EndTurn(0);
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("MasterBanner"));
		StartTurn();
		EndTurn(0);
		Run("wait 0.1");
		Assert.Null(GameObject.Find("MasterBanner"));
	}

	[Fact]
	public void UnloadingASceneThatIsNotLoadedLeavesAllInPlace() {
		// Per the test's name, neither scene is loaded at this point, so unloading them must leave
		// the root count and the GameManager unchanged.
		StartTurn();
		int count = Player.roots.Count;
		UnloadableScene.UnloadScene("GamePause");
		UnloadableScene.UnloadScene("GameManager");
		Run("wait 0.1");
		Assert.Equal(count, Player.roots.Count);
		Assert.NotNull(GameManager.instance);
	}
}
