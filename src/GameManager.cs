/*
 * Runs one turn of the stacking game. After a short delay the first coin comes under touch
 * control. Each landing reported by CoinController adds a point, turns control off and spawns a
 * new coin at the top of the screen half a second later. Update drags the newest coin and ends the
 * turn once any coin drops below the screen, which folds the score into GlobalController's totals
 * and shows the game-over scene. Pause and resume swap Time.timeScale and the in-game UI, and
 * static wrappers let the UI scenes drive all of this through the single instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	static public GameManager instance{get;private set;}
	
	public GameObject coinPrefab;
	public GameObject platform;
	public GameObject topCoin;
	public GameObject house;
	/// <summary>
	/// Counts spawned coins, including the starting one, so the first coin from AddNewCoin gets
	/// index 2.
	/// </summary>
	public int coinCount = 1;
	/// <summary>
	/// Landings scored this turn; this value, not coinCount, feeds the counter, the record and the
	/// totals.
	/// </summary>
	public int coinEffective = 0;
	
	public float coinDragSpeed = 0.4f;
	
	public bool isTest = false;
	public bool shouldDeleteAllPrefs = false;
	
	public float timeScale = 1f;
	
	/// <summary>
	/// Coins in play, in spawn order; the last entry is the one the player drags.
	/// </summary>
	private List<CoinController> coinCtrlList = new List<CoinController>();
	private ControlCoinState controlCoinState = ControlCoinState.Off;
	
	public Transform backgroundStars;
	
	private Vector3 camVelocity;
	public GameState gameState;
	
	
	// Use this for initialization
	void Start () {
		InitStars();
		
		if(shouldDeleteAllPrefs)
			PlayerPrefs.DeleteAll();
		
		house.SetActive(false);
		if(Achivement.DoesPlayerHaveHouse())
			house.SetActive(true);
		
		// This also restores normal speed after a restart from the pause screen, where timeScale
		// was left at 0.
		Time.timeScale = timeScale;
		
		StartCoroutine(GameStart(0.5f));
		
		Analytics.ReportGameMain();
	}
	
	void InitStars(){
		// The rotation is a random multiple of 15 degrees from 0 to 345, and each flip is -1 or +1
		// on its axis.
		int rot = Random.Range(0, 24) * 15;
		int flipX = Random.Range(0, 2) == 0 ? -1 : +1;
		int flipY = Random.Range(0, 2) == 0 ? -1 : +1;
		backgroundStars.transform.Rotate(new Vector3(0f, 0f, rot));
		Vector3 scale = new Vector3(flipX, flipY, backgroundStars.localScale.z);
		backgroundStars.localScale = scale;
	}
	
	void Awake(){
		instance = this;
	}
	
	void OnDestroy(){
		instance = null;
	}
	
	IEnumerator GameStart(float waitSec){
		yield return new WaitForSeconds(waitSec);
		InGameNGUI.SetCoinCounterText(0);
		InGameNGUI.Show();
		gameState = GameState.InGame;
		// The preplaced topCoin becomes the first controlled coin; until this runs the list is
		// empty, so MoveCoin and CheckCoinBelowScreen do nothing.
		coinCtrlList.Add(topCoin.GetComponent<CoinController>());
		controlCoinState = ControlCoinState.On;
		
		// Only the very first turn opens help, which pauses the game before the player can drag.
		if(GlobalController.turnCount == 0){
			PauseGame(delegate{
				GlobalController.ShowHelp();
			});
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(gameState == GameState.InGame){
			// set timeScale
			Time.timeScale = timeScale;
	
			// The controllement of dragging the coin
			MoveCoin();
			
			// check if coins are below the screen
			CheckCoinBelowScreen();
		}
	}
	
	void CheckCoinBelowScreen(){
		bool anyCoinBelowScreen = false;
		foreach(CoinController ctrl in coinCtrlList){
			// A screen y below 0 means the coin's center is past the bottom edge, and one such
			// coin ends the turn.
			Vector3 coinPos = Camera.main.WorldToScreenPoint(ctrl.gameObject.transform.position);
			if(coinPos.y < 0){
				anyCoinBelowScreen = true;
				break;
			}
		}
		
		if(anyCoinBelowScreen)
			GameOver();
	}
	
	void MoveCoin(){
		// Control is off between a landing and the next spawn, so the coin that just landed cannot
		// be dragged.
		if(coinCtrlList.Count == 0 || controlCoinState == ControlCoinState.Off)
			return;
		CoinController topCoin = coinCtrlList[coinCtrlList.Count - 1];
		Vector3 pos = topCoin.gameObject.transform.position;
		if(Input.touchCount > 0){
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Moved){
				// Only horizontal drag is used: the first touch's pixel delta is scaled by frame
				// time and coinDragSpeed.
				Vector2 delta = touch.deltaPosition;
				// move the position of this top coin
				pos.x += delta.x * Time.deltaTime * coinDragSpeed;
				
				// adjust the postion so the coin doesn't go out of the screen
				// calc the Z of the coin
				float z = (pos - Camera.main.gameObject.transform.position).z;
				float left, right;
				// The depth from the camera lets ViewportToWorldPoint find the world x of the
				// screen's left (0) and right (1) edges at the coin's plane.
				left = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, z)).x;
				right = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, z)).x;
				pos.x = Mathf.Clamp(pos.x, left, right);
				
				topCoin.gameObject.transform.position = pos;
			}
		}
	}
	
	public void AddNewCoin(){
		// Picks a random pixel x across the width at the top edge and converts it to world space;
		// z is then forced to the gameplay plane.
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Screen.height, 0));
		pos.z = 0;
		if(isTest)
			pos.x = 0;
		GameObject coin = (GameObject)Object.Instantiate(coinPrefab, pos, Quaternion.identity);
		coin.transform.parent = gameObject.transform;
		
		// start controlling the new coin
		CoinController ctrl = coin.GetComponent<CoinController>();
		
		coinCount ++;
		ctrl.coinIndex = coinCount;
		
		// The new coin can be dragged at once, even in test mode, where it spawns with no delay.
		controlCoinState = ControlCoinState.On;
		
		// so now, we have two coins in this layer
		coinCtrlList.Add(ctrl);
		
		// Repointing topCoin lets CameraController measure the stack from the newest coin.
		topCoin = coin;
	}
	
	public IEnumerator AddNewCoin(float waitSec){
		yield return new WaitForSeconds(waitSec);
		AddNewCoin();
	}
	
	public void CoinCollide(CoinController coin){
		// Landings during pause or after game over are ignored.
		if(gameState == GameState.InGame){
			// Update the coins counter
			coinEffective ++;
			InGameNGUI.SetCoinCounterText(coinEffective);
			
			// now, we only have one coin(the top coin)
			controlCoinState = ControlCoinState.Off;
			
			// The camera check runs before the new coin spawns, so it still measures the coin that
			// just landed.
			Camera.main.GetComponent<CameraController>().CheckAndMove();
	
			// generate a new coin
			if(isTest){
				AddNewCoin();
			}
			else{
				// WaitForSeconds uses scaled time, so a pause during this half second delays the
				// spawn.
				StartCoroutine(AddNewCoin(0.5f));
			}
			
			AudioController.PlayCoinSound();
			InGameNGUI.ShowLblUp(coin.transform.position);
		}
	}
	#region The pause and resume controllement
		/// <summary>
		/// pauseStatus is not read; when the app returns, the state is already Pause, so the guard
		/// skips it.
		/// </summary>
		void OnApplicationPause(bool pauseStatus){
			if(gameState == GameState.InGame){
				AudioController.StopMusic();
				PauseGame(delegate{
					GlobalController.ShowPause();
				});
			}
		}
		public enum SceneAfterPause{
			Pause,
			Help
		}
		#region new game over and new high score
			static public bool IsNewRecord(){
				if(instance == null)
					return false;
				// This is compared after Over has raised maxCoin, so a new best and a tie with the
				// old one both count: with a best of 10, a 10-coin turn is a record.
				return (instance.coinEffective >= GlobalController.maxCoin);
			}
			
			void Over(){
				// The guard limits the totals, turn count and reports to one update per turn, even
				// if GameOver is called again.
				if(gameState == GameState.GameOver)
					return;
				gameState = GameState.GameOver;
				// generate new max coins count
				if(coinEffective >= GlobalController.maxCoin)
					GlobalController.maxCoin = coinEffective;
				
				// update total
				GlobalController.totalCoin += coinEffective;
				
				// update the turn count
				GlobalController.turnCount ++;
				
				// The reports run after the globals are updated, so they include this turn's
				// coins.
				Achivement.ReportTotalCoin(GlobalController.totalCoin);
				Achivement.ReportTurnCount(GlobalController.turnCount);
				Achivement.ReportTurnCoin(coinEffective);
				
				Analytics.ReportCoinCountPerTurn(coinEffective);
				
				// show the game over screen
				GlobalController.ShowGameOver();
			}
			static public void GameOver(){
				if(instance == null)
					return;
				instance.Over();
			}

		#endregion
		void Pause(){
			if(gameState != GameState.InGame)
				return;
			
			// A zero time scale stops physics and the scaled-time waits in GameStart and
			// AddNewCoin.
			Time.timeScale = 0f;
			gameState = GameState.Pause;
			InGameNGUI.Hide();
			
		}
		
		static public void PauseGame(CommandDelegate command){
			if(instance == null)
				return;
			instance.Pause();
			// The command runs whenever an instance exists, even when Pause returned early because
			// the game was not in play.
			command();
		}
		
		void Resume(){
			if(gameState != GameState.Pause)
				return;
			
			// Both overlay scenes are unloaded, since resume can come from either pause or help.
			UnloadableScene.UnloadScene("GamePause");
			UnloadableScene.UnloadScene("GameHelp");
			InGameNGUI.Show();
			Time.timeScale = timeScale;
			gameState = GameState.InGame;
			AudioController.PlayMusic();
		}
		
		static public void ResumeGame(){
			if(instance == null)
				return;
			instance.Resume();
		}
		
		static public void ResetGame(){
			// Reloading the scene rebuilds the manager, coins and camera, and Start then resets
			// Time.timeScale.
			Application.LoadLevel("Main");
		}
	#endregion
	
	

	static public int GetCoinThisTurn(){
		if(instance == null)
			return 0;
		return instance.coinEffective;
	}
	
	enum ControlCoinState{
		On,
		Off
	}
}
