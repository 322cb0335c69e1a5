/*
 * Choice panel in the AR scene. Gameplay shows the loader and loads the gameplay scene directly,
 * while AR opens the tutorial and hides this panel.
 */
using UnityEngine;

public class choiceARandGameplayScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void enableDisableChoiceARAndGamePlayPanel(bool toBeEnabled)
	{
		 NGUITools.SetActive(gameObject, toBeEnabled);
	}
	public void onGamePlayChoiceClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		Controller2D.instance.startGameplayIfARisNotChosen();
	}
	public void onARChoiceClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		Controller2D.instance.tutorialPanelIsntance.enableDisableTutorialPanel(true);
		enableDisableChoiceARAndGamePlayPanel(false);
	}
}
