/*
 * Runs a tap-the-balls round. startStadumBalls spawns balls at random points in the box between
 * topLeft and bottomRight, and each spawn schedules one destruction 1.5 seconds later. A mouse
 * click that hits a ball scores 20 points. TimerFinish stops spawning and destroys any balls that
 * remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerStadiumtemp : MonoBehaviour 
{
	public GameObject ballStadium;
	public Transform [] ballPos;
	private List<GameObject> tempGO;
	public Transform topLeft;
	public Transform bottomRight;
	public Camera mainCamera;
	public Transform objectTillWhereBallWouldLerp;

	public static ControllerStadiumtemp instance;
	private int destroyCounter;
	private int tempBallCount;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		tempGO = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(Input.GetMouseButtonDown(0))
		{
			RayCast(Input.mousePosition);
		}
			
	}

	public void startStadumBalls()
	{
		// The first ball appears after 0.1 seconds and then one every 0.5 seconds, until
		// TimerFinish cancels it.
		InvokeRepeating("generateBalls",0.1f,0.5f);
		
	}

	void generateBalls()
	{
		float minX,maxX,minY,maxY,minZ,maxZ;
		// Y and Z take their minimum from bottomRight and their maximum from topLeft, while X
		// takes its minimum from topLeft.
		minX = topLeft.position.x;
		maxX = bottomRight.position.x;
		minY = bottomRight.position.y;
		maxY = topLeft.position.y;
		minZ = bottomRight.position.z;
		maxZ = topLeft.position.z;
		Vector3 position = new Vector3(Random.Range(minX,maxX),Random.Range(minY,maxY),Random.Range(minZ,maxZ));
		GameObject go = (GameObject)Instantiate(ballStadium,position,Quaternion.identity);
		go.transform.parent = this.transform.parent.parent;
		tempGO.Add(go);
		Debug.Log(tempBallCount++);
		Invoke("destroyBalls",1.5f);
	}

	void destroyBalls()
	{
		Debug.Log("BallDestroy");
		// destroyCounter removes balls in spawn order. Each call runs 1.5 seconds after its own
		// spawn, so ball 0, spawned at 0.1 seconds, goes at 1.6 seconds.
		Destroy(tempGO[destroyCounter]);
		destroyCounter ++;
	}

	public void TimerFinish()
	{
		CancelInvoke("generateBalls");
		Debug.Log("final count : "+tempBallCount);
		for(int i =0 ; i< tempGO.Count ; i++)
		{
			// Skips entries that destroyBalls already removed, since Unity makes destroyed objects
			// compare equal to null.
			if(tempGO[i]!= null)
				Destroy(tempGO[i]);
		}
	}

	void RayCast(Vector3 pos)
	{
		RaycastHit hit;
		
		Ray ray = mainCamera.ScreenPointToRay(pos);
		
		// Casts from the clicked screen point up to 10000 units; only objects tagged Ball score.
		if (Physics.Raycast(ray, out hit, 10000))
		{
			
			Debug.Log("raycasted");
			if(hit.collider.tag == "Ball")
			{
				Debug.Log("ray hit ball");
				
				// Hides the ball's mesh and collider and activates its first child; each ball adds 20
				// points once.
				hit.transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
				hit.collider.enabled = false;
				hit.transform.GetChild(0).gameObject.SetActive(true);
				startGameStadiumScript.pointsEarned += 20;
				Controller2D.instance.startGameStadiumPanelInstance.actualScoreLabel.text = ""+startGameStadiumScript.pointsEarned;
			}
		}
	}
}
