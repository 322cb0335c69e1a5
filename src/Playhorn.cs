/*
 * When any collider enters the trigger, a horn is scheduled halfway through the ball's respawn
 * delay. It plays only if the booing flag is still set at that moment, so a chunk hit or net-cloth
 * contact in between cancels it.
 */
using UnityEngine;

public class Playhorn : MonoBehaviour {

	public AudioClip sfxHorn;

	void OnTriggerEnter(Collider c)
	{
		if(GameflowManager.instance.isBooingToBePlayed){
			GameflowManager.instance.isBooingToBePlayed = true;
		}
		Invoke ("playBooingSoundTwo", GameflowManager.instance.ball.timeToRespawn / 2f);
	}

	public void playBooingSoundTwo(){
		if(GameflowManager.instance.isBooingToBePlayed){
			AudioSource.PlayClipAtPoint(sfxHorn, GameflowManager.instance.audioPlayPos[2].transform.position);
		}
	}
}
