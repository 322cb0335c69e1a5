/*
 * While the left mouse button is held, casts a ray each frame from the cursor through the main
 * camera and maps the tag of the first collider hit within 100 units to a menu-panel action: play,
 * back, leaderboard or scoring system. The action fires again on every frame the button stays held
 * over it.
 */
using UnityEngine;

public class mainMenu3DScript : MonoBehaviour {


    public GameObject inGameObject;
    public GameObject mainMenuPart;
    public GameObject splashPanel;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButton(0))
        {
            RayCast();
        }
	}

    void RayCast()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100f))
        {
            // Colliders with any other tag are ignored.
            if (hit.collider.tag == "playButton3D")
            {
                Controller2D.instance.menuPanelInstance.onPlayButtonClicked();
            }
            else if (hit.collider.tag == "quitButton3D")
            {
                Controller2D.instance.menuPanelInstance.onBackClick();
            }
            else if (hit.collider.tag == "rankingButton3D")
            {
                Controller2D.instance.menuPanelInstance.onLeaderBoardButtonClicked();
            }
            else if (hit.collider.tag == "scoringButton3D")
            {
                Controller2D.instance.menuPanelInstance.onScoringSystemButtonClicked();
            }
        }
        
    }
}
