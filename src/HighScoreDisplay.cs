/*
 * Immediate-mode test panel for the high-score binding found at Start. Text fields hold two player
 * names (easy mode "1", hard mode "2") and their scores. Buttons start coroutines on the binding
 * to create players, post scores or data, and fetch ranks or top lists. The top-list buttons first
 * copy the TOPX field into the binding's iMaxTOP. A scroll view reprints whatever the binding
 * holds in sResultPostReturn, parsed either as score rows or, when useCustomLeaderboard is set, as
 * custom data columns. OnGUI draws everything again on each GUI event, and field text persists
 * only in the private strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighScoreDisplay : MonoBehaviour {
	
	//Skin for display (optional)
	public GUISkin MySkin;

    //iPhone Display
    public int x = 20;
    public int y = 140;
    public int width = 460;
    public int height = 200;

    //Enable/Disable custom leaderboard
    public bool useCustomLeaderboard = false;

	/// <summary>
	/// FindObjectOfType leaves this null when the scene has no binding. Every button and the result
	/// view use it.
	/// </summary>
	private iXHighScoreBinding hs = null;

    private string stringScores;

    //iPhone innertext
    private string innertext;

    //Post new player with highscore button
    private string stringToEditEasy = "PlayerAEasy";
    public int xPF = 20;
    public int yPF = 50;
    public int widthPF = 200;
    public int heightPF = 20;

    private string stringToEditHard = "PlayerBHard";
    public int xPH = 20;
    public int yPH = 20;
    public int widthPH = 200;
    public int heightPH = 20;

    //GetTOPX buttons
    private string stringToEditTOP = "10";
    public int xRef = 20;
    public int yRef = 100;
    public int widthRef = 170;
    public int heightRef = 20;

    //Set scores
    private string stringToEditScoreEasy = "100";
    private string stringToEditScoreHard = "50";

    //scrollview display
    public Vector2 scrollPosition = Vector2.zero;
	
	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
        hs = (iXHighScoreBinding)FindObjectOfType(typeof(iXHighScoreBinding));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnGUI () 
    {
		//Set Skin if there is one assigned
		if (MySkin != null){
			GUI.skin = MySkin;
		}
		
        // TextField returns the edited text, so it is written back on each call. 25 is the maximum
        // length.
        stringToEditEasy = GUI.TextField(new Rect(xPF, yPF, widthPF, heightPF), stringToEditEasy, 25);
        // Controls on a row are placed by adding earlier widths and 10-pixel gaps, so changing xPF
        // or widthPF moves the whole row.
        if (GUI.Button(new Rect(xPF + widthPF + 10, yPF, 160, 20), "Create Player (easy field)")) 
        {
            StartCoroutine(hs.postPlayerName(stringToEditEasy, "idIPhone", "lg", 1));
        }

        stringToEditScoreEasy = GUI.TextField(new Rect(xPF + widthPF + 10 + 160 + 10, yPF, 50, heightPF), stringToEditScoreEasy, 25);
        if (GUI.Button(new Rect(xPF + widthPF + 10 + 160 + 10 + 50 + 10, yPF, 120, 20), "Send Easy Mode"))
        {
            StartCoroutine(hs.postPlayerScore(stringToEditEasy, stringToEditScoreEasy, "1"));

            // The easy score is sent together with three fixed key/value pairs posted as player
            // data for the same name and mode "1".
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("experience", "25");
            dict.Add("time", "12500");
            dict.Add("Rank", "Captain");
            StartCoroutine(hs.postPlayerData(stringToEditEasy, "1", dict));
        }
		
        if (GUI.Button(new Rect(xPF + widthPF + 10 + 50 + 120 + 20 + 180, yPF, 160, 20), "Global Easy Rank"))
        {
            StartCoroutine(hs.getGlobalPlayerRank(stringToEditEasy, "1"));
        }

        if (GUI.Button(new Rect(xPF + widthPF + 10 + 50 + 120 + 20 + 180 + 180, yPF, 140, 20), "Actual Easy Rank"))
        {
            StartCoroutine(hs.getActualPlayerRank(stringToEditEasy, "1"));
        }

        stringToEditHard = GUI.TextField(new Rect(xPH, yPH, widthPH, heightPH), stringToEditHard, 25);
        if (GUI.Button(new Rect(xPH + widthPH + 10, yPH, 160, 20), "Create Player (hard field)"))
        {
            StartCoroutine(hs.postPlayerName(stringToEditHard, "idIPhone", "lg", 1));
        }

        stringToEditScoreHard = GUI.TextField(new Rect(xPH + widthPH + 10 + 160 + 10, yPH, 50, heightPH), stringToEditScoreHard, 25);
        if (GUI.Button(new Rect(xPH + widthPH + 10 + 160 + 10 + 50 + 10, yPH, 120, 20), "Send Hard Mode"))
        {
            StartCoroutine(hs.postPlayerScore(stringToEditHard, stringToEditScoreHard, "2"));
        }

        if (GUI.Button(new Rect(xPH + widthPH + 10 + 50 + 120 + 20 + 180, yPH, 160, 20), "Global Hard Rank"))
        {
            StartCoroutine(hs.getGlobalPlayerRank(stringToEditHard, "2"));
        }

		if (GUI.Button(new Rect(xPH + widthPH + 10 + 50 + 120 + 20 + 180 + 180, yPH, 140, 20), "Actual Hard Rank"))
        {
            StartCoroutine(hs.getActualPlayerRank(stringToEditHard, "2"));
        }

        if (GUI.Button(new Rect(xRef, yRef, widthRef, 20), "Refresh Global Easy"))
        {
            // An empty or non-numeric TOPX field keeps the last number.
            hs.iMaxTOP = int.TryParse(stringToEditTOP, out int top) ? top : hs.iMaxTOP;
            StartCoroutine(hs.getGlobalTOPX("1"));
        }
        if (GUI.Button(new Rect(xRef + widthRef + 20, yRef, widthRef, 20), "Refesh Global Hard"))
        {
            hs.iMaxTOP = int.TryParse(stringToEditTOP, out int top) ? top : hs.iMaxTOP;
            StartCoroutine(hs.getGlobalTOPX("2"));
        }
        GUI.Label(new Rect(xRef + widthRef + 20 + widthRef + 20, yRef, 50, 20), "TOPX =");
        stringToEditTOP = GUI.TextField(new Rect(xRef + widthRef + 20 + widthRef + 80, yRef, 50, 20), stringToEditTOP, 25);

		if (GUI.Button(new Rect(xRef, yRef + 25, widthRef, 20), "Refesh Actual Easy"))
       {
			hs.iMaxTOP = int.TryParse(stringToEditTOP, out int top) ? top : hs.iMaxTOP;
			// The extra data request uses the fixed name "PlayerAEasy", not the easy field's text.
			StartCoroutine(hs.getActualTOPX("1"));
	
            // Get only rank and experience data for player
            StartCoroutine(hs.getPlayerDataTopX("PlayerAEasy", "1", 
                new List<string> { "rank", "experience" })); 
        }
        if (GUI.Button(new Rect(xRef + widthRef + 20, yRef + 25, widthRef, 20), "Refesh Actual Hard"))
       {
			hs.iMaxTOP = int.TryParse(stringToEditTOP, out int top) ? top : hs.iMaxTOP;
            StartCoroutine(hs.getActualTOPX("2"));
        }

        // The score rows are rebuilt from the binding's last result on every OnGUI call.
        if (!useCustomLeaderboard)
        {
            // Content is height * 20 tall, so a 200-pixel view scrolls over 4000 pixels. It is
            // also 20 pixels narrower than the view.
            scrollPosition = GUI.BeginScrollView(new Rect(x, y, width, height), scrollPosition, new Rect(0f, 0f, width - 20, height * 20));

            List<Score> myTopList = HighscoreTools.getDataScoreTransform(hs.sResultPostReturn, 5);
            innertext = string.Empty;
            foreach (Score s in myTopList)
            {
				// Each line holds position, name, mode, score and date, separated by double tabs.
				innertext +=  "\t\t" + s.position.ToString() +  
					"\t\t" + s.pseudoname.ToString() + 
					"\t\t" + s.mode.ToString() +  
					"\t\t" + s.score.ToString() +  
					"\t\t" + s.date.ToString() +  "\n";
            }

			// Edits typed here do not last, because innertext is rebuilt from the result before
			// each draw.
			innertext = GUI.TextArea(new Rect(5f, 5f, width - 20, height * 20), innertext);
			GUI.EndScrollView();
        }
        else
        {
            scrollPosition = GUI.BeginScrollView(new Rect(x, y, width, height), scrollPosition, new Rect(0f, 0f, width - 20, height * 20));

            // Requests the rank and experience columns and prints each row's values tab-separated,
            // one row per line.
            List<HighscoreTools.CustomDataRow> myCustomTopList = HighscoreTools.getDataCustomTransform(hs.sResultPostReturn, new List<string> { "rank", "experience" });
            innertext = string.Empty;
            foreach (HighscoreTools.CustomDataRow s in myCustomTopList)
            {
                foreach (HighscoreTools.CustomDataColumn dataCol in s.CustomDataColumns)
                {
                    innertext += "\t\t" + dataCol.value;
                }
                innertext += "\n";
            }

            innertext = GUI.TextArea(new Rect(5f, 5f, width - 20, height * 20), innertext);
            GUI.EndScrollView();
        }
	}
}
