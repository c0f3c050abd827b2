using UnityEngine;

/// <summary>
/// A screen or popup that GameNavigationController shows for its state. A popup leaves the screen
/// beneath it shown.
/// </summary>
public class BasePanel : MonoBehaviour
{
    public GameNavigationController.GameState state;
    public bool isPopup;
}
