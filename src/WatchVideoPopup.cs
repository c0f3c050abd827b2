/*
 * Popup with watch-video and cancel buttons; both just call PopMenu, so here they behave the same.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel {

    // Use this for initialization
    void Start () {
		
	}


    public void OnWatchVideoButtonClicked()
    {
        GameNavigationController.Instance.PopMenu();
    }

    public void OnCancelButtonClicked()
    {
        GameNavigationController.Instance.PopMenu();
    }
	
}
