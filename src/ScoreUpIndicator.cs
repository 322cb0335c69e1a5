/*
 * Destroys its own GameObject when RemoveInstance is called.
 */
using UnityEngine;

public class ScoreUpIndicator : MonoBehaviour {

    public void RemoveInstance() {
        Destroy(gameObject);
    }

}
