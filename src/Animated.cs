/*
 * Plays a tk2d sprite animation on this object at a given position and, once the clip completes,
 * calls an optional callback and destroys the object. initspr fetches the tk2dSpriteAnimator and
 * hooks the completion handler on first use, and every play method calls it first, so playing
 * works even before Start has run. Play positions in world space, while CrashPlay and unPlay
 * position in local space and log any exception as a warning.
 */
using UnityEngine;

/**这是用于立刻播放动画物体的脚本，播放结束后会销毁节点
 * 
 * 使用说明:
 * 1.将此脚本添加到需要使用动画的节点下
 * 2.使用Play()方法直接播放
 * 3.动画播放完成后会删除此节点
 * 4.不使用此节点则赋空
 * */
public delegate void AnimatedCallBack(Animated animated);

public class Animated : MonoBehaviour
{
    //存储回调函数指针
    AnimatedCallBack animatedCallBack;
    //精灵对象
    tk2dSpriteAnimator spr;
    public int i = 0;

    void Start()
    {
        initspr();
    }

    void initspr()
    {
        if (spr == null)
        {
            spr = GetComponent<tk2dSpriteAnimator>();
            // Plain assignment replaces any completion handler already set on this animator.
            spr.AnimationCompleted = AnimationCompleteDelegate;

        }
    }

    public void unPlay(Vector3 point, AnimatedCallBack animatedCallBacktemp)
    {
        initspr();
        try
        {
            transform.localPosition = point;
            spr.Play();

        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e.ToString());
        }
    }





    /// <summary>
    /// 开始播放动画
    /// </summary>
    /// <param name="point">动画播放的初始位置</param>
    /// <param name="animatedCallBacktemp">动画播放完成后的回调函数接口</param>
    public void Play(Vector3 point, AnimatedCallBack animatedCallBacktemp)
    {
        initspr();
        transform.position = point;
        // Stored before playing so the completion handler sees it; a null callback only skips the
        // call before destruction.
        animatedCallBack = animatedCallBacktemp;
        spr.Play();
    }

    public void CrashPlay(Vector3 point, AnimatedCallBack animatedCallBacktemp)
    {
        initspr();
        try
        {
            transform.localPosition = point;
            animatedCallBack = animatedCallBacktemp;
            spr.Play();

        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e.ToString());
        }

    }

    void Update()
    {
    }

    /// <summary>
    ///  动画播放完成回调函数
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="clipId"></param>
    void AnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clipId)
    {
        //如果有回调函数则执行回调函数
        if (animatedCallBack != null)
        {
            //调用回调函数
            animatedCallBack(this);
        }
        //删除

        Destroy(gameObject);

    }

}
