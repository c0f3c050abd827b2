/*
 * Runs the check-up activity by letting the player drag one tool at a time. EnableNextItem makes
 * every shelf item inert by disabling its collider, drag and scale tween, and hides every gesture.
 * It then re-enables those parts on the tool named and shows that tool's gesture. Start begins
 * with the thermometer. Each step gives the chosen tool and its gesture higher draw depths than
 * the step before, so a later tool is drawn above earlier ones. The Next button marks the first
 * scene as played and opens the final scene.
 */
using UnityEngine;

public class CheckUpPanel : BasePanel
{

    public GameObject[] shelfItems;
    public GameObject[] shelfItemsGestures;
    public GameObject nextButton;




    void Start()
    {

        AdManager.bannerViewtop.Hide();
        NGUITools.Broadcast("ShowBannerAdAtBottom");
        EnableNextItem("Thermometer");




    }


    public void EnableNextItem(string itemName)
    {
        // The loop indexes shelfItemsGestures with the bounds of shelfItems, so that array must be
        // at least as long. Items stay active and visible; only their interaction is switched off.
        for (int i = 0; i < shelfItems.Length; i++)
        {
            shelfItems[i].gameObject.GetComponent<BoxCollider>().enabled = false;
            shelfItems[i].gameObject.GetComponent<UIDragObject>().enabled = false;
            shelfItems[i].gameObject.GetComponent<TweenScale>().enabled = false;
            shelfItemsGestures[i].SetActive(false);

        }
        if (itemName == "Thermometer")
        {
            SoundManager.Instance.PlayButton1Sound();
            shelfItems[0].gameObject.GetComponent<BoxCollider>().enabled = true;
            shelfItems[0].gameObject.GetComponent<UIDragObject>().enabled = true;
            shelfItems[0].gameObject.GetComponent<TweenScale>().enabled = true;
            shelfItemsGestures[0].SetActive(true);
            // Depths climb by one per step: Thermometer texture 10 and gesture 11, Stethoscope 11
            // and 12, UltraSound 12 and 13, MeasurementTap 13 and 14. This keeps each gesture just
            // above its tool.
            shelfItems[0].transform.GetChild(0).gameObject.GetComponent<UITexture>().depth = 10;
            shelfItemsGestures[0].gameObject.GetComponent<UITexture>().depth = 11;
           

        }
        else if (itemName == "Stethoscope")
        {
            SoundManager.Instance.PlayButton1Sound();
            shelfItems[1].gameObject.GetComponent<BoxCollider>().enabled = true;
            shelfItems[1].gameObject.GetComponent<UIDragObject>().enabled = true;
            shelfItems[1].gameObject.GetComponent<TweenScale>().enabled = true;
            shelfItemsGestures[1].SetActive(true);
            shelfItems[1].transform.GetChild(0).gameObject.GetComponent<UITexture>().depth = 11;
            shelfItems[1].transform.GetChild(1).gameObject.GetComponent<UITexture>().depth = 11;
            shelfItemsGestures[1].gameObject.GetComponent<UITexture>().depth = 12;
        }
        else if (itemName == "UltraSound")
        {
            SoundManager.Instance.PlayButton1Sound();
            shelfItems[2].gameObject.GetComponent<BoxCollider>().enabled = true;
            shelfItems[2].gameObject.GetComponent<UIDragObject>().enabled = true;
            shelfItems[2].gameObject.GetComponent<TweenScale>().enabled = true;
            shelfItemsGestures[2].SetActive(true);
            shelfItems[2].transform.GetChild(0).gameObject.GetComponent<UITexture>().depth = 12;
            shelfItems[2].transform.GetChild(1).gameObject.GetComponent<UITexture>().depth = 12;
            shelfItemsGestures[2].gameObject.GetComponent<UITexture>().depth = 13;
        }
        else if (itemName == "MeasurementTap")
        {
            SoundManager.Instance.PlayButton1Sound();
            shelfItems[3].gameObject.GetComponent<BoxCollider>().enabled = true;
            shelfItems[3].gameObject.GetComponent<UIDragObject>().enabled = true;
            shelfItems[3].gameObject.GetComponent<TweenScale>().enabled = true;
            shelfItemsGestures[3].SetActive(true);
            shelfItems[3].transform.GetChild(0).gameObject.GetComponent<UITexture>().depth = 13;
            shelfItems[3].transform.GetChild(1).gameObject.GetComponent<UITexture>().depth = 13;
            shelfItemsGestures[3].gameObject.GetComponent<UITexture>().depth = 14;
        }
        else if (itemName == "Next")
        {
            // Passing Next leaves all tools inert after the loop above and only shows the button.
            nextButton.SetActive(true);
        }
       
    }

    public void nextButtonClick()
    {
        AdManager.Instance.ShowInterstital();
        // SelectionScreenPanel reads this flag to show the first tick.
        GameManager.Instance.FirstScenePlayed = true;
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScene);
    }
   


}
