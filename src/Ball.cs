/*
 * Drives the kicked ball. A press that begins in the lower-middle screen area records a start
 * point and time, and the release turns the drag into a velocity change, notifies goalie and
 * player, and plays a kick sound. Hitting the goalie or entering the net schedules Reset after
 * timeToRespawn, which puts the ball back and re-enables input. OnHit counts chunk hits: three
 * accumulated over consecutive scoring shots boost the next shot, and 24 in total end the game.
 * Flags on GameflowManager.instance decide whether the blocked sound plays and whether a net score
 * still counts.
 */
using UnityEngine;

public class Ball : MonoBehaviour 
{
	public float timeToRespawn = 0.2f;
	public Goalie goalie;
    public Player player;

    public bool inputEnabled;
    public bool inputAccepted = true;
    
	public AudioClip sfxKick;
	public AudioClip sfxKickBoost;
	public AudioClip sfxBlocked;
	public AudioClip sfxHitChocolate;
	   
    private Vector3 originalPos;
    private GameObject boostFx;
    
    private Vector2 flingStartPosition;
    private float flingStartTime;

    private bool resetting = false;
    private bool boosted = false;

    /// <summary>
    /// Notifies GameflowManager only on a false-to-true change, and always toggles the boost
    /// particles. It needs Start to have assigned boostFx first.
    /// </summary>
    public bool Boosted {
        get {
            return boosted;
        }
        set {
            if(!boosted && value) {
                GameflowManager.BoostActivated();
            }
            boosted = value;
            boostFx.SetActive(boosted);
        }
    }
    
    /// <summary>
    /// hitCount is a streak: Reset keeps it only after a shot that hit something. totalHit counts
    /// every hit in the game.
    /// </summary>
    private int hitCount = 0;
    private int totalHit = 0;

    private bool hitSomething = false;
    /// <summary>
    /// Cleared by OnHit on an unboosted shot. ChocoChunk ignores the ball while this is false, so
    /// later chunks are untouched until Reset.
    /// </summary>
    private bool collisionEnabled = true;

    public bool CollisionEnabled {
        get {
            return collisionEnabled;
        }
    }
    
    private TrailRenderer trail;

    void Start() {
        originalPos = transform.position;
        // boostFx is the GameObject of the first ParticleSystem in the children, and the Boosted
        // setter switches it on and off.
        boostFx = GetComponentInChildren<ParticleSystem>().gameObject;
        boostFx.SetActive(boosted);
        trail = GetComponentInChildren<TrailRenderer>();
    }

    void Update()
    {
        // Touch takes priority, and the mouse is read only when no touch is active.
        if (inputAccepted && inputEnabled)
        {
        if (Input.touchCount > 0)
        {
            // A release always calls GiveBallImpulse, measured from the last recorded start point.
            // That point changes only on presses inside the ball area.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                GiveBallImpulse(Input.GetTouch(0).position);
            }
            else if(Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if(IsInBallArea(Input.GetTouch(0).position))
                {
                    flingStartPosition = Input.GetTouch(0).position;
                    flingStartTime = Time.time;
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                GiveBallImpulse(Input.mousePosition);
            }
            else if (Input.GetMouseButtonDown(0))
            {
                if(IsInBallArea(Input.mousePosition))
                {
                    flingStartPosition = Input.mousePosition;
                    flingStartTime = Time.time;
                }
            }
        }
        }
    }
    
    /// <summary>
    /// The middle third of the width and the lower half of the height, with screen y counted from
    /// the bottom. On a 1920x1080 screen this is x from 640 to 1280 and y up to 540. Screen.width /
    /// 3 is integer division.
    /// </summary>
    private bool IsInBallArea(Vector2 pos) {
        float w = Screen.width / 3;
		float h = Screen.height / 2;
        return pos.x >= w && pos.x <= Screen.width - w && pos.y <= h;
    }

    void GiveBallImpulse(Vector2 endPosition)
    {
        Vector2 diff = endPosition - flingStartPosition;
        float diffAmp = Mathf.Sqrt(Mathf.Pow(diff.x, 2) + Mathf.Pow(diff.y, 2));

        // Drags of 10 pixels or less are ignored and leave input enabled.
        if (diffAmp > 10) { 
            float time = Time.time - flingStartTime;
            
            // Each axis is normalised to a third of the width or half the height and clamped to
            // [-1, 1]. A 1920x1080 drag of (320, 270) gives 0.5 and 0.5, so the force is x 25 and
            // y 20.
            float sensX = Mathf.Max(-1, Mathf.Min(1, diff.x / (Screen.width / 3f)));
            float sensY = Mathf.Max(-1, Mathf.Min(1, diff.y / (Screen.height / 2f)));
            
            float maxX = 50f;
            float maxZ = 40f;

            float maxAccelZ = 100; // cm/s²
            float minAccelZ = 60;
            // Forward push falls with drag duration but has a floor of 60. Durations of 0.25 s
            // give 75, 0.5 s gives 50 raised to 60, and 1 s or more gives 60.
            float accelZ = Mathf.Max(minAccelZ, (1 - Mathf.Min(1, time)) * maxAccelZ);
            
            Vector3 forceToAdd = new Vector3(sensX * maxX, sensY * maxZ, accelZ);
            // VelocityChange ignores mass, so the vector is added directly to the velocity.
            rigidbody.AddForce(forceToAdd, ForceMode.VelocityChange);
          
            trail.time = 0.3f;
            // No further shot is taken until Reset sets inputEnabled again.
            inputEnabled = false;
            goalie.OnShot(forceToAdd);
            player.OnShot(forceToAdd);
			AudioSource.PlayClipAtPoint(boosted ? sfxKickBoost : sfxKick, GameflowManager.instance.audioPlayPos[2].transform.position);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Goalie")
        {
            OnNet();

            // resetting keeps repeated contacts in one shot from scheduling Reset more than once.
            if(!resetting) {
  				if(GameflowManager.instance.isBooingToBePlayed){
					GameflowManager.instance.isBooingToBePlayed = true;
				}
				// playBooingSound checks isBooingToBePlayed only when it runs, halfway to the
				// respawn. A chunk hit or net-cloth contact before then silences it.
				Invoke("playBooingSound", timeToRespawn / 2f);
                resetting = true;
                Invoke("Reset", timeToRespawn);
            }
        }
    }

	public void playBooingSound(){
		if(GameflowManager.instance.isBooingToBePlayed){
			AudioSource.PlayClipAtPoint(sfxBlocked, GameflowManager.instance.audioPlayPos[2].transform.position);
		}
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Net")
        {
			// Net-cloth contact clears the flag, so a pending blocked sound is skipped.
			if(col.gameObject.transform.name == "InteractiveCloth" || col.gameObject.transform.tag == "netCloth")
			{
				GameflowManager.instance.isBooingToBePlayed = false;
			}

            // The ball's going into the net
            OnNet();

            if(!resetting) {
                resetting = true;
            Invoke("Reset", timeToRespawn);
        }
        }
        
       if(col.gameObject.transform.tag == "inNetBoxCollider")
       {    
            Debug.Log("ball in net");
            // Allows one net score per shot: 300 when boosted, 100 otherwise. A chunk hit also
            // clears the flag, so a shot that broke a chunk earns no net points. Reset re-arms it.
            if(GameflowManager.instance.canNetScoreBeCalculated){
                if(Boosted){
                    scoringPanelScript.AddPoints(300);
                }else{
                    scoringPanelScript.AddPoints(100);
                }
                GameflowManager.instance.canNetScoreBeCalculated = false;
            }
            
       }
    }

    public void Reset()
    {
        if (!hitSomething)
        {
            hitCount = 0;
        }
        
        resetting = false;
        trail.time = 0;
        rigidbody.velocity = Vector3.zero;
        transform.position = originalPos;
        collisionEnabled = true;
        hitSomething = false;
        
        // Assigning through the property notifies GameflowManager only when boost newly turns on.
        Boosted = hitCount >= 3;
		inputEnabled = true;
		// Re-arms the blocked sound and the net score for the next shot.
		GameflowManager.instance.isBooingToBePlayed = true;

        GameflowManager.instance.canNetScoreBeCalculated = true;
    }
    
    public void OnHit()
    {
		GameflowManager.instance.isBooingToBePlayed = false;
		AudioSource.PlayClipAtPoint(sfxHitChocolate, GameflowManager.instance.audioPlayPos[2].transform.position);

        hitCount++;
        totalHit++;
        
        // The game ends through GameflowManager.GameFinished, which also disables input on the
        // ball.
        if(totalHit >= 24)
        {
            GameflowManager.GameFinished();
        }
        
        hitSomething = true;
        
        // An unboosted ball stops breaking chunks for the rest of the shot, while a boosted one
        // keeps colliding.
        if (!Boosted)
        {
            collisionEnabled = false;
        }
    }
    
    public void OnNet() {
    }
}
