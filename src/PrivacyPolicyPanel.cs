/*
 * Privacy policy screen whose OK button plays a click and closes it through PopMenu, the
 * counterpart of the main menu's PushPanel call.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {

    // Use this for initialization
    void Start()
    {
    }


    public void OnOkButtonClicked()
    {
        SoundManager.Instance.PlayButton1Sound();
        GameNavigationController.Instance.PopMenu();
    }

}
