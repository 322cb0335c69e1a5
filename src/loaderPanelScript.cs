/*
 * Shows or hides the loading overlay by setting its own GameObject active through NGUITools; other
 * panels call it around network requests.
 */
using UnityEngine;

public class loaderPanelScript : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
	public void enableDisableLoaderPanel(bool isEnabled)
	{
		NGUITools.SetActive(gameObject,isEnabled);
	}
}
