/*
 * Snaps the chocolate bar, soccer net, field and ball straight into their end poses as soon as the
 * component starts, with no tweening in between. Because of ExecuteInEditMode, this also happens
 * in the editor. Positions and scales are written as local values from the inspector fields, and
 * none of the Orignal fields are read here.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnimateOnGameStart : MonoBehaviour 
{
	public GameObject choclateBar;
	public GameObject soccerField;
	public GameObject soccerBall;
	public GameObject soccerNet;

	public Vector3 choclateBarNetPosition;
	public Vector3 choclateBarNetScaling;
	public Vector3 choclateBarNetRotation;
	public Vector3 choclateBarOrignalPosition;
	public Vector3 choclateBarOrignalScale;
	public Vector3 choclateBarOrignalRotation;

	public Vector3 soccerFieldOrignalPos;
	public Vector3 soccerFieldFinalPos;
	public Vector3 soccerBallOrignalPos;
	public Vector3 soccerBallFinalPos;
	public Vector3 soccerNetOrignalPos;
	public Vector3 soccerNetFinalPos;
	public Vector3 soccerNetOrignalScale;
	public Vector3 soccerNetFinalScale;

	void Start () 
	{
		choclateBar.transform.localPosition = choclateBarNetPosition;
		choclateBar.transform.localScale = choclateBarNetScaling;
		// Rotation is set in world space to a fixed 180-degree turn about Y, unlike the local
		// position and scale taken from fields.
		choclateBar.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		// Needs the bar to have a first child carrying ObjectRotator, otherwise this line throws.
		choclateBar.transform.GetChild(0).GetComponent<ObjectRotator>().enabled = false;
		soccerNet.SetActive(true);
		soccerNet.transform.localPosition = soccerNetFinalPos;
		soccerNet.transform.localScale = soccerNetFinalScale;
		soccerField.transform.localPosition = soccerFieldFinalPos;
		soccerBall.transform.localPosition = soccerBallFinalPos;
	}

}
