/*
 * Shows or hides the scoring-system panel. Its back button plays the back sound, hides this panel
 * and reopens the menu through the Controller2D singleton.
 */
using UnityEngine;

public class scoringSystemPanelScript : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void backButtonClicked ()
		{
				Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton ();
				enableDisableScoringSystemPanel (false);
				Controller2D.instance.menuPanelInstance.enableDisableMenuPanel (true);

		}

		public void enableDisableScoringSystemPanel (bool toBeEnabled)
		{
				NGUITools.SetActive (this.gameObject, toBeEnabled);
		}
}
