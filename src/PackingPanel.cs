/*
 * Packing activity: Start hides the top banner and writes isSuitCase true and PackingItemNumber 11
 * into GameManager, which SelectionScreenPanel later resets. Next marks the fourth scene as played
 * and opens the final scene.
 */
using UnityEngine;

public class PackingPanel : BasePanel {

	// Use this for initialization
	void Start () {
        AdManager.bannerViewtop.Hide();

            GameManager.Instance.isSuitCase = true;
            GameManager.Instance.PackingItemNumber = 11;
	}

  

    public void NextButtonclick()
    {
        AdManager.Instance.ShowInterstital();
        GameManager.Instance.FourthScenePlayed = true;
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScene);

    }
}
