/*
 * Shows the finished drink. Start tints the drink with ShakeColors at the index parsed from
 * GameManager.fruitName and loads the GlassFruit texture of that name, so both need a fruit picked
 * in the drink-making panel. Next shows an ad, marks the third scene as played and opens the final
 * scene.
 */
using UnityEngine;

public class DrinkingPanel : BasePanel
{
    public Color[] ShakeColors;
    public UITexture drink;
    public UITexture fruit;


    // Use this for initialization
    void Start()
    {

        AdManager.bannerViewtop.Hide();

        NGUITools.Broadcast("ShowBannerAdAtTop");

        int val = int.Parse(GameManager.Instance.fruitName);
        drink.color = ShakeColors[val];
        

        fruit.mainTexture = Resources.Load<Texture>("GlassFruit/" + GameManager.Instance.fruitName);
        fruit.MakePixelPerfect();

    }

    public void NextButtonClick()
    {
        AdManager.Instance.ShowInterstital();
        GameManager.Instance.ThirdScenePlayed = true;
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScene);

    }
}
