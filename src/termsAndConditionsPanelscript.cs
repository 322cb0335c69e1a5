/*
 * Shows the terms panel and remembers which screen opened it, so the back button returns there.
 * The opener can be the Facebook panel, the registration panel or the main menu. Each opener sets
 * at most one origin flag and clears the others.
 */
using UnityEngine;

public class termsAndConditionsPanelscript : MonoBehaviour {

		bool isAccessedFromFacebook  = false;
		bool isAccessedFromRegPanel = false;
		bool isAccessedFromInfoButton = false;

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		public void backButtonClicked(){
				Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton ();

				if (isAccessedFromFacebook) {
						Controller2D.instance.facebookPanelInstance.enableDisableFacebookPanel (true, true);
				}
				if (isAccessedFromRegPanel) {
						Controller2D.instance.registrationPanelScriptInstance.enableDisableRegPanel(true);
				}
				if (isAccessedFromInfoButton) {
						Controller2D.instance.menuPanelInstance.enableDisableMenuPanel (true);
				}
				isAccessedFromRegPanel = false;
				isAccessedFromInfoButton = false;
				// Passing isAccessedFromFacebook back keeps that flag across the hide. The other
				// two flags end cleared either way.
				enableDisableTermsAndConditionPanel (false,isAccessedFromFacebook);
		}

		public void enableDisableTermsAndConditionPanel (bool toBeEnabled, bool fromFacebook)
		{	
				isAccessedFromInfoButton = false;
				isAccessedFromRegPanel = false;
				isAccessedFromFacebook = fromFacebook;
				
				NGUITools.SetActive (this.gameObject, toBeEnabled);
		}

		public void enableDisableTermsAndConditionPanelFromRegistration(bool toBeEnabled){
				isAccessedFromFacebook = false;
				isAccessedFromInfoButton = false;
				isAccessedFromRegPanel = true;
				NGUITools.SetActive (this.gameObject, toBeEnabled);
		}


		public void enableDisableTermsAndConditionPanelFromInfoMainMenu(bool toBeEnabled){
				isAccessedFromFacebook = false;
				isAccessedFromRegPanel = false;
				isAccessedFromInfoButton = true;
				NGUITools.SetActive (this.gameObject, toBeEnabled);
		}
}
