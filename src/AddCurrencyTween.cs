/*
 * Plays a currency reward animation. Show locks the given buttons, sets every icon to the gold or
 * diamond sprite, aims each icon's position tween at point, restarts all rotation, alpha and
 * position tweens under this object, and plays a sound one second later. TweenEnd is expected once
 * per finished icon; when the count reaches the number of icons, the buttons are unlocked and the
 * whole effect hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddCurrencyTween : MonoBehaviour
{
    public enum Currency
    {
        Gold,
        Diamond
    }

    public UISprite[] icons;
    public UIPanel panel;
    public Vector3 point;
    public bool isClickEnable;
    private UIButton[] btns;
    private int completeCount = 0;
    private bool isFirst = true;

    void Awake()
    {
        // Inspector values: one icon whose position tween ends in TweenEnd; the effect waits hidden.
        icons = new UISprite[] { transform.Find("icon").GetComponent<UISprite>() };
        EventDelegate.Add(icons[0].GetComponent<TweenPosition>().onFinished, () => TweenEnd(icons[0].gameObject));
        gameObject.SetActive(false);
    }

    public void Show(Currency type, int depth, params UIButton[] buttons)
    {
        btns = buttons;
        foreach (var item in buttons)
        {
            item.isEnabled = false;
        }
        // Resets the finished-icon count that TweenEnd compares with icons.Length.
        completeCount = 0;
        panel.depth = depth;
        string spriteName = "";
        switch (type)
        {
            case Currency.Diamond: spriteName = "UI_Icon_02"; break;
            case Currency.Gold: spriteName = "UI_Icon_01"; break;
        }
        foreach (var item in icons)
        {
            item.spriteName = spriteName;
            item.GetComponent<TweenPosition>().to = point;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
        gameObject.SetActive(true);
        TweenRotation[] trs = transform.GetComponentsInChildren<TweenRotation>();
        for (int i = 0; i < trs.Length; i++)
        {
            // The extra half second is added on the first Show only, so a 1 second rotation
            // becomes 1.5 seconds and stays so.
            if (isFirst)
            {
                trs[i].duration = trs[i].duration + 0.5f;
            }
            trs[i].ResetToBeginning(false);
            trs[i].PlayForward();
        }

        TweenAlpha[] aps = transform.GetComponentsInChildren<TweenAlpha>();
        for (int i = 0; i < aps.Length; i++)
        {
            // Pairs each alpha tween with the rotation tween at the same index and ends it 0.8
            // seconds earlier, so 1.5 becomes 0.7; this needs at least as many rotation tweens as
            // alpha tweens.
            aps[i].duration = trs[i].duration - 0.8f;
            aps[i].ResetToBeginning(false);
            aps[i].PlayForward();
        }
        TweenPosition[] tps = transform.GetComponentsInChildren<TweenPosition>();
        for (int i = 0; i < tps.Length; i++)
        {
            // Only the first Show records the start positions and lengthens the position tweens,
            // so later calls replay from those first positions.
            if (isFirst)
            {
                tps[i].duration = tps[i].duration + 0.5f;
                tps[i].from = tps[i].transform.localPosition;
            }
            tps[i].ResetToBeginning(false);
            tps[i].PlayForward();
        }
        isFirst = false;
        StartCoroutine(YieldPlaySound());
    }

    IEnumerator YieldPlaySound()
    {
        yield return new WaitForSeconds(1);
        PlaySoundManager.Instance.PlayAudio("get_OfflineGold", 1f);
    }
    public void TweenEnd(GameObject icon)
    {
        completeCount++;
        if (completeCount >= icons.Length)
        {
            for (int i = 0; i < btns.Length; i++)
            {
                btns[i].isEnabled = true;
            }
            gameObject.SetActive(false);
        }
        icon.SetActive(false);
    }
}
