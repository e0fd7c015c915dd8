// Stand-in for 2D Toolkit's sprite animation: tk2dSpriteAnimator and tk2dSpriteAnimationClip.
// Clips have no frames here: a played clip completes on the animator's next Update, which then
// calls AnimationCompleted.
using System;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
    internal string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    tk2dSpriteAnimationClip current;
    bool playing;

    public void Play() { Play(current == null ? "" : current.name); }

    public void Play(string name)
    {
        current = new tk2dSpriteAnimationClip { name = name };
        playing = true;
    }

    public void Stop() { playing = false; }

    void Update()
    {
        if (!playing) return;
        playing = false;
        if (AnimationCompleted != null) AnimationCompleted(this, current);
    }
}
