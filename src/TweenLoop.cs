/*
 * Replays this object's UITweener components that have isNewLoop set. Between rounds it waits for
 * the sum of those tweens' delays. Awake totals the delays before OnEnable starts the coroutine,
 * and OnDisable stops it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TweenLoop : MonoBehaviour
{
    UITweener[] tweens;
    private float mLoopTime = 0;
    private Coroutine mLoopRoutine;

    void Awake()
    {
        tweens = GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; ++i)
        {
            // For example, two flagged tweens with delays 1 and 2 give a 3-second wait before each
            // replay.
            if (tweens[i].isNewLoop)
                mLoopTime += tweens[i].delay;
        }
    }

    void OnEnable()
    {
        mLoopRoutine = StartCoroutine(YieldLoop(mLoopTime));
    }

    void OnDisable()
    {
        if (mLoopRoutine != null)
        {
            StopCoroutine(mLoopRoutine);
            mLoopRoutine = null;
        }
    }

    IEnumerator YieldLoop(float mTime)
    {
        while (gameObject.activeSelf)
        {
            yield return new WaitForSeconds(mTime);
            for (int i = 0; i < tweens.Length; ++i)
            {
                if (tweens[i].isNewLoop)
                {
                    // Each flagged tween is reset before it plays, so every round starts from the
                    // tween's beginning.
                    tweens[i].ResetToBeginning(false);
                    tweens[i].Play(true);
                }
            }
        }
    }
}
