// Stand-in for NGUI's widgets and events: plain state that the host reads and prints, with only
// the members that the game's scripts call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public int depth;
    public int width = 100, height = 100;
    public Color color = Color.white;
    float fill = 1f;

    /// <summary>The colour's alpha; not clamped.</summary>
    public float alpha { get { return color.a; } set { color.a = value; } }
    public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }

    /// <summary>Sizes the widget to its texture.</summary>
    public void MakePixelPerfect()
    {
        if (mainTexture == null) return;
        width = mainTexture.width;
        height = mainTexture.height;
    }
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}

/// <summary>Shows its frames in turn on the object's UI2DSprite while it is enabled.</summary>
public class UI2DSpriteAnimation : MonoBehaviour
{
    public Sprite[] frames = new Sprite[0];
    public int framerate = 20;
    float elapsed;

    void Update()
    {
        if (frames.Length == 0) return;
        elapsed += Host.frameTime;
        GetComponent<UI2DSprite>().sprite2D = frames[(int)(elapsed * framerate) % frames.Length];
    }
}

public class UIProgressBar : MonoBehaviour
{
    float current;

    public float value { get { return current; } set { current = Math.Clamp(value, 0f, 1f); } }
}

/// <summary>The host moves the target (or this object) only while the drag is enabled.</summary>
public class UIDragObject : MonoBehaviour
{
    public Transform target;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

[Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;
    public object argument;

    public EventDelegate(MonoBehaviour target, string methodName, object argument = null)
    {
        this.target = target;
        this.methodName = methodName;
        this.argument = argument;
    }

    public void Execute() { target.Call(methodName, argument, true); }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var call in list.ToList()) call.Execute();
    }
}

public static class NGUITools
{
    /// <summary>Sends the message to every active object.</summary>
    public static void Broadcast(string funcName)
    {
        foreach (var go in GameObject.all.ToList()) go.SendMessage(funcName);
    }
}

/// <summary>Centres its grid on a child: on the nearest one when enabled, or on the one asked.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; private set; }

    Vector3 centre { get { return transform.parent == null ? Vector3.zero : transform.parent.position; } }

    void OnEnable()
    {
        var nearest = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf)
            .OrderBy(t => Math.Abs(t.position.x - centre.x) + Math.Abs(t.position.y - centre.y)).FirstOrDefault();
        if (nearest != null) CenterOn(nearest);
    }

    public void CenterOn(Transform target)
    {
        centeredObject = target.gameObject;
        var offset = target.position - centre;
        transform.position = transform.position - new Vector3(offset.x, offset.y, 0);
    }
}
