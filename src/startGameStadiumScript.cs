/*
 * Runs a countdown on the stadium panel and can show a pop-up with the bonus points earned. Init
 * resets the timer to duration. StartCountdown or resumeCountDown lets FixedUpdate count it down.
 * When it reaches zero, Controller2D.CountDownDone is called and counting stops.
 */
using UnityEngine;

public class startGameStadiumScript : MonoBehaviour {

	public float duration = 10.0f;
	public UILabel timerLabel;
    public UILabel popUplabel;
	private bool active = false;
	private float ttl = -1;
	public UILabel actualScoreLabel;
	public GameObject popUp;

	/// <summary>
	/// This field is static, so its value is shared across instances and must be set before the
	/// pop-up is shown.
	/// </summary>
	public static int pointsEarned;
	string popUpText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (active) {
			// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so ttl still drops by real
			// seconds.
			ttl -= Time.deltaTime;
			// Ceil rounds up, so ttl 9.2 shows "10". Max keeps the label at "00" rather than going
			// negative.
			timerLabel.text = Mathf.CeilToInt(Mathf.Max(0, ttl)).ToString("00");
			if (ttl <= 0)
			{
				countdownFinish();
				// Clearing active stops later steps from calling countdownFinish again.
				active = false;
			}
		}
	}
	
	public void Init ()
	{
		active = false;
		ttl = duration;
		timerLabel.text = ttl.ToString("00");
		actualScoreLabel.text = "0";
	}

	public void StartCountdown ()
	{
		active = true;
	}

	public void pauseCountDown()
	{
		active = false;
	}

	public void resumeCountDown()
	{
		active = true;
	}

	void countdownFinish ()
	{
		Controller2D.instance.CountDownDone ();
	}

	public void enableDisableStadiumPanel (bool isEnabled, bool isPopUp)
	{
        if (isEnabled)
        {
            NGUITools.SetActive(this.gameObject, true);
            if (isPopUp)
            {
                popUpText = "You Have earned " + pointsEarned.ToString() + " points that will be added to your final score!";
                popUplabel.text = popUpText;
                popUp.SetActive(true);
            }
            else
            {
                popUp.SetActive(false);
            }
        }
        else
        {
            NGUITools.SetActive(this.gameObject, false);
        }
	}

	public void onPopUpStartClick(){

			Controller2D.instance.soundControllerInstance.playGenericClick ();
			Controller2D.instance.onStartGameAfterStadiumClick();
	}

}
