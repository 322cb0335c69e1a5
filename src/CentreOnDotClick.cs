using UnityEngine;
using System.Text.RegularExpressions;

public class CentreOnDotClick : MonoBehaviour
{
    //============================================================================
    private UICenterOnChild centreOnChild;			// Centre on child script
    private GameObject scrollView;					// Scroll view object
    //============================================================================

    void Awake()
    {
        // find the scroll view we want to use
        scrollView = GameObject.Find ("GetStartedScrollView");
        // Unity objects compare false when missing, so the component lookup is skipped if the
        // scroll view was not found.
        if (scrollView)
            centreOnChild = scrollView.GetComponent<UICenterOnChild>();

        // check what we found
        if (centreOnChild == null)
            Debug.Log("NullError on finding Center child script!");
    }

    void OnPress()
    {
        // we wanna get the index of the dot so we can set 
        // the dot scrollbar with the currently centre panel
        string s = Regex.Match (name, @"\d+").Value;
		
		string cScrollViewChild = "GetStartedScrollChild" + s;
		
        // centre the current panel
		centreOnChild.CenterOn(GameObject.Find(cScrollViewChild).transform);
    }
}
