/*
 * Holds shared static player data, trophy score thresholds and endpoint strings, plus three
 * helpers that start an NGUI tween and then configure it. Any script can read or overwrite these
 * static fields. teamSelectionPanelScript refreshes playerName, playerJerseyLabel and
 * playerCountryValue from PlayerPrefs right after saving them.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

		public static string playerName = "TestPlayer";
		public static string playerJerseyLabel = "0";

		/// <summary>
		/// Receives the team scroll-view child index that teamSelectionPanelScript stores and reads
		/// back through playerPrefsController.
		/// </summary>
		public static int playerCountryValue;

		public enum playerCountry{
			brazil, argentina, germany, netherlands,spain
		}

		public static string facebookPageUrl = "https://www.facebook.com/YOUR_FB_PAGE_ID/";
		public static string fbPageId = "YOUR_FB_PAGE_ID";

		/// <summary>
		/// Ascending minimum scores for each award tier, for example 3000 reaches silver but not
		/// gold.
		/// </summary>
		public static int bronzeTrophyMinScore = 1500;
		public static int silverTrophyMinScore = 3000;
		public static int goldTrophyMinScore = 4500;
		public static int goldenBallMinScore = 6000;

		public static string playerFbInfo = string.Empty;
		
		
		public static string postPlayerEmailURL = "http://203.0.113.10/gameapp/tokenapi/email.php";



		/// <summary>
		/// Begin starts the tween from the object's current state, so from is overwritten
		/// afterwards to force the start value. The easing method, the receiver object and the name
		/// of the callback run when the tween finishes are set after Begin.
		/// </summary>
		public static void BeginTweenPosition(GameObject go, float duration, Vector3 toPosition, Vector3 fromPosition, UITweener.Method tweenMethod, GameObject _eventReceiver, string _callWhenFinished)
		{
				TweenPosition tween = TweenPosition.Begin (go, duration, toPosition);
				tween.from = fromPosition;
				tween.method = tweenMethod;
				tween.eventReceiver = _eventReceiver;
				tween.callWhenFinished = _callWhenFinished;
		}
		
		public static void BeginTweenAlpha(GameObject go, float duration, float toAlpha, float fromAlpha, UITweener.Method tweenMethod, GameObject _eventReceiver, string _callWhenFinished)
		{
				TweenAlpha tween = TweenAlpha.Begin(go,duration,toAlpha);
				tween.from = fromAlpha;
				tween.method = tweenMethod;
				tween.eventReceiver = _eventReceiver;
				tween.callWhenFinished = _callWhenFinished;
		}

		public static void BeginTweenScale(GameObject go, float duration, Vector3 toScale, Vector3 fromScale, UITweener.Method tweenMethod, GameObject _eventReceiver, string _callWhenFinished)
		{
				TweenScale tween = TweenScale.Begin(go, duration, toScale);
				tween.from = fromScale;
				tween.method = tweenMethod;
				tween.eventReceiver = _eventReceiver;
				tween.callWhenFinished = _callWhenFinished;
		}

}
