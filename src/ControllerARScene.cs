/*
 * Plays the stadium animation on this object while the AR target is tracked, then hands the view
 * over to a regular camera. Update polls for the clip's end, and isAnimComplete then reparents the
 * stadium, copies the AR camera's pose to mainCamera and turns the AR objects off. After that,
 * Update flies mainCamera toward stadiumNet. pauseAnim and resumeAnim are reached through the
 * static instance set in Awake.
 */
using UnityEngine;

public class ControllerARScene : MonoBehaviour 
{
	GameObject stadiumObject;
	public Animation stadiumAnimation;
	private bool animDone;
	private bool isAnimStarted;
	public GameObject ARCamera;
	public GameObject imageTarget;
	public GameObject mainCamera;
	public GameObject arTutorialScreen;
	public bool isAnmationRunning;
	public GameObject stadiumNet;
	public int counter1;
	public int counter2;
	public bool moveCameraNow;

	[HideInInspector]
	public static ControllerARScene instance;

	void Start () 
	{
		stadiumObject = gameObject;
		counter1 = 0;
		counter2 = 1;
	}

	void Awake()
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(isAnmationRunning && !animDone)
		{
			// animDone makes this hand-off fire only once, even though Update keeps running.
			if(!animation.isPlaying)
			{
				animDone = true;
				isAnimComplete();
			}
		}

		if(moveCameraNow)
		{
			Debug.Log("stadium net pos : "+stadiumNet.transform.position);
			Debug.Log("main Camera pos : "+mainCamera.transform.position);
			// The camera moves at 800 units per second and stops exactly at the net without
			// overshooting, for example about 13.3 units per frame at 60 fps.
			mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position,stadiumNet.transform.position,Time.deltaTime*800);
		}
	
	}

	void isAnimComplete()
	{
		if(!animation.isPlaying)
		{
			Debug.Log("Anim finished");
			
			
			// Moves the stadium up two hierarchy levels before imageTarget is deactivated below;
			// this needs the object to have a grandparent.
			stadiumObject.transform.parent = this.transform.parent.parent;
			mainCamera.transform.position = ARCamera.transform.position;
			mainCamera.transform.rotation = ARCamera.transform.rotation;
			imageTarget.SetActive(false);
			ARCamera.SetActive(false);
			mainCamera.GetComponent<Camera>().fieldOfView = 25;
			mainCamera.SetActive(true);
			moveCameraNow = true;
			mainCamera.transform.LookAt(stadiumNet.transform);
			playerPrefsController.setIsComingFromARScene(1);
		}
		else
		{
			// If the clip is still playing, checks again every 0.7 seconds until it stops.
			Invoke("isAnimComplete",0.7f);
		}
	}

	public void pauseAnim()
	{
		counter1++;
		Debug.Log("Tracking Lost "+counter1);
		animation[stadiumAnimation.clip.name].speed = 0;
		isAnmationRunning = false;
	}

	public void resumeAnim()
	{
		isAnmationRunning = true;
		// Only the first resume hides the tutorial and starts the clip. Later resumes just restore
		// speed 1 after pauseAnim set it to 0.
		if(!isAnimStarted)
		{
			arTutorialScreen.SetActive(false);
			Debug.Log("Start my anim");
			animation.Play(stadiumAnimation.clip.name);
			isAnimStarted = true;
		}
		
		counter2++;
		Debug.Log("Track Gained "+counter2);
		animation[stadiumAnimation.clip.name].speed = 1;
	}

	
}
