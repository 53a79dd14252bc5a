/*
 * Drives the pause scene. Resume, help, restart and quit hand off to GameManager and
 * GlobalController. The sound and music buttons flip the saved switches and redraw their icons to
 * match.
 */
using UnityEngine;

public class GamePauseNGUI : MonoBehaviour {
	public UISprite spMusic, spSound;
	
	private string nameMusicOn = "PauseMusicOn";
	private string nameMusicOff = "PauseMusicOff";
	
	private string nameSoundOn = "PauseSoundOn";
	private string nameSoundOff = "PauseSoundOff";
	// Use this for initialization
	void Start () {
		UpdateAudioIcon();
	}
	
	void UpdateAudioIcon(){
		spMusic.spriteName = AudioController.musicOn ? nameMusicOn : nameMusicOff;
		// The button's normal sprite is set too, so the button shows the current icon again after
		// its hover or press state ends.
		spMusic.GetComponent<UIButton>().normalSprite = AudioController.musicOn ? nameMusicOn : nameMusicOff;
		spMusic.MakePixelPerfect();
		
		
		spSound.spriteName = AudioController.soundOn ? nameSoundOn : nameSoundOff;
		spSound.GetComponent<UIButton>().normalSprite = AudioController.soundOn ? nameSoundOn : nameSoundOff;
		spSound.MakePixelPerfect();
	}
	
	public void OnBtnResumeClicked(){
		AudioController.PlayButtonSound();
		GameManager.ResumeGame();
	}
	
	public void OnBtnHelpClicked(){
		AudioController.PlayButtonSound();
		GlobalController.ShowHelp();
		// Only the pause overlay is removed; the game stays paused until help's done button
		// resumes it.
		UnloadableScene.UnloadScene("GamePause");
	}
	
	public void OnBtnRestartClicked(){
		AudioController.PlayButtonSound();
		// Restarting reloads the scene while paused, and GameManager.Start then restores the time
		// scale.
		GameManager.ResetGame();
	}
	
	public void OnBtnSoundClicked(){
		AudioController.PlayButtonSound();
		AudioController.ToggleSound();
		UpdateAudioIcon();
	}
	
	public void OnBtnMusicClicked(){
		AudioController.PlayButtonSound();
		AudioController.ToggleMusic();
		UpdateAudioIcon();
	}
	
	public void OnBtnQuitClicked(){
		AudioController.PlayButtonSound();
		GlobalController.QuitToStartScreen();
	}
}
