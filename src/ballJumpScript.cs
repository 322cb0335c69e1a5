/*
 * Flies the object at 1200 units per second toward a point 400 units above the camera, shifted
 * sideways at random, while isLerpOn is set.
 */
using UnityEngine;

public class ballJumpScript : MonoBehaviour {

    public  bool isLerpOn;
    float rndNumber;

    Vector3 camPos;
    Vector3 pos;
	// Use this for initialization
	void Start () {
        isLerpOn = true;
        rndNumber = Random.Range(-500f, 500f);
        camPos = ControllerStadiumtemp.instance.mainCamera.transform.position;
        // The target is fixed here, so later camera moves don't change it.
        pos = new Vector3(camPos.x + rndNumber, camPos.y + 400, camPos.z);
	}
	
	// Update is called once per frame
	void Update () {

        if (isLerpOn == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * 1200);
        }
	}
}
