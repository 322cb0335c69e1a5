/*
 * Pause overlay. The scoring panel shows it after setting timeScale to 0. Resume restores ball
 * input and time. Restart and Quit both reset timeScale and reload gameplay.
 */
using UnityEngine;

public class pausePanelScript : MonoBehaviour {
	public Ball ball;
	void Start () 
	{
	}

	void Update () 
	{
	}

	public void onResumeClick ()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		// Both input flags are restored, because onPausePanelClick cleared inputEnabled.
		ball.inputAccepted = true;
		ball.inputEnabled = true;
		Time.timeScale = 1f;
		Controller2D.instance.pausePanelInstance.enableDisablePausePanel(false);
	}
	public void onRestartClick ()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		playerPrefsController.setisGameToBePlayedOnRestart(1);
		// Time.timeScale is global and survives a scene load, so it must be reset to 1 before
		// reloading; otherwise the new round would start frozen.
		Time.timeScale = 1f;
		Controller2D.instance.loadGameplay();
	}
	public void onQuitClick ()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		// Unlike Restart, Quit does not set the restart flag, so the reload follows whatever flag
		// is already stored.
		Time.timeScale = 1f;
		Controller2D.instance.loadGameplay();
	}
	public void enableDisablePausePanel(bool toBeEnabled)
	{
		NGUITools.SetActive (this.gameObject, toBeEnabled);
	}
}
