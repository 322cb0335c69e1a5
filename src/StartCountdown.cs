/*
 * Pre-round 3-2-1-Go display. BeginCountdown loads ttl, and FixedUpdate shows the matching number
 * sprite, ticking whenever the number changes. Once ttl passes zero it fires countdownFinish,
 * plays the go sound and shows the enlarged go sprite. The sprite pulses with the fractional part
 * of ttl. A second after zero, ttl jumps to -100, which halts all updates until BeginCountdown
 * runs again.
 */
using UnityEngine;

public class StartCountdown : MonoBehaviour {
	
    public delegate void OnCountdownFinish();
    public OnCountdownFinish countdownFinish;

    public string threeSpriteName;
    public string twoSpriteName;
    public string oneSpriteName;
    public string goSpriteName;

    public AudioClip sfxTick;
    public AudioClip sfxGo;
	
	public float countdownTime = 3;

	public float grownScale = 2;
    private UILabel lbl;
	/// <summary>
	/// Starting at 3 makes the countdown run as soon as the object exists, even before
	/// BeginCountdown is called.
	/// </summary>
	private float ttl = 3;

    private int lastNb;

    private UISprite countDownSprite;

    public void Awake() {
        initializeCountdown();
    }

    public void initializeCountdown() {
		 countDownSprite = GetComponent<UISprite>();
	}
	
	void FixedUpdate () {
		if(ttl > -3) {
			ttl -= Time.deltaTime;
			if(ttl > 0) {
				// Ceil maps 2.4 s to 2. Values above 3 change no sprite but still tick.
				int nb = Mathf.CeilToInt(ttl);
                if (nb == 3) {
                    countDownSprite.spriteName = threeSpriteName;
                } else if (nb == 2) {
                    countDownSprite.spriteName = twoSpriteName;
                } else if (nb == 1) {
                    countDownSprite.spriteName = oneSpriteName;
                }
                if(nb != lastNb) {
                    AudioSource.PlayClipAtPoint(sfxTick, GameflowManager.instance.audioPlayPos[1].transform.position);
                }

                lastNb = nb;
			} else if(ttl > -1){
                // Comparing against the go sprite name makes this branch run only once per
                // countdown.
                if(countDownSprite.spriteName != goSpriteName) {
                    if (countdownFinish != null) {
                        countdownFinish();
                    }

                    AudioSource.PlayClipAtPoint(sfxGo, GameflowManager.instance.audioPlayPos[1].transform.position);
                    countDownSprite.width = 256;
                    countDownSprite.height = 152;
                    countDownSprite.spriteName = goSpriteName;
                }
            } else {
                // -100 fails the outer ttl > -3 test from the next step on.
                ttl = -100;
            }
			// Each number starts at grownScale - 1 and shrinks to zero. At ttl 2.25 with
			// grownScale 2 the scale is 0.25, and at -100 it is 0, which hides the sprite.
			float decimals = Mathf.Abs(ttl % 1);
			float s = (grownScale - 1) * decimals;
			transform.localScale = new Vector3(s, s, s);
		}	
	}

    public void BeginCountdown() {
        ttl = countdownTime;
        // -1 matches no shown number, so the first number always ticks.
        lastNb = -1;
    }
}
