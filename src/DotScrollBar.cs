using UnityEngine;
using System.Text.RegularExpressions;

[RequireComponent(typeof(UIGrid))]		// Need the grid to get the dots in order
public class DotScrollBar : MonoBehaviour 
{
    //=======================================================================
    public UICenterOnChild centreOnChild;				// Centre on child script (MUST be attached to UIScrollView)
    public GameObject dotPrefab;						// Prefab for the dots
    public GameObject[] dotChildren;					// Child dots

    public int childNumber = -1;						// current active dot
    public float distanceBetweenDots; 					// small adjustments for layout

    public Color selectedDotSpriteColor;				// Colour of the active dot
    public Color disabledDotSpriteColor;				// Colour of the non-active dots
    private int totalScrollableObjects;					// total number of dots for arraying
    private int oldChildNumber = -1;					// old active dot so we dont update unless we need to
    //=======================================================================

    void Awake()
    {
        // need to get the current grid so we can set it up 
        // with the correct dots and orientation
        UIGrid grid = this.GetComponent<UIGrid>();

        // set similar properties if distance between adjustment isnt set
        if (distanceBetweenDots == 0)
        {
            Debug.LogWarning("Setting grid by myself as distance betweem dots was 0(default)");
            grid.pivot = UIWidget.Pivot.Center;
            grid.arrangement = UIGrid.Arrangement.Horizontal;
            grid.cellWidth = dotPrefab.GetComponent<UISprite>().width * 2;
            grid.sorting = UIGrid.Sorting.Alphabetic;
        }

    }

    void Start()
    {
        // variable so we know how many dots to create (saves recalculating each update)
        totalScrollableObjects = NGUITools.FindInParents<UIScrollView>(centreOnChild.transform).transform.childCount;
		
		// create the array
        dotChildren = new GameObject[totalScrollableObjects];
		
		for(int i = 0; i < totalScrollableObjects; i++)
		{
			// create child from prefab
			GameObject instanceChild = NGUITools.AddChild(this.gameObject, dotPrefab);
			
			// name for ordering
			instanceChild.name = "Dot_" + i;
			
			// store the dot
            dotChildren[i] = instanceChild;
		}
		
		// make sure the grid layout is correct.
		this.GetComponent<UIGrid>().Reposition();
    }

    public void Update() 
	{
        // regex stuff to find the current panel in scrollview
        if (!int.TryParse(Regex.Match(centreOnChild.centeredObject.name, @"\d+").Value, out childNumber))
        {
            childNumber = -1;
        }
		
		// we only want to update the scrollbar if the active panel changes
        if (oldChildNumber != childNumber)
        {
            SetDots();
			
			// save so we dont update again next loop
            oldChildNumber = childNumber;
        }
    }
	
	/// <summary>
	/// Sets the active dot in the scrollbar
	/// </summary>
	void SetDots()
	{
		// iterate through the dot children and set current active dot
		for (int i = 0; i < totalScrollableObjects; i++)
		{
			// if its current
			if (i == childNumber)
			{
				// set current active color
				dotChildren[i].GetComponentInChildren<UISprite>().color = selectedDotSpriteColor;
			}
			else
			{
				// set inactive colors
				dotChildren[i].GetComponentInChildren<UISprite>().color = disabledDotSpriteColor;
			}
		}
	}
}
