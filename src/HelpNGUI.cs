/*
 * Closes the help overlay and resumes the paused game when its done button is tapped.
 */
using UnityEngine;

public class HelpNGUI : MonoBehaviour {
	public void OnBtnDoneClicked(){
		print("OnBtnDoneClicked");
		UnloadableScene.UnloadScene("GameHelp");
		GameManager.ResumeGame();
	}
}
