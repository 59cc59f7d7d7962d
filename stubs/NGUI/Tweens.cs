// Stand-in for NGUI's tweeners as the game's modified NGUI has them (UI library; not rebuilt): UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The game's tween trigger kinds (its modified NGUI); _selected is deliberately not the default.</summary>
public enum TweentriggerType
{
    _none = 0,
    _selected = 1,
}

/// <summary>
/// Moves a value from 'from' to 'to' over duration seconds of Time.deltaTime, after delay, shaped
/// by animationCurve. A tween that reaches its end disables itself and then runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    // The game's own additions to NGUI.
    public TweentriggerType triggerType = TweentriggerType._none;
    public int triggerGroup = 0;
    public bool isNewLoop = false;

    float mFactor = 0f;
    int mDirection = 1;
    bool mStarted = false;
    float mDelayLeft = 0f;

    void Update()
    {
        float dt = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f)
            {
                return;
            }
            dt = -mDelayLeft;
            mDelayLeft = 0f;
        }
        mFactor += (duration > 0f ? dt / duration : 1f) * mDirection;

        bool finished = false;
        if (mDirection > 0 && mFactor >= 1f)
        {
            mFactor = 1f;
            finished = true;
        }
        else if (mDirection < 0 && mFactor <= 0f)
        {
            mFactor = 0f;
            finished = true;
        }

        Sample(mFactor, finished);
        if (finished)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Plays on from where the tween stands, in the given direction.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction (from when forward); the delay applies again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0 ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>The game's overload; its flag has no effect here.</summary>
    public void ResetToBeginning(bool flag)
    {
        ResetToBeginning();
    }

    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor);
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(f) : f, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    protected static Vector3 Mix(Vector3 a, Vector3 b, float f)
    {
        return a * (1f - f) + b * f;
    }
}

/// <summary>Tweens localPosition.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localPosition = Mix(from, to, factor);
    }
}

/// <summary>Tweens localScale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localScale = Mix(from, to, factor);
    }
}

/// <summary>Tweens localRotation between two sets of Euler angles.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localRotation = Quaternion.Euler(Mix(from, to, factor));
    }
}

/// <summary>Tweens the alpha of the widget or panel on its object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIRect[] rects = GetComponents<UIRect>();
        if (rects.Length > 0)
        {
            rects[0].alpha = from * (1f - factor) + to * factor;
        }
    }
}
