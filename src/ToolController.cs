using UnityEngine;

/// <summary>
/// A draggable tool's home. It notes where the tool rests when it first starts; enabling it again,
/// or releasing the tool while it is enabled, sends the tool back there. Presses are passed on to
/// the children as OnParentPressed and OnParentRelease.
/// </summary>
public class ToolController : MonoBehaviour
{
    Vector3 restingPosition;
    bool positionNoted;

    void Start()
    {
        restingPosition = transform.localPosition;
        positionNoted = true;
    }

    void OnEnable()
    {
        if (positionNoted)
        {
            SendToolBack();
        }
    }

    void OnPress(bool isPressed)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SendMessage(isPressed ? "OnParentPressed" : "OnParentRelease");
        }
        if (!isPressed && enabled)
        {
            SendToolBack();
        }
    }

    void SendToolBack()
    {
        TweenPosition.Begin(gameObject, 0.3f, restingPosition, false);
    }
}
