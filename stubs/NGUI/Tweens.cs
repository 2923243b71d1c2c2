// Stand-in for NGUI 3's tweens: Begin gets or adds the tween on the object, starts from the current
// value and reaches the target linearly over the duration in real time (unaffected by
// Time.timeScale), then disables itself. A duration of 0 or less applies the target at once.
using UnityEngine;

/// <summary>
/// Unlike NGUI's UITweener, this one has no delay, play style, animation curve or onFinished
/// callbacks: each tween plays once, linearly, and then only disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration;
    float factor;

    protected abstract void Sample(float t);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0f;
        tween.enabled = true;
        if (duration <= 0f)
        {
            tween.Sample(1f);
            tween.enabled = false;
        }
        return tween;
    }

    void Update()
    {
        factor += Time.unscaledDeltaTime / duration;
        if (factor >= 1f)
        {
            Sample(1f);
            enabled = false;
        }
        else Sample(factor);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tw = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tw.from = go.transform.localPosition;
        tw.to = pos;
        return Begin<TweenPosition>(go, duration);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tw = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tw.from = go.transform.localScale;
        tw.to = scale;
        return Begin<TweenScale>(go, duration);
    }
}

public class TweenRotation : UITweener
{
    public Quaternion from, to;
    protected override void Sample(float t) { transform.localRotation = Quaternion.Slerp(from, to, t); }
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tw = go.GetComponent<TweenRotation>() ?? go.AddComponent<TweenRotation>();
        tw.from = go.transform.localRotation;
        tw.to = rot;
        return Begin<TweenRotation>(go, duration);
    }
}

public class TweenColor : UITweener
{
    public Color from, to;
    /// <summary>
    /// Only a UIWidget's colour is driven here, where NGUI's TweenColor can also drive a material
    /// or a light on an object without a widget.
    /// </summary>
    protected override void Sample(float t) { GetComponent<UIWidget>().color = Color.Lerp(from, to, t); }
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tw = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
        tw.from = go.GetComponent<UIWidget>().color;
        tw.to = color;
        return Begin<TweenColor>(go, duration);
    }
}

public class TweenAlpha : UITweener
{
    public float from, to;
    protected override void Sample(float t) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, t); }
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tw = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tw.from = go.GetComponent<UIWidget>().alpha;
        tw.to = alpha;
        return Begin<TweenAlpha>(go, duration);
    }
}

public class TweenWidth : UITweener
{
    public int from, to;
    protected override void Sample(float t) { GetComponent<UIWidget>().width = Mathf.RoundToInt(Mathf.Lerp(from, to, t)); }
    public static TweenWidth Begin(UIWidget widget, float duration, int width)
    {
        TweenWidth tw = widget.GetComponent<TweenWidth>() ?? widget.gameObject.AddComponent<TweenWidth>();
        tw.from = widget.width;
        tw.to = width;
        return Begin<TweenWidth>(widget.gameObject, duration);
    }
}
