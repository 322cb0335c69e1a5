/*
 * Wraps Unity PlayerPrefs with a typed static setter and getter per persisted value, each pair
 * sharing one fixed key string. Flags are stored as ints. When a key is absent, each getter
 * returns its own default: mostly 0, 1 for ifGameOver, and "TestPlayer" for the name. Setters
 * write into PlayerPrefs, which Unity flushes to disk on quit or on PlayerPrefs.Save. Callers use
 * the methods without an instance of the MonoBehaviour.
 */
using UnityEngine;

public class playerPrefsController : MonoBehaviour
{

	public static void setIsComingFromARScene (int value)
	{
			PlayerPrefs.SetInt ("isComingFromARScene", value);
	}

	public static int getIsComingFromARScene ()
	{
			return PlayerPrefs.GetInt ("isComingFromARScene", 0);
	}

		/// <summary>
		/// playerFbInfo.
		/// 
		/// </summary>
		public static void setPlayerFbInfo (string value)
		{
				PlayerPrefs.SetString ("playerFbInfo", value);
		}
		
		public static string getPlayerFbInfo ()
		{
				// An empty string means no info has been saved yet.
				return PlayerPrefs.GetString ("playerFbInfo", string.Empty);
		}

		public static void setPlayerHighestSubmittedScore (int value)
		{
				PlayerPrefs.SetInt ("playerHighestSubmittedScore", value);
		}
		
		public static int getPlayerHighestSubmittedScore ()
		{
				return PlayerPrefs.GetInt ("playerHighestSubmittedScore", 0);
		}


		/// <summary>
		/// playerName.
		/// 
		/// </summary>
		public static void setPlayerName (string value)
		{
				PlayerPrefs.SetString ("playerName", value);
		}
		
		public static string getPlayerName ()
		{
				// This default matches the initial value of Constants.playerName, so both agree
				// before any save.
				return PlayerPrefs.GetString ("playerName", "TestPlayer");
		}
		
		/// <summary>
		/// playerCountry.
		/// </summary>
		public static void setPlayerCountry (int value)
		{
				PlayerPrefs.SetInt ("playerCountry", value);
		}
		
		public static int getPlayerCountry ()
		{
				// The value is the team scroll-view child index written by
				// teamSelectionPanelScript.storePlayerDetails.
				return PlayerPrefs.GetInt ("playerCountry", 0);
		}
		
		
		/// <summary>
		/// playerJerseyNumber.
		/// </summary>
		public static void setPlayerJerseyNumber (string value)
		{
				PlayerPrefs.SetString ("playerJerseyNumber", value);
		}
		
		public static string getPlayerJerseyNumber ()
		{
				// The default is empty, unlike the initial "0" of Constants.playerJerseyLabel.
				return PlayerPrefs.GetString ("playerJerseyNumber", string.Empty);
		}
		
		/// <summary>
		/// isFBPageLiked
		/// </summary>
		public static void setIfFbPageIsLiked (int value)
		{
				PlayerPrefs.SetInt ("ifFbPageIsLiked", value);
		}
		
		public static int getIfFbPageIsLiked ()
		{
				return PlayerPrefs.GetInt ("ifFbPageIsLiked", 0);
		}

		/// <summary>
		/// isGameOver
		/// </summary>
		public static void setIfGameOver (int value)
		{
				PlayerPrefs.SetInt ("ifGameOver", value);
		}
		
		public static int getIfGameOver ()
		{
				// The default of 1 means a fresh install reads as game over until a setter stores
				// another value.
				return PlayerPrefs.GetInt ("ifGameOver", 1);
		}

		/// <summary>
		/// isTeamSelected
		/// </summary>
		public static void setIfTeamSelected (int value)
		{
				PlayerPrefs.SetInt ("ifTeamSelected", value);
		}
		
		public static int getIfTeamSelected ()
		{
				return PlayerPrefs.GetInt ("ifTeamSelected", 0);
		}

		/// <summary>
		/// final score
		/// </summary>
		public static void setLatestFinalScore (int value)
		{
				PlayerPrefs.SetInt ("latestFinalScore", value);
		}
		
		public static int getLatestFinalScore ()
		{
				return PlayerPrefs.GetInt ("latestFinalScore", 0);
		}

		/// <summary>
		/// isGameToBePlayedOnRestart
		/// </summary>
		public static void setisGameToBePlayedOnRestart (int value)
		{
				PlayerPrefs.SetInt ("isGameToBePlayedOnRestart", value);
		}
		
		public static int getisGameToBePlayedOnRestart ()
		{
				return PlayerPrefs.GetInt ("isGameToBePlayedOnRestart", 0);
		}

		public static void setIsManualRegDone(int value){
				PlayerPrefs.SetInt ("isManualRegDone", value);
		}

		public static int getIsManualRegDone ()
		{
				return PlayerPrefs.GetInt ("isManualRegDone", 0);
		}
		
		public static void setNewVersionPlayerPrefDeleteDone (int value)
		{
				// The setter and getter must use the identical key. Changing only one makes the
				// getter fall back to 0.
				PlayerPrefs.SetInt ("newVersionPlayerPrefDeleteDone15Jan", value);
		}
		
		public static int getNewVersionPlayerPrefDeleteDone ()
		{
				return PlayerPrefs.GetInt ("newVersionPlayerPrefDeleteDone15Jan", 0);
		}

}
