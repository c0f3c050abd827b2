using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the stack of screens. Each state has a prefab panel, set by the scene; a screen is shown
/// as a fresh copy of it and hidden by destroying the copy, so its Start runs on every entry.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
    public enum GameState
    {
        MainMenu,
        SelectionScene,
        CheckUpScene,
        BathingScene,
        FoodMakingScene,
        DrinkingScene,
        PackingScene,
        FinalScene,
        UltraSoundScene,
        PrivacyPolicy,
        RatePopup,
        TryLaterVideoPopup,
        WatchVideoPopup
    }

    public BasePanel[] panels;

    // The states on the stack, and the live copy of each; null where a screen above hides it.
    public List<GameState> panelStack = new List<GameState>();
    List<BasePanel> shownPanels = new List<BasePanel>();

    public BasePanel TopPanel { get { return shownPanels.LastOrDefault(); } }

    void Start()
    {
        PushPanel(GameState.MainMenu);
    }

    /// <summary>
    /// Shows the state's panel on top. A screen hides the one beneath; a popup leaves it shown.
    /// </summary>
    public void PushPanel(GameState state)
    {
        if (panelStack.Count > 0 && !Prefab(state).isPopup)
        {
            HideAt(panelStack.Count - 1);
        }
        panelStack.Add(state);
        shownPanels.Add(null);
        ShowTop();
    }

    /// <summary>
    /// Hides and pops the top panel, then shows the one beneath.
    /// </summary>
    public void PopMenu()
    {
        if (panelStack.Count < 2)
        {
            return;
        }
        PopTop();
        ShowTop();
    }

    /// <summary>
    /// Pops panels until the state is on top, then shows it.
    /// </summary>
    public void PopMenuToState(GameState state)
    {
        while (panelStack.Count > 1 && panelStack[panelStack.Count - 1] != state)
        {
            PopTop();
        }
        ShowTop();
    }

    void PopTop()
    {
        HideAt(panelStack.Count - 1);
        panelStack.RemoveAt(panelStack.Count - 1);
        shownPanels.RemoveAt(shownPanels.Count - 1);
    }

    BasePanel Prefab(GameState state)
    {
        return panels.First(panel => panel.state == state);
    }

    void ShowTop()
    {
        int top = panelStack.Count - 1;
        if (shownPanels[top] == null)
        {
            shownPanels[top] = Instantiate(Prefab(panelStack[top]));
            shownPanels[top].gameObject.SetActive(true);
        }
    }

    void HideAt(int index)
    {
        if (shownPanels[index] != null)
        {
            Destroy(shownPanels[index].gameObject);
            shownPanels[index] = null;
        }
    }
}
