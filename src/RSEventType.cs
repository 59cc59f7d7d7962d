/*
 * The two channels of EventDispatcher.
 */
public enum RSEventType
{
    eUIEvent,
    eTriggerEvent
}
