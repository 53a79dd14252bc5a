// The game's scenes, built in code: just the objects and references that the scripts use. Art is a blank placeholder: a sprite name only.
using UnityEngine;

/// <summary>
/// Builders handed to Player by scene name; each runs while Player is building a scene, so nothing
/// made here gets Awake or OnEnable until the whole builder has returned.
/// </summary>
static public class Scenes {
	/// <summary>
	/// Names must match the strings given to Application.LoadLevel and LoadLevelAdditive exactly,
	/// spelling included, since Player looks the builder up by that key and an unregistered name
	/// makes the lookup throw.
	/// </summary>
	static public void Register() {
		Player.Register("Boot", Boot);
		Player.Register("Global", Global);
		Player.Register("Start", Start);
		Player.Register("Main", Main);
		Player.Register("GameHelp", GameHelp);
		Player.Register("GamePause", GamePause);
		Player.Register("GameOver", GameOver);
		Player.Register("AchivementList", AchivementList);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are offsets from the parent; with no
	/// parent the object is a scene root at (x, y).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0f, float y = 0f) {
		GameObject gameObject = new GameObject(name);
		if(parent != null)
			gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(x, y, 0f);
		return gameObject;
	}

	/// <summary>
	/// A sprite whose sprite name is its object's name.
	/// </summary>
	static UISprite Sprite(string name, GameObject parent, float x = 0f, float y = 0f) {
		UISprite sprite = Make(name, parent, x, y).AddComponent<UISprite>();
		sprite.spriteName = name;
		return sprite;
	}

	static UILabel Label(string name, GameObject parent, string text, float x = 0f, float y = 0f) {
		UILabel label = Make(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void Boot() {
		GameObject boot = Make("Boot", null);
		boot.AddComponent<BootController>().loadLevelName = "Start";
		boot.AddComponent<AutoLoadGlobal>();
	}

	static void Global() {
		GameObject audio = Make("AudioController", null);
		AudioController audioController = audio.AddComponent<AudioController>();
		audioController.buttonSound = audio.AddComponent<AudioSource>();
		audioController.coinSound = audio.AddComponent<AudioSource>();
		audioController.stampSound = audio.AddComponent<AudioSource>();
		audioController.backgroundMusic = audio.AddComponent<AudioSource>();
		Make("AdmobController", null).AddComponent<AdmobController>();
		Make("GameCenterController", null).AddComponent<GameCenterController>();
	}

	static void Start() {
		GameObject ui = Make("GameStartNGUI", null);
		GameStartNGUI start = ui.AddComponent<GameStartNGUI>();
		ui.AddComponent<AutoLoadGlobal>();
		// These positions are UI pixels, not world units; each on and off pair shares one spot,
		// -100 for music and 100 for sound, one over the other.
		start.spHouse = Sprite("House", ui, 0f, -200f).gameObject;
		start.spMusicOn = Sprite("MusicOn", ui, -100f, -400f).gameObject;
		start.spMusicOff = Sprite("MusicOff", ui, -100f, -400f).gameObject;
		start.spSoundOn = Sprite("SoundOn", ui, 100f, -400f).gameObject;
		start.spSoundOff = Sprite("SoundOff", ui, 100f, -400f).gameObject;
	}

	/// <summary>
	/// World units: the camera sees 10 high; the platform's top is at -3.5 and a coin is 1 high.
	/// </summary>
	static void Main() {
		// Camera.main finds this camera by its tag; the stub's default orthographicSize of 5 gives
		// the 10-unit view height, 2 × 5.
		GameObject eye = Make("Main Camera", null);
		eye.tag = "MainCamera";
		eye.transform.position = new Vector3(0f, 0f, -10f);
		eye.AddComponent<Camera>();
		eye.AddComponent<CameraController>();

		GameObject game = Make("GameManager", null);
		GameManager gm = game.AddComponent<GameManager>();
		// The coin is built as a root and taken out of the scene by Player.Prefab, so it never
		// falls or wakes; only clones act. Its collider is 1 high, so a coin resting on something
		// has its top 1 above that thing's top.
		GameObject coin = Sprite("Coin", null).gameObject;
		coin.tag = "Coin";
		coin.AddComponent<Rigidbody2D>();
		coin.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1f);
		coin.AddComponent<CoinController>();
		// Prefab drops the object from the list of objects being built, so it can only be called
		// inside a scene builder.
		Player.Prefab(coin);
		gm.coinPrefab = coin;
		// Under GameManager at the origin, a collider 1 high centred at y -4 has its top at -4 +
		// 0.5 = -3.5, and 3 wide it spans x -1.5 to 1.5.
		gm.platform = Sprite("Platform", game, 0f, -4f).gameObject;
		gm.platform.tag = "Coin";
		gm.platform.AddComponent<BoxCollider2D>().size = new Vector2(3f, 1f);
		// Cloned while the scene is still building, so the clone wakes with the rest when
		// GameManager's tree wakes; re-parenting keeps its world position at the origin.
		gm.topCoin = (GameObject)Object.Instantiate(coin, Vector3.zero, Quaternion.identity);
		gm.topCoin.transform.parent = game.transform;
		gm.house = Sprite("House", game, 2.5f, -3f).gameObject;
		gm.backgroundStars = Sprite("BackgroundStars", game).transform;

		GameObject ui = Make("InGameNGUI", null);
		InGameNGUI inGame = ui.AddComponent<InGameNGUI>();
		ui.AddComponent<AutoLoadGlobal>();
		inGame.uiRoot = Make("UIRoot", ui);
		inGame.uiRoot.AddComponent<UIRoot>();
		inGame.lblCoinCounter = Label("LblCoinCounter", inGame.uiRoot, "X 0", -200f, 420f).gameObject;
		inGame.stars = Sprite("Stars", inGame.uiRoot).gameObject;
		// A root prefab whose tween reports to its own object, so OnTweenFinished goes to that
		// object's components, LableUpController among them; the tween's from and to stay zero
		// here.
		UILabel up = Label("LblUp", null, "+1");
		TweenPosition tween = up.gameObject.AddComponent<TweenPosition>();
		tween.eventReceiver = up.gameObject;
		tween.callWhenFinished = "OnTweenFinished";
		up.gameObject.AddComponent<LableUpController>();
		Player.Prefab(up.gameObject);
		inGame.lblUp = up.gameObject;
	}

	static void GameHelp() {
		GameObject root = Make("GameHelp", null);
		// The root bears the scene's name, so UnloadableScene.UnloadScene("GameHelp") finds it
		// with GameObject.Find and removes the scene; GamePause and AchivementList follow the same
		// pattern.
		root.AddComponent<UnloadableScene>();
		root.AddComponent<HelpNGUI>();
		Sprite("HelpPage", root);
	}

	static void GamePause() {
		GameObject root = Make("GamePause", null);
		root.AddComponent<UnloadableScene>();
		GamePauseNGUI pause = root.AddComponent<GamePauseNGUI>();
		pause.spMusic = Sprite("BtnMusic", root, -100f, 0f);
		pause.spMusic.gameObject.AddComponent<UIButton>();
		pause.spSound = Sprite("BtnSound", root, 100f, 0f);
		pause.spSound.gameObject.AddComponent<UIButton>();
	}

	static void GameOver() {
		GameObject root = Make("GameOver", null);
		GameOverNGUI over = root.AddComponent<GameOverNGUI>();
		over.uiRoot = root.AddComponent<UIRoot>();
		over.LblCoinThisTurn = Label("LblCoinThisTurn", root, "", 0f, 200f);
		over.LblMaxCoin = Label("LblMaxCoin", root, "", -100f, 100f);
		over.LblToalCoin = Label("LblTotalCoin", root, "", 100f, 100f);
		over.lblHint = Label("LblHint", root, "", 0f, 0f);
		over.spStamp = Sprite("Stamp", root);
		// Each time it is enabled it runs from 3x to 1x scale over 0.3 s, 9 frames of 1/30 s, then
		// sends OnStampFinished to the root's components, GameOverNGUI among them.
		TweenScale stamp = over.spStamp.gameObject.AddComponent<TweenScale>();
		stamp.from = new Vector3(3f, 3f, 1f);
		stamp.to = new Vector3(1f, 1f, 1f);
		stamp.duration = 0.3f;
		stamp.eventReceiver = root;
		stamp.callWhenFinished = "OnStampFinished";
		over.spStampNewRecord = Sprite("StampNewRecord", root);
		over.btnAchivementLeft = Sprite("BtnAchivementLeft", root, -200f, -300f).gameObject;
		over.btnAchivementCenter = Sprite("BtnAchivementCenter", root, 0f, -300f).gameObject;
		over.btnLeaderBoard = Sprite("BtnLeaderBoard", root, 200f, -300f).gameObject;
		UISprite banner = Sprite("Banner", null);
		banner.gameObject.AddComponent<TweenPosition>().duration = 0.5f;
		Player.Prefab(banner.gameObject);
		over.achivementBannerPrefeb = banner.gameObject;
	}

	static void AchivementList() {
		GameObject root = Make("AchivementList", null);
		root.AddComponent<UIRoot>();
		root.AddComponent<UnloadableScene>();
		AchivementGUI list = root.AddComponent<AchivementGUI>();
		// The grid sits at y 400 in the scroll view, and the stub's UIGrid places children 200
		// apart going down, so the first item lands at 400, the second at 200.
		list.scrollView = Make("ScrollView", root).AddComponent<UIScrollView>();
		list.grid = Make("Grid", list.scrollView.gameObject, 0f, 400f).AddComponent<UIGrid>();
		GameObject item = Sprite("Achivement", null).gameObject;
		AchivementContainer container = item.AddComponent<AchivementContainer>();
		container.iconLight = Sprite("IconLight", item, -150f, 0f);
		container.iconDark = Sprite("IconDark", item, -150f, 0f);
		container.progress = Label("Progress", item, "", 150f, 0f);
		// RequireComponent does nothing in these stubs, so the UITexture that DrawProcessCircle
		// reads is added by hand; at the widget's default 100 by 100 the circle texture is 100
		// pixels square.
		container.processTexture = Make("Process", item, 150f, 0f).AddComponent<ProcessTexture>();
		container.processTexture.gameObject.AddComponent<UITexture>();
		Player.Prefab(item);
		list.achivementPrefeb = item;
	}
}
