// One test for each part of play, run through the example's scenes and the player.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives whole screens through the player with typed commands, then checks what each screen leaves
/// behind: objects found by name, label and sprite text, game state, time scale, saved prefs and
/// lines printed to the console. Each test starts on the start screen that the base constructor
/// opens, with cleared prefs and one turn already played. Tests that need play open Main through
/// StartTurn and finish it through EndTurn. The assembly attribute runs tests one at a time,
/// because they share static counters and singletons.
/// </summary>
public class PlayTests : GameTest {
	[Fact]
	public void LaunchLoadsGlobalOnceAndOpensStartScreen() {
		// Boot was already loaded by the constructor, so this is a second launch; a single
		// AudioController root shows that the global objects are not created twice.
		Player.Load("Boot");
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("GameStartNGUI"));
		Assert.Null(GameObject.Find("Boot"));
		Assert.Single(Player.roots, o => o.name == "AudioController");
		Assert.NotNull(AdmobController.instance);
		Assert.NotNull(GameCenterController.instance);
	}

	[Fact]
	public void StartScreenShowsHouseTogglesAudioAndStartsTurn() {
		Assert.Null(GameObject.Find("House"));
		// Reporting the house price in coins completes the house achievement, so the House that
		// was absent appears once Start is reloaded.
		new HouseAchivement().ReportCoin(Achivement.HOUSE_PRICE);
		Player.Load("Start");
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("House"));

		// One tap on each switch turns both off; sound is saved as 0 under SwitchSound and mutes
		// the listener.
		Run("tap OnBtnSoundClicked", "tap OnBtnMusicClicked");
		Assert.NotNull(GameObject.Find("SoundOff"));
		Assert.Null(GameObject.Find("SoundOn"));
		Assert.NotNull(GameObject.Find("MusicOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("SwitchSound", 1));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(AudioController.instance.backgroundMusic.isPlaying);
		// A second music tap turns it back on and restarts the background music.
		Run("tap OnBtnMusicClicked");
		Assert.NotNull(GameObject.Find("MusicOn"));
		Assert.True(AudioController.instance.backgroundMusic.isPlaying);

		Run("tap OnBtnStartClicked");
		Assert.NotNull(GameManager.instance);
	}

	[Fact]
	public void PlayTurnCountsLandedCoinsZoomsOutAndEndsOffTheBottom() {
		Run("tap OnBtnStartClicked");
		// isTest can only be set after the tap, because the tap creates the GameManager; the coin
		// sound is stopped so that isPlaying can later come only from the landing.
		GameManager.instance.isTest = true;
		AudioController.instance.coinSound.Stop();
		// After 0.6 s a coin is in play; dragging 30 moves it to x 0.4, and dragging -30 brings it
		// back so that it lands on the stack within 0.4 s.
		Run("wait 0.6", "drag 30");
		Assert.Equal(0.4f, GameManager.instance.topCoin.transform.position.x, 3);
		Run("drag -30", "wait 0.4");
		Assert.Equal("X 1", Find<UILabel>("LblCoinCounter").text);
		Assert.True(AudioController.instance.coinSound.isPlaying);
		// Each landed coin spawns a floating "+1" label that is gone 1.1 s later, and the next
		// coin waits above y 4.
		GameObject label = GameObject.Find("LblUp(Clone)");
		Assert.Equal("+1", label.GetComponent<UILabel>().text);
		Assert.True(GameManager.instance.topCoin.transform.position.y > 4f);
		Run("wait 1.1");
		Assert.DoesNotContain(label, Player.roots);

		// Frames are stepped until five coins have landed, capped at 600 so a stuck turn fails the
		// assertion instead of looping; one more second lets the camera widen past size 5.5.
		for(int i = 0; i < 600 && GameManager.GetCoinThisTurn() < 5; i++)
			Player.Frame();
		Assert.Equal("X 5", Find<UILabel>("LblCoinCounter").text);
		Run("wait 1");
		Assert.True(Camera.main.orthographicSize > 5.5f);

		// Each 300-pixel drag pushes the falling coin off the side; the game-over screen must show
		// within 100 drags.
		for(int i = 0; i < 100 && GameObject.Find("GameOver") == null; i++)
			Run("drag 300");
		Assert.Equal(GameState.GameOver, GameManager.instance.gameState);
		Assert.NotNull(GameObject.Find("GameOver"));
	}

	[Fact]
	public void FirstTurnPausesForHelpUntilDone() {
		// A count of zero turns marks a first turn, so help opens and pauses play with a time
		// scale of 0 until Done is tapped.
		GlobalController.turnCount = 0;
		Run("tap OnBtnStartClicked", "wait 0.6");
		Assert.NotNull(GameObject.Find("GameHelp"));
		Assert.Equal(GameState.Pause, GameManager.instance.gameState);
		Assert.Equal(0f, Time.timeScale);
		Run("tap OnBtnDoneClicked");
		Assert.Null(GameObject.Find("GameHelp"));
		Assert.Equal(GameState.InGame, GameManager.instance.gameState);
		Assert.Equal(1f, Time.timeScale);

		// Once a turn is counted, reopening Main shows no help and play goes on.
		GlobalController.turnCount = 1;
		StartTurn();
		Run("wait 0.6");
		Assert.Null(GameObject.Find("GameHelp"));
		Assert.Equal(GameState.InGame, GameManager.instance.gameState);
	}

	[Fact]
	public void PauseMenuFreezesPlayAndItsButtonsWork() {
		StartTurn();
		Run("wait 0.6", "tap OnBtnPauseClicked");
		// The coin's position is read right after pausing and again 0.5 s later; equal values show
		// that play is frozen, while the pause screen replaces UIRoot.
		Vector3 coin = GameManager.instance.topCoin.transform.position;
		Run("wait 0.5");
		Assert.Equal(coin, GameManager.instance.topCoin.transform.position);
		Assert.NotNull(GameObject.Find("GamePause"));
		Assert.Null(GameObject.Find("UIRoot"));
		// Toggling both switches from the pause menu swaps the buttons to their off sprites and
		// clears AudioController.musicOn.
		Run("tap OnBtnMusicClicked", "tap OnBtnSoundClicked");
		Assert.Equal("PauseMusicOff", Find<UISprite>("BtnMusic").spriteName);
		Assert.Equal("PauseSoundOff", Find<UIButton>("BtnSound").normalSprite);
		Assert.False(AudioController.musicOn);
		Run("tap OnBtnResumeClicked");
		Assert.Null(GameObject.Find("GamePause"));
		Assert.Equal(GameState.InGame, GameManager.instance.gameState);

		// Sending the app to the background opens the pause menu by itself.
		Run("background");
		Assert.NotNull(GameObject.Find("GamePause"));
		// Help opened from pause replaces the pause screen; after Done, pause is reopened to test
		// restart and quit.
		Run("tap OnBtnHelpClicked");
		Assert.NotNull(GameObject.Find("GameHelp"));
		Assert.Null(GameObject.Find("GamePause"));
		Run("tap OnBtnDoneClicked", "tap OnBtnPauseClicked");
		// Restart must build a new GameManager, so the instances are compared by reference;
		// quitting returns to the start screen and leaves no instance.
		GameManager before = GameManager.instance;
		Run("tap OnBtnRestartClicked");
		Assert.NotSame(before, GameManager.instance);
		Run("tap OnBtnPauseClicked", "tap OnBtnQuitClicked");
		Assert.NotNull(GameObject.Find("GameStartNGUI"));
		Assert.Null(GameManager.instance);
	}

	[Fact]
	public void GameOverStoresCountersAndShowsResultWithBanners() {
		// From a best of 5 and a total of 10, a 12-coin turn raises the best to 12, the total to
		// 22 and the turn count from 1 to 2; intermediate progress 34 fits 12 of 35, and the
		// hint's 478 is 500 minus 22.
		GlobalController.maxCoin = 5;
		GlobalController.totalCoin = 10;
		new BeginnerAchivement().ReportCoin(Achivement.BEGINNER_COIN);
		new LoyalPlayerAchivement().ReportTurns(Achivement.LOYALTY_TURNCOUNT);
		StartTurn();
		EndTurn(12);
		Assert.Equal(2, GlobalController.turnCount);
		Assert.Equal(12, GlobalController.maxCoin);
		Assert.Equal(22, GlobalController.totalCoin);
		Assert.Equal(34, new IntermediateAchivement().GetProgress());
		// The digits of the turn's count are spaced; 12 stays below the lowest stamp tier, and
		// beating the best of 5 shows the new-record stamp.
		Assert.Equal("1 2", Find<UILabel>("LblCoinThisTurn").text);
		Assert.Equal("12", Find<UILabel>("LblMaxCoin").text);
		Assert.Equal("22", Find<UILabel>("LblTotalCoin").text);
		Assert.Equal("478 coins to go!", Find<UILabel>("LblHint").text);
		Assert.Equal("StampNotBad", Find<UISprite>("Stamp").spriteName);
		Assert.NotNull(GameObject.Find("StampNewRecord"));

		// Banners come one after another: after 0.5 s the stamp sounds and the beginner banner is
		// up, and the loyal-player banner appears only after 3 s more; each banner is marked as
		// shown.
		Run("wait 0.5");
		Assert.True(AudioController.instance.stampSound.isPlaying);
		Assert.Equal("BeginnerUnlock", Find<UISprite>("BeginnerBanner").spriteName);
		Assert.True(new BeginnerAchivement().showed);
		Assert.Null(GameObject.Find("LoyalPlayerBanner"));
		Run("wait 3");
		Assert.NotNull(GameObject.Find("LoyalPlayerBanner"));
		Assert.True(new LoyalPlayerAchivement().showed);
	}

	[Fact]
	public void PlayAgainAndHomeShowTheAdOnOddTurnCounts() {
		StartTurn();
		// Each game over adds one to a count that starts at 1: the first brings it to 2 and Play
		// Again shows no ad, and the second brings it to 3 and Home shows one.
		EndTurn(1);
		Run("tap OnPlayAgainBtnClicked");
		Assert.DoesNotContain("Interstitial ad shown", output.ToString());
		Assert.Null(GameObject.Find("GameOver"));
		Assert.Equal(GameState.InGame, GameManager.instance.gameState);

		// isTest is set again on the current instance, so the second turn's coin also drops
		// straight down.
		GameManager.instance.isTest = true;
		EndTurn(1);
		Run("tap OnHomeBtnClicked");
		Assert.Contains("Interstitial ad shown", output.ToString());
		Assert.NotNull(GameObject.Find("GameStartNGUI"));
	}

	[Fact]
	public void LeaderboardGetsTheBestScoreAndShowsIt() {
		StartTurn();
		// The 500-coin turn is reported as the score; Social keeps only the highest score per
		// board, and the leaderboard screen prints that best.
		EndTurn(500);
		Run("tap OnLeaderBoardBtnClicked");
		Assert.Contains("Reporting score 500 on leaderboard 1", output.ToString());
		Assert.Contains("Game Center leaderboard 1: best 500", output.ToString());
	}

	[Fact]
	public void ShareButtonsOpenTheSharePages() {
		GlobalController.maxCoin = 7;
		StartTurn();
		EndTurn(3);
		Run("tap OnFacebookBtnClicked", "tap OnTwitterBtnClicked", "tap OnWeiboBtnClicked");
		string text = "I+stack+up+3+carrot+coins%2C+and+I+can+stack+up+7+carrot+coins+in+1+turn!+%23CoinsUp";
		// Facebook's link carries only an encoded page address, so only its prefix is checked.
		Assert.Contains("Open URL: https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2F", output.ToString());
		Assert.Contains("Open URL: https://twitter.com/intent/tweet?text=" + text, output.ToString());
		Assert.Contains("Open URL: http://service.weibo.com/share/share.php?title=" + text, output.ToString());
	}

	[Fact]
	public void AchivementListShowsSixItemsInOrderAndCloses() {
		// Beginner is completed and Intermediate has 7 coins, so the list holds one finished and
		// one partly done item; 7 of 35 gives the 20% label.
		new BeginnerAchivement().ReportCoin(Achivement.BEGINNER_COIN);
		new IntermediateAchivement().ReportCoin(7);
		StartTurn();
		EndTurn(0);
		Run("tap OnAchivementBtnClicked", "wait 0.1");
		Transform grid = GameObject.Find("Grid").transform;
		string[] names = { "001.Beginner", "002.Intermediate", "003.Expert", "004.Master", "005.House", "006.LoyalPlayer" };
		// Items are checked by name and in order, and the second one sits at y -200 in the grid.
		Assert.Equal(names.Length, grid.childCount);
		for(int i = 0; i < names.Length; i++)
			Assert.Equal(names[i], grid.GetChild(i).gameObject.name);
		Assert.Equal(-200f, grid.GetChild(1).localPosition.y);
		AchivementContainer beginner = grid.GetChild(0).GetComponent<AchivementContainer>();
		// A finished item shows only its light icon; an unfinished one shows the dark icon, the
		// percentage and the progress ring, whose texture belongs to the fourth child.
		Assert.True(beginner.iconLight.enabled);
		Assert.False(beginner.iconDark.enabled || beginner.progress.enabled || beginner.processTexture.enabled);
		AchivementContainer intermediate = grid.GetChild(1).GetComponent<AchivementContainer>();
		Assert.Equal("IntermediateBoard", intermediate.GetComponent<UISprite>().spriteName);
		Assert.False(intermediate.iconLight.enabled);
		Assert.True(intermediate.iconDark.enabled && intermediate.progress.enabled && intermediate.processTexture.enabled);
		Assert.Equal("20%", intermediate.progress.text);
		Assert.NotNull(grid.GetChild(1).GetChild(3).GetComponent<UITexture>().mainTexture);
		// Closing the list returns to the game-over screen behind it.
		Run("tap OnCloseBtnClicked");
		Assert.Null(GameObject.Find("AchivementList"));
		Assert.NotNull(GameObject.Find("GameOver"));
	}

	[Fact]
	public void AnalyticsGetsGameMainCoinsPerTurnAndCompletedAchivements() {
		// Expert is completed before the turn; the console must then show design events for
		// opening Main, for the turn's 4 coins and for the completed Expert achievement.
		new ExpertAchivement().ReportCoin(Achivement.EXPERT_COIN);
		StartTurn();
		EndTurn(4);
		Run("wait 0.1");
		Assert.Contains("GA design event: Game Main", output.ToString());
		Assert.Contains("GA design event: Coin Count 1 Turn = 4", output.ToString());
		Assert.Contains("GA design event: Achivement Completed: Expert", output.ToString());
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners() {
		// The expected rect fits a source camera 10 units high on the 640×960 screen, so 6.67
		// wide: x is (−2+3.33)/6.67 = 0.2, width 4/6.67 = 0.6, y is (−2.5+5)/10 = 0.25 and height
		// 5/10 = 0.5.
		GameObject source = new GameObject("Source");
		source.transform.position = new Vector3(0f, 0f, -10f);
		GameObject viewport = new GameObject("Viewport");
		viewport.AddComponent<Camera>();
		UIViewport uiViewport = viewport.AddComponent<UIViewport>();
		uiViewport.sourceCamera = source.AddComponent<Camera>();
		uiViewport.topLeft = new GameObject("TopLeft").transform;
		uiViewport.topLeft.position = new Vector3(-2f, 2.5f, 0f);
		uiViewport.bottomRight = new GameObject("BottomRight").transform;
		uiViewport.bottomRight.position = new Vector3(2f, -2.5f, 0f);
		Run("wait 0.1");
		Rect rect = viewport.GetComponent<Camera>().rect;
		Assert.Equal(0.2f, rect.x, 3);
		Assert.Equal(0.25f, rect.y, 3);
		Assert.Equal(0.6f, rect.width, 3);
		Assert.Equal(0.5f, rect.height, 3);
		Assert.Equal(0.5f, viewport.GetComponent<Camera>().orthographicSize, 3);
	}
}
