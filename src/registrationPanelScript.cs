/*
 * Manual registration form. Submit checks the five labels and copies them into fields, then
 * requests a player token by email if the internet check passes. A response with a non-empty
 * "token" makes it store the details as JSON, mark manual registration done, reopen the
 * game-finished panel and submit the player's name. Every failure is reported through the popup
 * panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class registrationPanelScript : MonoBehaviour {

	public UILabel nameLabel;
	public UILabel genderLabel;
	public UILabel countryLabel;
	public UILabel emailLabel;
	public UILabel mobileLabel;

	/// <summary>
	/// Holds the token returned by the server.
	/// </summary>
	string id ;
	string playerName;
	string gender;
	string country;
	string email;
	string mobileNumber;
	/// <summary>
	/// These placeholder texts count as unfilled, just like an empty label.
	/// </summary>
	public string defaultNameText = "NAME";
	public string defaultGenderText = "GENDER";
	public string defaultCountryText = "COUNTRY";
	public string defaultEmailText = "EMAIL ADDRESS";
	public string defaultMobileText = "MOBILE PHONE NUMBER";
	/// <summary>
	/// Written by isResponseValidated as a side effect and read right after it returns true.
	/// </summary>
	private string tempResponseToken = string.Empty;

	public void onTermsAndConditionsClick()
	{
		Controller2D.instance.termsAndConditionInstance.enableDisableTermsAndConditionPanelFromRegistration(true);
		enableDisableRegPanel(false);
	}

	public void submitButtonClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		if (isDataValidated()) 
		{
			// Cleared so that a token from an earlier request cannot be reused if this request
			// fails.
			tempResponseToken = string.Empty;
			// The label texts are copied before the request starts, so the values stored later are
			// the ones that passed validation.
			this.setPlayerDataVariables();
			if(Controller2D.instance.checkInternet())
			{
				StartCoroutine(requestTokenFromServer());
			}else{
				Controller2D.instance.popUpPanelInstance.enablePopUpPanel("Check Internet Connection!");
			}
		} 
		else 
		{
			Controller2D.instance.popUpPanelInstance.enablePopUpPanel("Please Enter correct values!");
		}
	}
		
	private IEnumerator requestTokenFromServer()
	{
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(true);
		// The email is escaped, so characters such as '+' or '@' survive in the query string.
		string tempUrlPlayerToken = Constants.postPlayerEmailURL+"?email=" + WWW.EscapeURL(email);
		Debug.Log("tempUrlPlayerToken : "  +tempUrlPlayerToken);
		WWW w = new WWW(tempUrlPlayerToken);
		yield return w;
		// The loader is hidden on every outcome before the result is checked.
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		// A non-null error means the request failed, and its text is shown to the player
		// unchanged.
		if (w.error != null) 
		{
			Controller2D.instance.popUpPanelInstance.enablePopUpPanel(w.error);
		} 
		else 
		{
			if(isResponseValidated(w.text))
			{
				setPlayerToken(tempResponseToken);
				SetPlayerDetailsOnPrefs();
				everthingDoneOnRegistraionPart();
			}
			else
			{
				Controller2D.instance.popUpPanelInstance.enablePopUpPanel("Error Retriving Player Token!!");
			}
		}
	}

	void setPlayerDataVariables()
	{
		playerName = nameLabel.text;
		gender = genderLabel.text;
		country = countryLabel.text;
		email = emailLabel.text;
		mobileNumber = mobileLabel.text;
	}
	void setPlayerToken (string idTemp) 
	{
		id = idTemp;
	}

	void SetPlayerDetailsOnPrefs() 
	{
		registrationDTO dataObject = new registrationDTO();
		dataObject.id = id;
		dataObject.playerName = playerName;
		dataObject.gender = gender;
		dataObject.country = country;
		dataObject.email = email;
		dataObject.mobileNumber = mobileNumber;

		// The JSON string stored here is non-empty, which is what the game-finished panel checks
		// to skip registration next time.
		string playerDetailJson = LitJson.JsonMapper.ToJson (dataObject);
		Constants.playerFbInfo = playerDetailJson;
		playerPrefsController.	setPlayerFbInfo(Constants.playerFbInfo);
		playerPrefsController.setIsManualRegDone(1);
	}

	bool isDataValidated()
	{
		// The checks run in order: mobile, email, country, gender, name. The first failure returns
		// false, and the caller shows one general message.
		if (mobileLabel.text == defaultMobileText || mobileLabel.text == string.Empty) 
		{
			return false;
		}

		if (emailLabel.text == defaultEmailText || emailLabel.text == string.Empty || !isEmailValid(emailLabel.text)) 
		{
			return false;
		}

		if (countryLabel.text == defaultCountryText || countryLabel.text == string.Empty) 
		{
			return false;
		}
		if (genderLabel.text == defaultGenderText || genderLabel.text == string.Empty) 
		{
			return false;
		}

		if (nameLabel.text == defaultNameText || nameLabel.text == string.Empty) 
		{
			return false;
		}

		return true;
	}

	bool isResponseValidated(string result)
	{
		LitJson.JsonData playerDataRetrived = null ;
		try
		{
			playerDataRetrived = LitJson.JsonMapper.ToObject(result); 
			if (playerDataRetrived != null) 
			{
				// For example, {"token":"abc"} returns true and stores "abc". An empty token
				// returns false. A missing key or unparsable text throws and is caught below.
				if (playerDataRetrived["token"].ToString() != string.Empty && playerDataRetrived["token"]!=null) 
				{

					tempResponseToken = playerDataRetrived["token"].ToString();
					return true;
				} 
				else
				{
					return false;
				}
			}
		}
		catch(System.Exception)
		{
			return false;
		}
		// Reached only when ToObject returns null without throwing.
		return false;
	}

	public void enableDisableRegPanel(bool toBeEnabled)
	{
		NGUITools.SetActive (this.gameObject,toBeEnabled);
	}

	public void onBackButtonClicked()
	{
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		// Hiding the finished panel earlier ran its OnDisable and cleared its once-flag, so
		// enabling it here runs setScores again for the same finalScore.
		Controller2D.instance.gameFinishedPanelInstance.enableDisableGameFinishedPanel(true);
		enableDisableRegPanel(false);
		Controller2D.instance.popUpPanelInstance.enablePopUpPanel("Score Cannot be Submitted \nWithout Registration!!");
	}


	public void everthingDoneOnRegistraionPart()
	{
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		Controller2D.instance.gameFinishedPanelInstance.enableDisableGameFinishedPanel(true);
		// The name is submitted after the finished panel is shown again, so the loader hidden just
		// above does not cover the submission path.
		Controller2D.instance.ixHighScoreBindingInstance.submitPlayerName();
		enableDisableRegPanel(false);
	}

	bool isEmailValid(string emailAdress)
	{
		if (Validator.EmailIsValid(emailAdress)) 
		{
				return true;
		}
		return false;
	}
}
