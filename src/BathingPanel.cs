/*
 * Runs the bathing activity as a chain of shelf items shown one at a time. Start shows the flower,
 * and EnableNextItem hides every shelf item before showing the one named, along with its gesture
 * hint. Clicking the flower calls ActiveFlowers. After Invoke delays of 0.5 s and then 1 s more,
 * that slides the flower back and moves on to the salt, whose spoon appears 0.8 s later. The Next
 * button marks the second scene as played and opens the final scene.
 */
using UnityEngine;

public class BathingPanel : BasePanel
{
    public GameObject[] shelfItems;
    public GameObject[] shelfItemsGestures;
    public GameObject nextButton;
    public GameObject[] flowers;
    public int gestureNumber;
    public GameObject saltSpoon;

    void Start()
    {

        AdManager.bannerViewtop.Hide();
        NGUITools.Broadcast("ShowBannerAdAtBottom");
        gestureNumber = 0;
        EnableNextItem("Flower");
        GameManager.Instance.showerStartingposition = false;
        GameManager.Instance.showerProgressBar =false;
    }


    /// <summary>
    /// Only shelfItems are deactivated in the loop; gesture objects keep their state. Only Flower
    /// and Salt slide in with a tween. A name that matches no branch leaves every shelf item
    /// hidden.
    /// </summary>
    public void EnableNextItem(string itemName)
    {
        for (int i = 0; i < shelfItems.Length; i++)
        {
            shelfItems[i].gameObject.SetActive(false);

        }
        if (itemName == "Flower")
        {
            shelfItems[0].SetActive(true);                
            shelfItems[0].GetComponent<TweenPosition>().PlayForward();
            shelfItemsGestures[0].SetActive(true);

        }
        else if (itemName == "Salt")
        {
            shelfItems[1].SetActive(true);
            shelfItems[1].GetComponent<TweenPosition>().PlayForward();
            shelfItemsGestures[1].SetActive(true);
            // Invoke looks up ActiveSpoon by its name as text, so renaming that method stops the
            // spoon appearing without any compile error.
            Invoke("ActiveSpoon",0.8f);
            

        }
        else if (itemName == "HairShampu")
        {
            shelfItems[2].SetActive(true);
            shelfItemsGestures[2].SetActive(true);
        }
        else if (itemName == "BodyShampu")
        {
            shelfItems[3].SetActive(true);
            shelfItemsGestures[3].SetActive(true);
        }
        else if (itemName == "ShowerContainer")
        {
            shelfItems[4].SetActive(true);
            shelfItemsGestures[4].SetActive(true);
        }
        else if (itemName == "Towel")
        {
            shelfItems[5].SetActive(true);
            shelfItemsGestures[5].SetActive(true);
        }
        else if (itemName == "Next")
        {
            // Passing Next leaves every shelf item hidden after the loop above and only shows the
            // button.
            nextButton.SetActive(true);
        }
    }

    public void nextButtonClick()
    {
        AdManager.Instance.ShowInterstital();
        // SelectionScreenPanel reads this flag to show the second tick.
        GameManager.Instance.SecondScenePlayed = true;
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScene);
    }

    public void ActiveFlowers()
    {
        SoundManager.Instance.PlayButton1Sound();
        shelfItemsGestures[0].SetActive(false);
        for (int i = 0; i < flowers.Length; i++)
        {
            flowers[i].SetActive(true);
        }
        // The flower slides back 0.5 s after the click, and DeActivateFlowerButton waits 1 s more
        // before hiding it and moving to the salt.
        Invoke("DeActivateFlowerButton", 0.5f);
    
    }
    void DeActivateFlowerButton()
    {
        shelfItems[0].GetComponent<TweenPosition>().PlayReverse();
        Invoke("ActiveNextFromFlower",1f);
    }
    void ActiveNextFromFlower()
    {
        shelfItems[0].SetActive(false);    
        EnableNextItem("Salt");
    }
    void ActiveSpoon()
    {
        saltSpoon.SetActive(true);
    }

}
