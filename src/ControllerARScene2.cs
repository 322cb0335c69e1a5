/*
 * When the first scan completes, hides the AR tutorial, then plays the solid-ball and break-ball
 * clips before loading gameplay2DMixed asynchronously. Later scan events are ignored. Other
 * scripts reach it through the static instance set in Awake.
 */
using UnityEngine;
using System.Collections;

public class ControllerARScene2 : MonoBehaviour {

	public bool isScanCompletedOnce;
	public GameObject arTutorialScreen;
	public GameObject mainMenuAnim;
	public GameObject solidBall;
	public GameObject breakBall; 
	public Animation mainMenuAnimation;
	[HideInInspector]
	public static ControllerARScene2 instance;
	
	void Awake ()
	{
		instance = this;
	}
	void Start () 
	{

	}
	
	void Update () 
	{
	
	}

	public void ARScanCompleteEvent()
	{
		if(!isScanCompletedOnce)
		{
			isScanCompletedOnce = true;
			arTutorialScreen.SetActive(false);
			mainMenuAnim.SetActive(true);
			StartCoroutine(playAnim());
		}
	}

	IEnumerator playAnim()
	{

		mainMenuAnimation.animation.Play("solidBall");

		// Both waits use the length of the component's default clip, not the length of the named
		// clip that was just played.
		yield return new WaitForSeconds(mainMenuAnimation.clip.length);
		solidBall.SetActive (false);
		breakBall.SetActive (true);
		mainMenuAnimation.animation.Play("breakball");
		yield return new WaitForSeconds(mainMenuAnimation.clip.length);

		Application.LoadLevelAsync("gameplay2DMixed");
	}
}
