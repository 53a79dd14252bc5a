using UnityEngine;

/// <summary>
/// Opens each site's web share page in the browser.
/// </summary>
static public class SocialShareManager {
	/// <summary>
	/// The game's page, which Facebook's sharer takes in place of text.
	/// </summary>
	private const string GAME_PAGE = "https://itunes.apple.com/app/idXXXXXXXXXX";
	
	static public void ShareToFacebook(){
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + WWW.EscapeURL(GAME_PAGE));
	}
	
	static public void ShareToTwitter(string text){
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(text));
	}
	
	static public void ShareToWeibo(string text){
		Application.OpenURL("http://service.weibo.com/share/share.php?title=" + WWW.EscapeURL(text));
	}
}
