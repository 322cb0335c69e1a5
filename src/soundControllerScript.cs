/*
 * Plays the game's clips and toggles the win and lose jingle objects. Panels reach it through
 * Controller2D.instance.soundControllerInstance. Click and music clips go through
 * NGUITools.PlaySound, which plays each clip once. The ball, buzzer and congratulations clips use
 * AudioSource.PlayClipAtPoint at the first GameflowManager audio position.
 */
using UnityEngine;

public class soundControllerScript : MonoBehaviour
{

		public AudioClip prireTroBall;
		public AudioClip backButtonAndPauseClick;
		public AudioClip playButtonClick;
		public AudioClip playCustomCountrySelectedClick;
		public AudioClip buzzerTimeUp;
		public AudioClip timerLoop10SecLeft;
		public AudioClip genericClick;
		public AudioClip congratulationsSound;
		public AudioClip menuMusic;
		public AudioClip customisationMusic;
		public AudioClip playerKickAnimMusic;
		public AudioClip stadiumIntroMusic;
		public GameObject musicWinJingle;
		public GameObject musicLoseJingle;
	
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

		public void playPrireTroBall(){
				// Needs GameflowManager.instance with at least one audioPlayPos entry.
				// PlayClipAtPoint creates a temporary source at that world position and removes it
				// after the clip ends.
				AudioSource.PlayClipAtPoint (prireTroBall , GameflowManager.instance.audioPlayPos[0].transform.position);		
		}

		public void playBackButtonOrPauseButton(){
				NGUITools.PlaySound (backButtonAndPauseClick);		
		}

		public void playPlayButtonClicked(){
				NGUITools.PlaySound (playButtonClick);
		}

		public void playCountrySelectedInCustomiseClicked(){
				NGUITools.PlaySound (playCustomCountrySelectedClick);
		}

		public void playBuzzerTimeUp(){
				AudioSource.PlayClipAtPoint(buzzerTimeUp , GameflowManager.instance.audioPlayPos[0].transform.position);
		}

		public void playTimerLoop10SecLeft(){
				NGUITools.PlaySound (timerLoop10SecLeft);
		}

		public void playGenericClick(){
				NGUITools.PlaySound (genericClick);
		}
		
	    public void playCongratulationsSound(){
				AudioSource.PlayClipAtPoint (congratulationsSound,GameflowManager.instance.audioPlayPos[0].transform.position);
		}

		/// <summary>
		/// vol scales only this play. Calling again starts another overlapping play rather than
		/// restarting the first.
		/// </summary>
		public void playMenuMusic(float vol){
				NGUITools.PlaySound (menuMusic, vol);
		}

		public void playCustomisePanelMusic(float vol){
				NGUITools.PlaySound (customisationMusic, vol);
		}

		public void playPlayerKickAnimMusic(float vol){
				NGUITools.PlaySound (playerKickAnimMusic, vol);
		}

		public void playStadiumIntroMusic(float vol){
				NGUITools.PlaySound (stadiumIntroMusic, vol);
		}

		/// <summary>
		/// Only the object is switched on or off, so the jingle depends on what the object itself
		/// plays.
		/// </summary>
		public void playMusicWinJingle(bool toBePlayed){
				musicWinJingle.SetActive (toBePlayed);
		}

		public void playMusicLosejingle(bool toBePlayed){
				musicLoseJingle.SetActive (toBePlayed);
		}
}
