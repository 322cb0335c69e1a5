/*
 * Message popup. enablePopUpPanel sets the text and activates the object, and OnEnable plays a
 * scale tween on the popup. Closing plays the opposite tween and deactivates the object only when
 * that tween finishes.
 */
using UnityEngine;

public class popUpPanelScript : MonoBehaviour {
	[SerializeField]
	private GameObject popUp;
	public UILabel messsageLabel;
	void OnEnable()
	{
		Constants.BeginTweenScale(popUp, 0.5f, Vector3.one, Vector3.zero, UITweener.Method.Linear, gameObject, "");	
	}
	public void OnCloseButtonClicked()
	{
		Constants.BeginTweenScale(popUp,0.5f,Vector3.zero,Vector3.one,UITweener.Method.EaseOut,gameObject,"OnPopUpCloseAnimationComplete");
	}
	/// <summary>
	/// Called by name through the tween callback string passed in OnCloseButtonClicked, so renaming
	/// this method breaks closing.
	/// </summary>
	void OnPopUpCloseAnimationComplete()
	{
		gameObject.SetActive(false);
	}
	public void enablePopUpPanel(string message)
	{
		messsageLabel.text = message;
		gameObject.SetActive(true);
	}
}
