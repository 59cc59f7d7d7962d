/*
 * Turns a collider entering this object's trigger into a trigger-channel event named eventID,
 * passing the entering collider as the event data. The mode picks the filter: none, a matching
 * tag, a matching object name, or both; a mode outside these four sends nothing.
 */
using UnityEngine;

public class TriggerElement : MonoBehaviour
{

    public RSTriggerMode triggerMode;
    public EventNameList eventID;
    public string TagLimit = string.Empty;
    public string NameLimit = string.Empty;
    void OnTriggerEnter(Collider collider)
    {
        switch (this.triggerMode)
        {
            case RSTriggerMode.None:
                TriggerNone(collider);
                break;
            case RSTriggerMode.OnlyTag:
                TriggerOnlyTag(collider);
                break;
            case RSTriggerMode.OnlyName:
                TriggerOnlyName(collider);
                break;
            case RSTriggerMode.TagAndName:
                TriggerTagAndName(collider);
                break;
        }
    }
    void TriggerNone(Collider collider)
    {
        EventDispatcher.Instance.InvokeTrigger(this.eventID, collider);
    }
    void TriggerOnlyTag(Collider collider)
    {
        if (collider.CompareTag(TagLimit))
        {
            EventDispatcher.Instance.InvokeTrigger(this.eventID, collider);
        }
    }
    void TriggerOnlyName(Collider collider)
    {
        // The name must match exactly, so an instantiated copy still carrying Unity's "(Clone)"
        // suffix fails this check unless it was renamed.
        if (collider.name == NameLimit)
        {
            EventDispatcher.Instance.InvokeTrigger(this.eventID, collider);
        }

    }
    void TriggerTagAndName(Collider collider)
    {
        if (collider.tag == TagLimit && collider.name == NameLimit)
        {
            EventDispatcher.Instance.InvokeTrigger(this.eventID, collider);
        }
    }
}
