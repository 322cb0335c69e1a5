/*
 * Measures a single-finger swipe and shows its screen length on screen. The start point is saved
 * when touch 0 begins, and on lift the distance is taken only if that touch's last phase before
 * lifting was a move.
 */
using UnityEngine;

public class pooh : MonoBehaviour {

	float length = 0.0F;
    bool isSwiping = false;
	Vector3 final = Vector3.zero;
    
	Vector3 startpos;
	Vector3 endpos;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				final = Vector3.zero;
				length = 0.0F;
				isSwiping = false;
				// Screen y goes into z, so the magnitude is the flat screen distance.
				startpos = new Vector3(Input.GetTouch(0).position.x, 0, Input.GetTouch(0).position.y);
			}
		}
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				isSwiping = true;
			}
		}
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Canceled) {
				isSwiping = false;
			}
		}
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Stationary) {
				// A pause just before lifting the finger clears isSwiping, so that drag leaves
				// length at 0.
				isSwiping = false;
			}
		}
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				if(isSwiping == true) {
					endpos = new Vector3(Input.GetTouch(0).position.x, 0, Input.GetTouch(0).position.y);
					final = endpos - startpos;
					// Start (100,200) and end (400,600) give length 500; a tap keeps the 0 set at
					// Began.
					length = final.magnitude;
				}
			}
		}
	}
	
	void OnGUI () {
		GUI.Box(new Rect(50, 300, 500, 30), "length: "+length);
	}
}
