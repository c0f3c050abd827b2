// Stand-in for NGUI's tweens: each animates one value from `from` to `to` over `duration` seconds
// of simulated time while it is enabled, and runs onFinished when a one-way play ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;
    float direction = 1f;

    public void PlayForward() { Play(1f); }
    public void PlayReverse() { Play(-1f); }

    void Play(float towards)
    {
        direction = towards;
        enabled = true;
    }

    protected void Restart()
    {
        factor = 0f;
        direction = 1f;
        style = Style.Once;
        enabled = true;
    }

    void Update()
    {
        // Advances by the fixed simulated frame, where NGUI uses the frame's delta time, and
        // samples linearly with no animation curve.
        factor += direction * (duration > 0f ? Host.frameTime / duration : 1f);
        if (style == Style.Loop && factor > 1f) factor -= 1f;
        else if (style == Style.PingPong && (factor > 1f || factor < 0f))
        {
            factor = factor > 1f ? 2f - factor : -factor;
            direction = -direction;
        }
        else if (style == Style.Once && (factor >= 1f || factor <= 0f))
        {
            factor = factor >= 1f ? 1f : 0f;
            Sample(factor);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        Sample(factor);
    }

    protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public bool worldSpace;

    Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
    }

    protected override void Sample(float f) { value = Vector3.Lerp(from, to, f); }

    /// <summary>Moves the object from where it is to pos, with its first TweenPosition (added if it has none).</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        var tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.worldSpace = worldSpace;
        tween.from = tween.value;
        tween.to = pos;
        tween.duration = duration;
        tween.Restart();
        return tween;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    /// <summary>
    /// NGUI's alpha tween drives any widget or panel; this one needs a UITexture.
    /// </summary>
    protected override void Sample(float f) { GetComponent<UITexture>().alpha = from + (to - from) * f; }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;

    protected override void Sample(float f) { GetComponent<UITexture>().color = Color.Lerp(from, to, f); }
}
