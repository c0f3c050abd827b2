/*
 * Popup whose only button closes it through the navigation controller's PopMenu.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {

    // Use this for initialization
    void Start () {
		
	}


    public void OnOKButtonClicked()
    {
        GameNavigationController.Instance.PopMenu();
    }
	
}
