// Stand-in for NGUI's ActiveAnimation (with this game's local additions isSetActivefalse and
// cachePosition) and the AnimationOrTween enums. Play starts the Animation clip; once the clip is
// no longer playing (clips have no length here, so on the next frame) the component calls
// onFinished, sends callWhenFinished to eventReceiver, and then deactivates the object when asked
// to (DisableAfterForward, or isSetActivefalse) or else switches itself off.
using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
    public enum Direction { Forward = 1 }
    public enum EnableCondition { DoNothing = 0 }
    public enum DisableCondition { DoNotDisable = 0, DisableAfterForward = 1 }
}

public class ActiveAnimation : MonoBehaviour
{
    public delegate void OnFinished(ActiveAnimation anim);

    public OnFinished onFinished;
    public GameObject eventReceiver;
    public string callWhenFinished;

    // Local additions, as the callers use them: isSetActivefalse hides the object when the
    // animation ends, after putting it back at cachePosition (Vector3.one means "no position").
    public bool isSetActivefalse;
    public Vector3 cachePosition;

    Animation target;
    DisableCondition disableAfter;
    bool running;

    public static ActiveAnimation Play(Animation anim, Direction playDirection)
    {
        return Play(anim, null, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
    }

    public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection)
    {
        return Play(anim, clipName, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
    }

    // An inactive object is not animated (EnableCondition.DoNothing): null.
    public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection,
                                       EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        if (anim == null || !anim.gameObject.activeInHierarchy) return null;
        var aa = anim.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
        aa.enabled = true;
        aa.target = anim;
        aa.disableAfter = disableCondition;
        aa.onFinished = null;
        aa.eventReceiver = null;
        aa.callWhenFinished = null;
        if (string.IsNullOrEmpty(clipName)) anim.Play(); else anim.Play(clipName);
        aa.running = true;
        return aa;
    }

    void Update()
    {
        if (!running || target == null || target.isPlaying) return;
        running = false;
        if (onFinished != null) onFinished(this);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, null, SendMessageOptions.DontRequireReceiver);
        if (isSetActivefalse && cachePosition != Vector3.one) transform.position = cachePosition;
        if (isSetActivefalse || disableAfter == DisableCondition.DisableAfterForward) gameObject.SetActive(false);
        else enabled = false;
    }
}
