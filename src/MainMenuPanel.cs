/*
 * Main menu with a banner at the top. Play shows an interstitial and opens the selection screen;
 * other buttons open the privacy policy or the more-apps and rate links, and one button mutes or
 * unmutes all audio.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
    public GameObject musicOn;
    public GameObject musicOff;
    // Use this for initialization
    void Start()
    {

        AdManager.bannerViewtop.Show();
        NGUITools.Broadcast("ShowBannerAdAtTop");
    }

  

    public void OnClickPrivacyPolicy()
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
    }
    public void OnClickPlay()
    {
        AdManager.Instance.ShowInterstital();
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }
    public void OnClickMoreGames()
    {
        SoundManager.Instance.PlayButtonSound();
        Application.OpenURL(GameManager.Instance.MoreAppsLink);
    }
    public void OnClickFeedBack()
    {
        SoundManager.Instance.PlayButtonSound();
        Application.OpenURL(GameManager.Instance.RateUsLink);
    }

    public void SoundOnBtnCallBack()
    {
      SoundManager.Instance.PlayButtonSound();
      // AudioListener.volume is the global volume, so this mutes every sound. Only an exact 0
      // counts as muted; any other level is set to 0 on the next press. The musicOn and musicOff
      // objects swap to match.
      if (AudioListener.volume == 0)
        {
         AudioListener.volume = 1f;
         musicOff.SetActive(false);
         musicOn.SetActive(true);   
       }
       else
        {
         AudioListener.volume = 0;
         musicOff.SetActive(true);
         musicOn.SetActive(false);

       }

 }

}
