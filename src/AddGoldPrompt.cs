/*
 * Restarts every UITweener on this object from its start each time it is enabled, and returns
 * itself to the effect pool on Close.
 */
using UnityEngine;

public class AddGoldPrompt : MonoBehaviour
{
    public UILabel lblText;
    public void Close()
    {
        PoolManager.instance.poolEffect.Despwan(transform, true);
    }
    void OnEnable()
    {
        UITweener[] tweens = GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning(false);
            tweens[i].PlayForward();
        }
    }
}
