/*
 * Pages through tutorial screens held as children of a centred scroll view. The skip button starts
 * the camera scan and closes the panel. OnEnable resets the index to the first page and recounts
 * the pages, but does not recentre the view.
 */
using UnityEngine;

public class tutorialPanelScript : MonoBehaviour {

		
		public GameObject scrollView;
		int currentActiveChildIndex;
		int maxChilds;

		void OnEnable(){
				currentActiveChildIndex = 0;
				maxChilds = scrollView.transform.childCount;
		}
		
		void OnDisable(){

		}
		
		// Update is called once per frame
		void Update () {
		}

		public void enableDisableTutorialPanel (bool toBeEnabled)
		{
				NGUITools.SetActive (this.gameObject, toBeEnabled);
		}

		public void rightArrowClicked(){
				// The index stays within 0..maxChilds-1. With a single page, neither arrow moves.
				if (currentActiveChildIndex < maxChilds - 1) {
						currentActiveChildIndex ++;
						setScrollViewAccToIndex();
				}
		}
		
		public void leftArrowClicked(){
				if (currentActiveChildIndex > 0) {
						currentActiveChildIndex --;
						setScrollViewAccToIndex();
				}
		}

		public void skipButtonClicked(){
				Controller2D.instance.soundControllerInstance.playGenericClick ();
				Controller2D.instance.startCameraAndScan();
				
				enableDisableTutorialPanel(false);
		}
		
		private void setScrollViewAccToIndex(){
				scrollView.GetComponent<UICenterOnChild>().CenterOn(scrollView.transform.GetChild (currentActiveChildIndex));
		}

}
