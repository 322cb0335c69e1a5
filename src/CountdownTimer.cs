/*
 * Round timer. Init resets it to duration and shows it, StartCountdown lets FixedUpdate tick it
 * down, a loop sound starts at ten seconds, and at zero the callback fires once and the timer
 * stops. intiaLizeTimerLabel must run before Init or FixedUpdate, since both write to its label.
 */
using UnityEngine;

public class CountdownTimer : MonoBehaviour {

	public delegate void OnCountdownFinish();
	public OnCountdownFinish countdownFinish;
	
	public float duration = 60;
	
	private float ttl = -1;
	private bool active;
	
	private UILabel lbl;
	
	private AudioSource srcTimeLoop;

    public AudioClip sfxTimeOver;

	public void intiaLizeTimerLabel() {
		lbl = GetComponentInChildren<UILabel>();
	}
	
	void Awake() {
		srcTimeLoop = GetComponent<AudioSource>();
	}
	
	void FixedUpdate () {
		if(active) {
			ttl -= Time.deltaTime;
			// Shows two digits, rounded up and never negative: 9.2 s shows "10" and 0.4 s shows
			// "01".
			lbl.text = Mathf.CeilToInt(Mathf.Max(0, ttl)).ToString("00");
			
			if(ttl <= 10) {
				if(!srcTimeLoop.isPlaying) {
					srcTimeLoop.Play();
				}
			}
			
			if(ttl <= 0) {
				if(countdownFinish != null) {
					countdownFinish();
				}
                srcTimeLoop.Stop();
				active = false;
			}
		}
	}
	
	public void Init() {
		active = false;
		ttl = duration;
		lbl.text = ttl.ToString("00");
	}
	
	public void StartCountdown() {
		active = true;
	}
}
