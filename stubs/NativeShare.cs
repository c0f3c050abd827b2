// Stand-in for the native share plug-in: no device here; it prints the text it would share with
// the screenshot.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public static NativeShare Instance;

    void Awake() { Instance = this; }

    public void ShareScreenshotWithText(string text) { Debug.Log("share: " + text); }
}
