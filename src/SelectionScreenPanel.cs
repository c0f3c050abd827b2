/*
 * Lets the player pick one of four activities from a centring grid. Start resets isSuitCase and
 * selectedPanelIndex and shows a tick for each activity whose played flag is set. Next fires
 * particles and, 1.5 s later, opens the activity of the centred card. That card's object name is
 * parsed into selectedPanelIndex, which FinalScene reads for its background.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{

    public GameObject selectionGrid;
    public GameObject firstTick;
    public GameObject SecondTick;
    public GameObject ThirdTick;
    public GameObject FourthTick;



    void Start()
    {

      
        AdManager.bannerViewtop.Show();
        NGUITools.Broadcast("ShowBannerAdAtTop");

        Invoke("ShowAd", 1f);
        GameManager.Instance.isSuitCase = false;
        GameManager.Instance.selectedPanelIndex = 0;
        // The flags follow activity order: CheckUpPanel sets FirstScenePlayed, BathingPanel
        // SecondScenePlayed, DrinkingPanel ThirdScenePlayed and PackingPanel FourthScenePlayed.
        if (GameManager.Instance.FirstScenePlayed)
        {
            firstTick.SetActive(true);
        }
        else {
            firstTick.SetActive(false);
        }

        if (GameManager.Instance.SecondScenePlayed)
        {
            SecondTick.SetActive(true);
        }
        else {
            SecondTick.SetActive(false);
        }

        if (GameManager.Instance.ThirdScenePlayed)
        {
            ThirdTick.SetActive(true);
        }
        else {
            ThirdTick.SetActive(false);
        }

        if (GameManager.Instance.FourthScenePlayed)
        {
            FourthTick.SetActive(true);
        }
        else {
            FourthTick.SetActive(false);
        }

    }

    void ShowAd() {
    }

    public void OnNextButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        EmitSelectionParticle.Instance.EmitTheParticles();
        // Invoke only calls methods without parameters, so the overload below that takes no
        // argument is the one that runs.
        Invoke("SwitchPanel",1.5f);
    }

    public void SwitchPanel(GameObject obj)
    {
        // A card named 2 sets index 2 and opens FoodMakingScene; 0 opens CheckUpScene, 1
        // BathingScene and 3 PackingScene. Any other number is stored but opens nothing.
        GameManager.Instance.selectedPanelIndex = int.Parse(obj.transform.name);
        if (GameManager.Instance.selectedPanelIndex == 0)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CheckUpScene);
        }
        else if (GameManager.Instance.selectedPanelIndex == 1)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.BathingScene);
        }
        else if (GameManager.Instance.selectedPanelIndex == 2)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FoodMakingScene);
        }
        else if (GameManager.Instance.selectedPanelIndex == 3)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PackingScene);
        }

    }

    /// <summary>
    /// Next invokes this: it opens the activity of the card that the grid has centred.
    /// </summary>
    void SwitchPanel()
    {
        SwitchPanel(selectionGrid.GetComponent<UICenterOnChild>().centeredObject);
    }

    public void ActiveCenterOnChild()
    {
        // Enabling UICenterOnChild makes the grid snap a card to the centre; the parameterless
        // SwitchPanel reads that card from centeredObject.
        selectionGrid.GetComponent<UICenterOnChild>().enabled = true;
    }
}
