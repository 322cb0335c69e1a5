/*
 * Scene hub reached through the static instance. It holds the ball, the audio positions other
 * scripts play at, and two per-shot flags that the ball, chunks and horn read and write.
 * GameFinished and BoostActivated are static, update the 2D panels when Controller2D.instance
 * exists, and then raise their static event if anything subscribed.
 */
using UnityEngine;

public class GameflowManager : MonoBehaviour
{
	public delegate void OnGameEnd();
	public static OnGameEnd GameEnd;

    public delegate void OnBoost();
    public static OnBoost GotBoost;

	public Ball ball;

	[HideInInspector]
	public bool isBooingToBePlayed = true;
	[HideInInspector]
	public bool canNetScoreBeCalculated = true;

    public static GameflowManager instance;
    public GameObject[] audioPlayPos;

    void Awake() {
        // The last instance to wake wins, and callers need this Awake to have run first.
        instance = this;
		isBooingToBePlayed = true;
    }

    public static void GameFinished()
    {
        // Shots are stopped before the panels and listeners are told.
        instance.ball.inputEnabled = false;
		if (Controller2D.instance != null) {
			Controller2D.instance.scoringPanelInstance.enableDisableScoringPanel (false);    		
			Controller2D.instance.gameFinishedPanelInstance.enableDisableGameFinishedPanel (true);
		}
		if(GameEnd != null) {
            GameEnd();
        }
    }

    public static void BoostActivated() {
		if (Controller2D.instance != null) {
			Controller2D.instance.scoringPanelInstance.enableBoosterSprite ();
		}
        if(GotBoost != null) {
            GotBoost();
        }
    }

	public void playCrowdAmbienceSound(){
		transform.GetComponent<AudioSource> ().Play ();
	}
	public void stopCrowdAmbienceSound(){
		transform.GetComponent<AudioSource> ().Stop ();
	}
}
