/*
 * A breakable chunk that waits as a trigger until an eligible ball enters it, then turns solid,
 * falls, awards points and destroys itself ttl seconds later. A boosted ball strips the chunk's
 * own collider and body and blasts each child apart with its own rigidbody and mesh collider.
 * Otherwise one explosion pushes the whole chunk. Both paths clear the shot's net score and call
 * the ball's OnHit.
 */
using UnityEngine;

public class ChocoChunk : MonoBehaviour {
	
	public float ttl = 2;
	/// <summary>
	/// MaxValue means not hit yet. OnTriggerEnter also treats any smaller value as already hit.
	/// </summary>
	private float deathTime = float.MaxValue;
	// Use this for initialization
	void Start () {
		rigidbody.collider.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time >= deathTime) {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider col) {
		Ball ball = col.gameObject.GetComponent<Ball>();
		// Skips non-balls, chunks already hit, and balls whose collision was disabled by an
		// earlier unboosted hit this shot.
		if(ball == null || deathTime < float.MaxValue || !ball.CollisionEnabled) {
			return;
		}

		deathTime = Time.time + ttl;
		rigidbody.useGravity = true;
		rigidbody.collider.isTrigger = false;

        if (ball.Boosted){
            Destroy (GetComponent<BoxCollider>());
            Destroy (GetComponent<Rigidbody>());
            for (int i = 0; i < transform.childCount; i++)
          {

              GameObject child = transform.GetChild(i).gameObject;
              Rigidbody r = child.AddComponent<Rigidbody>();
              child.AddComponent<MeshCollider>();
              // Explosion centre is the ball's position shifted 50 units along negative z, with a
              // radius of 500.
              r.AddExplosionForce(400, col.transform.position - new Vector3(0,0,50),500);
          }

			scoringPanelScript.AddPoints(300);
       		GameflowManager.instance.canNetScoreBeCalculated = false;
        }else{
            	rigidbody.AddExplosionForce(300, col.transform.position - new Vector3(0,0,50),300);
							scoringPanelScript.AddPoints(100);
              GameflowManager.instance.canNetScoreBeCalculated = false;
        }
		ball.OnHit();
	}
}
