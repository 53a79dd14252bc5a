/*
 * Owns the in-game HUD: a coin counter, a pause button and floating labels over scored coins. It
 * is reached through static methods that do nothing while no instance is loaded. Hide and Show
 * toggle the whole UI root for pause and game over.
 */
using UnityEngine;

public class InGameNGUI : MonoBehaviour {
	public GameObject lblCoinCounter;
	public GameObject uiRoot;
	
	public GameObject stars;
	public GameObject lblUp;
	static private InGameNGUI instance;
	// Use this for initialization
	void Awake(){
		instance = this;
	}
	
	void OnDestroy(){
		instance = null;
	}
	
	void Start () {
		InitStars();
	}
	
	void InitStars(){
		// Picks a random multiple of 15 degrees from 0 to 330, and a flip mode cast from 0, 1 or
		// 2.
		int rot = Random.Range(0, 23) * 15;
		int flip = Random.Range(0, 3);
		stars.transform.Rotate(new Vector3(0f, 0f, rot));
		stars.GetComponent<UISprite>().flip = (UISprite.Flip)flip;
	}
	
	public void OnBtnPauseClicked(){
		AudioController.PlayButtonSound();
		GameManager.PauseGame(delegate{
			GlobalController.ShowPause();
		});
	}
	
	static public void SetCoinCounterText(int coinNum){
		if(instance == null)
			return;
		string text = "X ";
		text += coinNum.ToString();
		instance.lblCoinCounter.GetComponent<UILabel>().text = text;
	}
	
	static public void ShowLblUp(Vector3 worldPoint){
		if(instance == null)
			return;
		
		// The pixel offset from screen center is scaled by activeHeight/Screen.height into UI
		// units: with an activeHeight of 640 on a 1280-pixel screen, 200 pixels above center
		// becomes 100 units.
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(worldPoint);
		Vector3 halfScreen = new Vector3(Screen.width/2f, Screen.height/2f, 0);
		Vector3 delta = screenPoint - halfScreen;
		float scrnRatio = (float)instance.uiRoot.GetComponent<UIRoot>().activeHeight/Screen.height;
		delta *= scrnRatio;
		
		// The template's tween is edited and then cloned, so the copy starts at the coin and rises
		// 200 units.
		TweenPosition tweenPos = instance.lblUp.GetComponent<TweenPosition>();
		tweenPos.from = delta;
		tweenPos.to = tweenPos.from;
		tweenPos.to.y += 200f;
		
		Instantiate(instance.lblUp);
	}
	
	static public void Hide(){
		if(instance == null)
			return;
		instance.uiRoot.SetActive(false);
	}
	
	static public void Show(){
		if(instance == null)
			return;
		instance.uiRoot.SetActive(true);
	}
}
