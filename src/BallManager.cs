/*
 * Reacts to the ball's collisions. A Chocolate_Piece hit shows Goal in resultText, and an OutSide
 * hit sets istouchArena, which Start clears.
 */
using UnityEngine;

public class BallManager : MonoBehaviour {

	
	public GUIText resultText;
	[HideInInspector]
	public bool istouchArena;
	void Start ()
	{
		istouchArena=false;
	}
	void Update ()
	{

	}

	void OnCollisionEnter(Collision info)
	{
		if(info.gameObject.tag == "Chocolate_Piece")
		{
			Debug.Log("Gaol");
			resultText.text = "Goal";
			
		}
		if(info.gameObject.tag=="OutSide")
		{
			Debug.Log("Miss");
			istouchArena=true;
		}
	}
}
