using UnityEngine;

public class Player : MonoBehaviour 
{	
	private Animator animator; // This plays the player's animations
	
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

    public void changePlayerPosOnGameEnd()
    {
        // This sets the whole world position, unlike the keeper, which keeps its y and z.
        transform.position = new Vector3(8f,0,-1);
    }

	// Called when the player shoots the ball, we play the animation here
	public void OnShot(Vector3 shotDirection)
    {
		// shotDirection is not used here.
		animator.Play("Kick");
	}
	
	public void playPlayerHappyAnim() {
		animator.Play("player_cheer");
	}
	
	public void playPlayerDisappointAnim() {
		animator.Play("player_disapointed");
	}

}
