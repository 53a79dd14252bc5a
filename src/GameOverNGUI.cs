/*
 * Builds the game-over screen. It hides the in-game UI, fills the labels from this turn's coins
 * and GlobalController's totals, and places a randomly tilted grade stamp, plus a second stamp for
 * a record. For each newly completed achievement it slides up a banner, one every three seconds.
 * Its button handlers play the click sound and then hand off to the ad, leaderboard, achievement
 * list or share calls.
 */
using UnityEngine;
using System.Collections;

public class GameOverNGUI : MonoBehaviour {
	public UILabel LblCoinThisTurn, LblMaxCoin, LblToalCoin;
	
	public UISprite spStamp;
	public UISprite spStampNewRecord;
	public UILabel lblHint;
	
	public GameObject achivementBannerPrefeb;
	public UIRoot uiRoot;
	
	public GameObject btnAchivementLeft;
	public GameObject btnAchivementCenter;
	public GameObject btnLeaderBoard;
	
	/// <summary>
	/// Counts the banners queued so far; each new banner waits this many spans.
	/// </summary>
	private int achivementShowOrder = 0;
	private float achivementBannerSpanTime = 3f;
	// Use this for initialization
	void Awake(){
		// disable mini btn until the page is loaded.
		btnAchivementLeft.SetActive(false);
		btnAchivementLeft.SetActive(true);
		btnAchivementCenter.SetActive(false);
		btnLeaderBoard.SetActive(false);
	}
	void Start () {
		InGameNGUI.Hide();
		SetTextForLabels();
		SetupStampNewRecord();
		SetupStamp();
		SetupUnlockedAchivements();
	}
	
	void SetupUnlockedAchivements(){
		foreach(Achivement achivement in Achivement.achivementList){
			if(achivement.IsCompleted() && !achivement.showed){
				// StartCoroutine runs the coroutine up to its first yield right away, so the delay
				// reads the order before it is increased: banners wait 0, 3, 6 seconds and so on.
				StartCoroutine(ShowAchivementBanner(achivement));
				achivementShowOrder ++;
			}
		}
	}
	
	IEnumerator ShowAchivementBanner(Achivement achivement){
		float spanTime = achivementShowOrder * achivementBannerSpanTime;
		yield return new WaitForSeconds(spanTime);
		Vector3 pos = Vector3.zero;
		pos.y = -uiRoot.activeHeight/2f;
		
		GameObject banner = Instantiate(achivementBannerPrefeb, pos, Quaternion.identity) as GameObject;
		banner.name = achivement.achivementName + "Banner";
		banner.transform.parent = uiRoot.transform;
		
		UISprite sprite = banner.GetComponent<UISprite>();
		sprite.spriteName = achivement.completeBanner;
		sprite.MakePixelPerfect();
		sprite.SetAnchor(uiRoot.transform);
		
		TweenPosition tweenPos = banner.GetComponent<TweenPosition>();
		// The tween starts the banner half its height below y = -activeHeight/2 and ends half its
		// height above it, a rise of one sprite height.
		tweenPos.from = new Vector3(0, -uiRoot.activeHeight/2f - sprite.height / 2f, 0);
		tweenPos.to = tweenPos.from;
		tweenPos.to.y += sprite.height;
		
		// This is set only once the banner is made, so a banner whose delay has not run out when
		// this screen closes is shown again on a later game-over screen.
		achivement.showed = true;
	}
	
	void SetupStampNewRecord(){
		spStampNewRecord.gameObject.SetActive(false);
		if(GameManager.IsNewRecord()){
			spStampNewRecord.spriteName = "StampNewRecord";
			spStampNewRecord.transform.position = new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(0f, -0.3f), 0f);
			// Random.Range with int bounds excludes the upper one, so the tilt is one of -60 to 45
			// degrees in 15-degree steps.
			spStampNewRecord.transform.Rotate(0, 0, Random.Range(-4, 4) * 15);
			spStampNewRecord.gameObject.SetActive(true);
		}
	}
	
	void SetupStamp(){
		spStamp.gameObject.SetActive(false);
		int coins = GameManager.GetCoinThisTurn();
		string spriteName = "StampNotBad";
		// Below BEGINNER_COIN the stamp stays NotBad; each band includes its lower bound and
		// excludes the next band's.
		if(Achivement.BEGINNER_COIN <= coins && coins < Achivement.INTERMEDIATE_COIN){
			spriteName = "StampGoodJob";
		}
		else if(Achivement.INTERMEDIATE_COIN <= coins && coins < Achivement.EXPERT_COIN){
			spriteName = "StampGreat";
		}
		else if(Achivement.EXPERT_COIN <= coins){
			spriteName = "StampExcellent";
		}
		spStamp.spriteName = spriteName;
		spStamp.MakePixelPerfect();
		
		Vector3 stampPos;
		
		stampPos = new Vector3();
		stampPos.x = Random.Range(-0.3f, 0.3f);
		stampPos.y = Random.Range(0.5f, 0.8f);
		spStamp.transform.position = stampPos;
		spStamp.transform.Rotate(0, 0, Random.Range(-4, 4) * 15);
		spStamp.gameObject.SetActive(true);
	}
	
	void SetTextForLabels(){	
		LblCoinThisTurn.text = GetCoinThisTurnText();
		LblMaxCoin.text = GlobalController.maxCoin.ToString();
		LblToalCoin.text = GlobalController.totalCoin.ToString();
		
		lblHint.text = GetHintText();
	}
	
	public void OnStampFinished(){
		AudioController.PlayStampSound();
	}
	public void OnLeaderBoardBtnClicked(){
		AudioController.PlayButtonSound();
		GameCenterController.ShowLeaderBoard();
	}
	
	public void OnPlayAgainBtnClicked(){
		AudioController.PlayButtonSound();
		// The reset is passed as the callback, so the new turn starts when ShowPageAd invokes it.
		AdmobController.ShowPageAd(delegate{
			GameManager.ResetGame();
		});
	}
	
	public void OnAchivementBtnClicked(){
		AudioController.PlayButtonSound();
		GlobalController.ShowAchivementList();
	}
	
	public void OnHomeBtnClicked(){
		AudioController.PlayButtonSound();
		AdmobController.ShowPageAd(delegate{
			GlobalController.QuitToStartScreen();
		});
	}
	
	public void OnFacebookBtnClicked(){
		AudioController.PlayButtonSound();
		SocialShareManager.ShareToFacebook();
	}
	
	public void OnTwitterBtnClicked(){
		AudioController.PlayButtonSound();
		string text = GetShareText();
		SocialShareManager.ShareToTwitter(text);
	}
	
	public void OnWeiboBtnClicked(){
		AudioController.PlayButtonSound();
		string text = GetShareText();
		SocialShareManager.ShareToWeibo(text);
	}
	
	string GetShareText(){
		// {0} is this turn's coins and {1} is the best ever.
		string str = "I stack up {0} carrot coins, and I can stack up {1} carrot coins in 1 turn! #CoinsUp";
		return string.Format(str, GameManager.GetCoinThisTurn(), GlobalController.maxCoin);
	}
	
	string GetCoinThisTurnText(){
		string text = GameManager.GetCoinThisTurn().ToString();
		string txt = string.Empty;
		int cnt = text.Length;
		// Puts a space between digits, so 123 becomes "1 2 3", while a single digit gets none.
		for(int i=0;i<cnt;i++){
			txt += text[i];
			if(i != cnt - 1)
				txt += " ";
		}
		return txt;
	}
	
	string GetHintText(){
		string text = string.Empty;
		int total = GlobalController.totalCoin;
		// The hint counts down to the house price in total coins.
		if(total < Achivement.HOUSE_PRICE){
			text += (Achivement.HOUSE_PRICE - total).ToString() + " coins to go!";
		}
		else{
			text += "You already have a house!";
		}
		return text;
	}
}
