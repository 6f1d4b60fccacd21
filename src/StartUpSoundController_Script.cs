using UnityEngine;

/// <summary>
/// Plays the button sound and the background music. The other scripts reach it only by SendMessage.
/// </summary>
public class StartUpSoundController_Script : MonoBehaviour {
	
public AudioSource buttonSound;
public AudioSource menuBGMusic;
public AudioSource gamePlayBGMusic;

	void playButtonSound() {
		buttonSound.Play();
	}
	
	// The showroom opens.
	void setMenuGallery() {
		gamePlayBGMusic.Stop();
		menuBGMusic.Play();
	}
	
	// A car is chosen and the race scene loads.
	void setGamePlayBGMusicPause() {
		menuBGMusic.Stop();
		gamePlayBGMusic.Play();
	}
	
	// The race is over.
	void pauseGamePlayBGMusic() {
		gamePlayBGMusic.Pause();
	}
}
