/*
 * Makes the goalkeeper react to a shot. OnShot picks one of four block methods from the shot
 * direction and schedules it with a delay; each block plays a jump sound and a dive animation.
 * Separate public methods move the keeper and play cheering or crying with sound at the end of a
 * game. The keeper subscribes to the static GameflowManager.GameEnd in Start and unsubscribes in
 * OnDestroy, so the event keeps no reference to a destroyed keeper.
 */
using UnityEngine;

public class Goalie : MonoBehaviour 
{
    public AudioClip sfxJump;
    public AudioClip sfxPlayerWin;
    public AudioClip sfxPlayerLost;
	
	private Animator animator; // This plays the goalkeeper's animations (jumps and cheering)
	
	void Awake()
    {
        animator = GetComponent<Animator>();
	}
    
    void Start()
    {
        GameflowManager.GameEnd += OnEndGame;
    }

    void OnDestroy()
    {
        GameflowManager.GameEnd -= OnEndGame;
    }

    void OnEndGame()
    {
    }

    public void changeGoaliePosOnGameEnd()
    {
        Vector3 temp = transform.position;
        // Only x changes; y and z keep their current values.
        temp.x = -12.75f;
        transform.position = temp;
    }
    // Called when the player shoots the ball
    public void OnShot(Vector3 shotDirection)
    {
        // Calculate how much delay we want on the goalkeeper
        float delay = 0.2f + (1f - (shotDirection.z / 80f)) + Random.value * 0.2f;
        
        // Delay example: z of 40 with Random.value 0.5 gives 0.2 + 0.5 + 0.1 = 0.8 seconds, and a
        // larger z shortens it. An x of exactly 0 counts as left, and a y of exactly 25 counts as
        // bottom.
        if (shotDirection.x > 0)
        {
            if (shotDirection.y > 25)
            {
                // Invoke finds the method by its name string, so renaming a Block method fails
                // only at runtime.
                Invoke("BlockTopRight", delay);
            }
            else
            {
                Invoke("BlockBottomRight", delay);
            }
        }
        else
        { 
            if (shotDirection.y > 25)
            {
                Invoke("BlockTopLeft", delay);
            }
            else
            {
                Invoke("BlockBottomLeft", delay);
            }
        }
    }
	
	void BlockTopRight()
    {
        // All four blocks play the jump sound at audioPlayPos[1], while the end-of-game reactions
        // use audioPlayPos[3].
        AudioSource.PlayClipAtPoint(sfxJump, GameflowManager.instance.audioPlayPos[1].transform.position);
		animator.Play("goalie_jump_top_left");
	}
	
	void BlockTopLeft()
    {
        AudioSource.PlayClipAtPoint(sfxJump, GameflowManager.instance.audioPlayPos[1].transform.position);
		animator.Play("goalie_jump_top_right");
	}
	
	void BlockBottomRight()
    {
        AudioSource.PlayClipAtPoint(sfxJump, GameflowManager.instance.audioPlayPos[1].transform.position);
		animator.Play("goalie_bottom_left");
	}
	
	void BlockBottomLeft()
    {
        AudioSource.PlayClipAtPoint(sfxJump, GameflowManager.instance.audioPlayPos[1].transform.position);
		animator.Play("goalie_jump_bottom_right");
	}

	public void playGoalieHappyAnim() {
		animator.Play("gaolie_happy");
        // The keeper's happy animation pairs with sfxPlayerLost, and the cry animation below pairs
        // with sfxPlayerWin.
        AudioSource.PlayClipAtPoint(sfxPlayerLost, GameflowManager.instance.audioPlayPos[3].transform.position);
	}

	public void playGoalieDisappointAnim() {
		animator.Play("goalie_cry");
        AudioSource.PlayClipAtPoint(sfxPlayerWin, GameflowManager.instance.audioPlayPos[3].transform.position);
	}
}
