// Stand-in for NGUI's springs and tweens: SpringPanel, SpringPosition (with this game's local
// addition forceStop), UITweener, TweenScale. They arrive at once: SpringPanel.Begin moves the
// panel on its next Update and then calls onFinished; TweenScale.Begin sets the scale.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;
    Vector3 target;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        var sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        transform.localPosition = target;
        enabled = false;
        if (onFinished != null) onFinished();
    }
}

// There is no spring target here, so a SpringPosition is done (switches itself off) on its first
// Update; forceStop (local addition) asks for the same.
public class SpringPosition : MonoBehaviour
{
    public bool forceStop;

    void Update()
    {
        forceStop = false;
        enabled = false;
    }
}

public class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }

    public Method method;
}

public class TweenScale : UITweener
{
    public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.scale = scale;
        return tween;
    }
}
