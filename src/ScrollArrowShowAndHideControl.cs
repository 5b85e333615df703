/*
 * Toggles up and down indicator objects from a scrollbar. When the handle size is above 0.75 both
 * are hidden; otherwise up shows while the value is below 0.985 and down while it is above 0.015.
 * Start shows only down when the handle is 0.75 or smaller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollArrowShowAndHideControl : MonoBehaviour {

    public GameObject img_up;
    public GameObject img_down;
    public Scrollbar scrollbar;
    void Start () 
    {
        if (scrollbar.size > 0.75f) 
        {
            img_up.SetActive(false);
            img_down.SetActive(false);
        } 
        else 
        {
            img_up.SetActive(false);
            img_down.SetActive(true);
        }
	}

    public void onScrollbarValueChange()
    {
        if (scrollbar.size > 0.75f)
        {
            img_up.SetActive(false);
            img_down.SetActive(false);
        }
        else
        {
            if ( scrollbar.value < 0.985f )
            {
                img_up.SetActive(true);

            }else
            {
                img_up.SetActive(false);
            }

            if ( scrollbar.value > 0.015f )
            {
                img_down.SetActive(true);
            }else
            {
                img_down.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides both only when the handle is above 0.75; otherwise it leaves them as they are.
    /// </summary>
    public void resetArrowImg()
    {
        if (scrollbar.size > 0.75f)
        {
            img_up.SetActive(false);
            img_down.SetActive(false);
        }
    }
	
}
