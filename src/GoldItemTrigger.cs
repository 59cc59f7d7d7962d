/*
 * Raises OnGoldTweenPlay whenever this collider enters one tagged "GoldTweenEnd".
 */
using UnityEngine;

public class GoldItemTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "GoldTweenEnd")
        {
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnGoldTweenPlay, null);
        }
    }
}
