using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State shared by the screens: which activities are finished, which one is chosen, the fruit of
/// the drink, the bath's shower flags and the packing state.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public bool FirstScenePlayed;
    public bool SecondScenePlayed;
    public bool ThirdScenePlayed;
    public bool FourthScenePlayed;
    public int selectedPanelIndex;
    public string fruitName;
    public Dictionary<string, BaseItem> fruitsDictionary;
    public bool showerStartingposition;
    public bool showerProgressBar;
    public bool isSuitCase;
    public int PackingItemNumber;
    // Settings: the store pages that More games and Feedback open.
    public string MoreAppsLink = "https://play.google.com/store/apps/category/GAME_EDUCATIONAL";
    public string RateUsLink = "https://play.google.com/store/apps";

    void Awake()
    {
        fruitsDictionary = DataProvider.GetFruitsDictionary();
    }
}
