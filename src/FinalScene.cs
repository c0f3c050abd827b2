/*
 * Shows the closing screen after an activity. Start picks the background from
 * GameManager.selectedPanelIndex, shows the suitcase only for index 3, and fires celebration
 * particles. Its buttons return to the main menu or the selection screen, open the more-apps link,
 * or share a screenshot with text.
 */
using UnityEngine;

public class FinalScene : BasePanel
{
    public GameObject suitCase;
    public UITexture bg;
    public Texture selectionScreenbg;
    public Texture bathingScreenbg;
    public Texture foodMakingScreenbg;
    public Texture packingScreenbg;

    // Use this for initialization
    void Start()
    {
        AdManager.bannerViewtop.Show();
        NGUITools.Broadcast("ShowBannerAdAtTop");
        Invoke("ShowAd", 1f);
        // An index outside 0 to 3 matches no branch, leaving the background and suitcase as they
        // are set in the scene.
        if (GameManager.Instance.selectedPanelIndex == 0)
        {
            suitCase.SetActive(false);
            bg.mainTexture = selectionScreenbg;
        }
        if (GameManager.Instance.selectedPanelIndex == 1)
        {
            suitCase.SetActive(false);
            bg.mainTexture = bathingScreenbg;
        }

        if (GameManager.Instance.selectedPanelIndex == 2)
        {
            suitCase.SetActive(false);
            bg.mainTexture = foodMakingScreenbg;
        }
        else if (GameManager.Instance.selectedPanelIndex == 3)
        {
            suitCase.SetActive(true);
            bg.mainTexture = packingScreenbg;
        }


        EmitCelebrationParticle.Instance.EmitTheParticles();


    }

    void ShowAd()
    {

    
    
    
    }


    public void HomeButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);

    }
    public void NextPanelClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);

    }
    public void MoreGamesClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        Application.OpenURL(GameManager.Instance.MoreAppsLink);

    }
    public void SharingClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        NativeShare.Instance.ShareScreenshotWithText("Hey, Checkout this awesome game, its just amazing.");
    }

}
