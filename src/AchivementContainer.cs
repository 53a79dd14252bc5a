/*
 * Shows one achievement in a list cell. It sets sprite names from the achievement's derived names,
 * then shows either the light icon when complete, or the dark icon, percent label and progress
 * circle.
 */
using UnityEngine;

public class AchivementContainer : MonoBehaviour {
	public UISprite iconLight;
	public UISprite iconDark;
	public UILabel progress;
	public Achivement achivement;
	public ProcessTexture processTexture;

	// Call this for update the information of this container.
	public void UpdateInfo() {
		if(achivement == null) {
			return;
		}

		iconLight.spriteName = achivement.iconLight;
		iconDark.spriteName = achivement.iconDark;
		progress.text = achivement.GetProgress() + "%";
		GetComponent<UISprite>().spriteName = achivement.board;

		// Everything is hidden first so that only the branch below decides what is visible.
		iconLight.enabled = false;
		iconDark.enabled = false;
		progress.enabled = false;
		processTexture.enabled = false;

		if(achivement.IsCompleted()) {
			iconLight.enabled = true;
		} 
		else {
			iconDark.enabled = true;
			progress.enabled = true;
			processTexture.enabled = true;

			processTexture.process = achivement.GetProgress();
			processTexture.DrawProcessCircle();
		}
	}
}
