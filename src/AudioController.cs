/*
 * Keeps the sound and music switches in PlayerPrefs and applies them. The sound switch mutes or
 * unmutes every source through the global listener volume. The music switch starts or stops the
 * background source, which is set to ignore that volume. The static toggles flip a pref and
 * reapply it at once, and the play helpers reach the scene's sources through the inherited
 * instance.
 */
using UnityEngine;

public class AudioController : SingletonBehavior<AudioController> {
	private const string PREF_SWITCH_SOUND = "SwitchSound";
	private const string PREF_SWITCH_MUSIC = "SwitchMusic";
	
	public AudioSource buttonSound;
	public AudioSource coinSound;
	public AudioSource stampSound;
	public AudioSource backgroundMusic;
	
	/// <summary>
	/// The read defaults to 1, so both switches count as on until the player has toggled them.
	/// </summary>
	static public bool soundOn {
		get{
			return PlayerPrefs.GetInt(PREF_SWITCH_SOUND, 1) == 1;
		}
		
		protected set{
			PlayerPrefs.SetInt(PREF_SWITCH_SOUND, value ? 1 : 0);
		}
	}
	
	static public bool musicOn {
		get{
			return PlayerPrefs.GetInt(PREF_SWITCH_MUSIC, 1) == 1;
		}
		
		protected set{
			PlayerPrefs.SetInt(PREF_SWITCH_MUSIC, value ? 1 : 0);
		}
	}
	
	void Start(){
		
		// Without this, the sound switch, which sets AudioListener.volume to zero, would also
		// silence the music.
		backgroundMusic.ignoreListenerVolume = true;
		
		ApplyAudioPref();
	}
	
	static public void ToggleSound() {
		AudioController.soundOn = !AudioController.soundOn;
		ApplyAudioPref();
	}
	
	static public void ToggleMusic() {
		AudioController.musicOn = !AudioController.musicOn;
		ApplyAudioPref();
	}
	
	/// <summary>
	/// Can run with no instance: then only the listener volume is set, and Start calls this again
	/// to start the music.
	/// </summary>
	static public void ApplyAudioPref() {
		AudioListener.volume = AudioController.soundOn ? 1 : 0;
		if(instance != null){
			if(AudioController.musicOn){
				if(!instance.backgroundMusic.isPlaying)
					instance.backgroundMusic.Play();
			}
			else{
				if(instance.backgroundMusic.isPlaying)
					instance.backgroundMusic.Stop();
			}
		}
	}
	
	static public void PlayButtonSound(){
		instance.buttonSound.Play();
	}
	
	/// <summary>
	/// The pitch stays on the source after playback, so callers that pass nothing set it back to 1.
	/// </summary>
	static public void PlayCoinSound(float pitch = 1f){
		instance.coinSound.pitch = pitch;
		instance.coinSound.Play();
	}
	
	static public void PlayStampSound(){
		instance.stampSound.Play();
	}
	
	static public void StopMusic(){
		if(instance == null)
			return;
		// With music switched off, ApplyAudioPref has already stopped the source, so only the on
		// case needs work here.
		if(AudioController.musicOn && instance.backgroundMusic.isPlaying)
				instance.backgroundMusic.Stop();
	}
	
	static public void PlayMusic(){
		if(instance == null)
			return;
		if(AudioController.musicOn && !instance.backgroundMusic.isPlaying)
			instance.backgroundMusic.Play();
	}
}
