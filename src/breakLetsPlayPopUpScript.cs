/*
 * Break-bonus popup in the AR scene. A tap on start goes to Controller2D.tapToStartClicked, which
 * destroys this popup's three colliders and then runs registration.
 */
using UnityEngine;

public class breakLetsPlayPopUpScript : MonoBehaviour {

	public BoxCollider2D bgCollider, tapToStrtCollider, breakFreeLogoCollider; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void enableDisableBreakPopUpAfterScan(bool toBeEnabled)
	{
		NGUITools.SetActive(gameObject, toBeEnabled);
    }
	public void onTapToStartClicked()
	{
		Controller2D.instance.tapToStartClicked();
	}
	public void disableAllColliders()
	{
		NGUITools.Destroy(bgCollider);
		NGUITools.Destroy(tapToStrtCollider);
		NGUITools.Destroy(breakFreeLogoCollider);
	}
}
