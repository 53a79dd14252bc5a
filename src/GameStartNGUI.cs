/*
 * Runs the start screen. It shows the house if the player owns one and shows on or off icons for
 * music and sound from the saved switches. Button taps start a game or flip a switch.
 */
using UnityEngine;

public class GameStartNGUI : MonoBehaviour {
	public GameObject spHouse;
	public GameObject spMusicOn, spMusicOff, spSoundOn, spSoundOff;
	
	// Use this for initialization
	void Start () {
		spHouse.SetActive(false);
		if(Achivement.DoesPlayerHaveHouse())
			spHouse.SetActive(true);
		
		UpdateAudioBtn();
	}
	
	void UpdateAudioBtn(){
		// Each switch has two objects, and exactly one of each pair is active.
		if(AudioController.musicOn){
			spMusicOn.SetActive(true);
			spMusicOff.SetActive(false);
		}
		else{
			spMusicOn.SetActive(false);
			spMusicOff.SetActive(true);
		}
		
		if(AudioController.soundOn){
			spSoundOn.SetActive(true);
			spSoundOff.SetActive(false);
		}
		else{
			spSoundOn.SetActive(false);
			spSoundOff.SetActive(true);
		}
	}
	
	public void OnBtnStartClicked(){
		AudioController.PlayButtonSound();
		GameManager.ResetGame();
	}
	
	public void OnBtnSoundClicked(){
		AudioController.PlayButtonSound();
		AudioController.ToggleSound();
		UpdateAudioBtn();
	}
	
	public void OnBtnMusicClicked(){
		AudioController.PlayButtonSound();
		AudioController.ToggleMusic();
		UpdateAudioBtn();
	}
}
