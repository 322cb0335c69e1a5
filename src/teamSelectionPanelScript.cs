/*
 * Drives team and jersey customisation. The arrows step through a centred scroll view and swap the
 * player texture. Name and number inputs rebuild the jersey textures when they lose focus. Start
 * validates the labels before saving. On success, the name, number and team index go to
 * PlayerPrefs, are read back into Constants, and the scoring panel opens. Otherwise a pop-up asks
 * for correct values.
 */
using UnityEngine;

public class teamSelectionPanelScript : MonoBehaviour {

		public GameObject teamSelectionScrollView;
	 	public GameObject playerObject;
		public GameObject playerCustomisePanel;

		public Texture[] playerTexture;

		public UILabel playerNickNameLabel;
		public UILabel playerJerseyNumberLabel;

		public GameObject jerseyNameObject;
		public GameObject jerseyNumberObject;

		public UIInput nameInput;
		public UIInput numberInput;

		int currentActiveChildIndex;
		int maxChilds;

		bool isNameInputSelected;
		bool isNumberInputSelected;

		/// <summary>
		/// These are placeholder label texts that isDataValidated treats as missing input.
		/// </summary>
		string defaultNameLabel = "Enter Name";
		string defaultJerseyLable = "0";


	/// <summary>
	/// Each time the panel opens, selection returns to the first team and the scroll view and
	/// player texture match it; playerTexture needs at least as many entries as the scroll view
	/// has children.
	/// </summary>
	void OnEnable(){
				currentActiveChildIndex = 0;
				maxChilds = teamSelectionScrollView.transform.childCount;
				setScrollViewAccToIndex();

				playerCustomisePanel.SetActive (true);
		}

	void OnDisable(){
				playerCustomisePanel.SetActive(false);
		}

		
		// Update is called once per frame
		void Update () {

				// Detects focus loss: the flag is set while the input is selected. On the frame it
				// becomes deselected, the jersey texture is rebuilt once.
				if (nameInput.isSelected) {
						isNameInputSelected = true;
				} else if (!nameInput.isSelected && isNameInputSelected) {
						isNameInputSelected = false;
						onJerseyNameSubmit ();
				}

				if (numberInput.isSelected) {
						isNumberInputSelected = true;
				} else if (!numberInput.isSelected && isNumberInputSelected) {
						isNumberInputSelected = false;
						onJerseyNumberSubmit ();
				}
		}

		public void onJerseyNameChange(){
		}

		public void onJerseyNumberChange(){
		}

		public void onJerseyNameSubmit(){
				// The label text is assigned before CreateAndAddTextToTexture runs, so the rebuild
				// uses the current name.
				jerseyNameObject.GetComponent<AddTextToTexture> ().text = playerNickNameLabel.text;
				jerseyNameObject.GetComponent<AddTextToTexture> ().CreateAndAddTextToTexture ();
		}

		public void onJerseyNumberSubmit(){
				jerseyNumberObject.GetComponent<AddTextToTexture> ().text = playerJerseyNumberLabel.text;
				jerseyNumberObject.GetComponent<AddTextToTexture> ().CreateAndAddTextToTexture ();
		}

		public void rightArrowClicked(){
				Controller2D.instance.soundControllerInstance.playCountrySelectedInCustomiseClicked ();
			// The click sound plays even at the last team. With 5 teams, the index stays within
			// 0..4.
			if (currentActiveChildIndex < maxChilds - 1) {
					currentActiveChildIndex ++;
					setScrollViewAccToIndex();
			}
		}

		public void leftArrowClicked(){
				Controller2D.instance.soundControllerInstance.playCountrySelectedInCustomiseClicked ();
			if (currentActiveChildIndex > 0) {
					currentActiveChildIndex --;
					setScrollViewAccToIndex();
			}
		}

		private void setScrollViewAccToIndex(){
				teamSelectionScrollView.GetComponent<UICenterOnChild>().CenterOn(teamSelectionScrollView.transform.GetChild (currentActiveChildIndex));
				// playerTexture is indexed by the scroll-view child index, so both must list teams
				// in the same order.
				playerObject.renderer.material.SetTexture (0, playerTexture [currentActiveChildIndex]);
		}

		public void startButtonClicked(){

			Controller2D.instance.soundControllerInstance.playGenericClick ();
			if(isDataValidated()){
					storePlayerDetails();
					Controller2D.instance.scoringPanelInstance.enableDisableScoringPanel(true);
					enableDisableteamSelectionPanel(false);
			}
			else{
					Controller2D.instance.popUpPanelInstance.enablePopUpPanel("Please Enter correct values!");
			}

		}

		public void backButtonClicked(){

				Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton ();

			enableDisableteamSelectionPanel (false);
				Controller2D.instance.menuPanelInstance.enableDisableMenuPanel (true);
				
		}

		bool isDataValidated(){
				// Rejects placeholders and empty text. A jersey label of "0" equals the
				// placeholder, so it fails too.
				if (playerNickNameLabel.text == defaultNameLabel || playerNickNameLabel.text == string.Empty) {
						return false;
				}
				if (playerJerseyNumberLabel.text == defaultJerseyLable || playerJerseyNumberLabel.text == string.Empty) {
						return false;
				}
				return true;
		}

		void storePlayerDetails(){
				playerPrefsController.setPlayerName (playerNickNameLabel.text);
				playerPrefsController.setPlayerJerseyNumber (playerJerseyNumberLabel.text);
				// The team is saved as its scroll-view child index.
				playerPrefsController.setPlayerCountry (currentActiveChildIndex);
				playerPrefsController.setIfTeamSelected (1);
				// Reading back through the getters keeps Constants equal to what was just
				// persisted.
				Constants.playerName = playerPrefsController.getPlayerName ();
				Constants.playerJerseyLabel = playerPrefsController.getPlayerJerseyNumber ();
				Constants.playerCountryValue = playerPrefsController.getPlayerCountry ();

		}

		public void enableDisableteamSelectionPanel (bool toBeEnabled)
		{
				NGUITools.SetActive (this.gameObject, toBeEnabled);
		}
}
