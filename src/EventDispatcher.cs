/*
 * Routes events by name through one shared dispatcher with two separate channels, one for UI
 * events and one for trigger events. Each channel stores one multicast delegate per event name, so
 * every listener added for a name runs, in the order added, when that name is invoked with its
 * data object. Either channel can be switched off through its Enable property, which drops
 * invocations silently rather than queueing them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDispatcher
{
    public delegate void EventHandler(object data);
    /// <summary>
    /// Created when the type is first used; the private constructor makes this the only instance.
    /// </summary>
    public static EventDispatcher Instance = new EventDispatcher();
    private Dictionary<RSEventType, Dictionary<EventNameList, EventHandler>> eventList = new Dictionary<RSEventType, Dictionary<EventNameList, EventHandler>>();
    public static bool EnableLog = false;
    private EventDispatcher()
    {
        this.eventList.Add(RSEventType.eUIEvent, new Dictionary<EventNameList, EventHandler>());
        this.eventList.Add(RSEventType.eTriggerEvent, new Dictionary<EventNameList, EventHandler>());
        this.EnableEventUI = true;
        this.EnableEventTrigger = true;

    }

    // properties
    public bool EnableEventUI { get; set; }
    public bool EnableEventTrigger { get; set; }

    #region private function
    private void AddEventListener(RSEventType eventType, EventNameList eventName, EventHandler handler)
    {
        if (this.eventList[eventType].ContainsKey(eventName))
        {
            // Adding the same handler twice makes it run twice per invoke, and it then needs two
            // removals.
            this.eventList[eventType][eventName] += handler;
        }
        else
        {
            this.eventList[eventType].Add(eventName, handler);
        }
    }
    private void RemoveEventListener(RSEventType eventType, EventNameList eventName, EventHandler handler)
    {
        if (this.eventList[eventType].ContainsKey(eventName))
        {
            this.eventList[eventType][eventName] -= handler;
            //如果该枚举无委托则清空
            if (this.eventList[eventType][eventName] == null)
            {
                // Removing the emptied entry makes InvokeEvent report a miss instead of calling a
                // null delegate.
                this.eventList[eventType].Remove(eventName);
            }
        }
    }


    private void RemoveEventListenerAll(RSEventType eventType, EventNameList eventName)
    {
        if (this.eventList[eventType].ContainsKey(eventName))
        {
            // Drops every listener for the name at once, including ones added by other objects.
            this.eventList[eventType].Remove(eventName);

        }
    }


    /// <summary>
    /// Returns false when nobody listens. If a listener throws, the exception reaches the caller
    /// and the later listeners for that name do not run.
    /// </summary>
    private bool InvokeEvent(RSEventType eventType, EventNameList eventName, object data)
    {
        if (this.eventList[eventType].ContainsKey(eventName))
        {
            this.eventList[eventType][eventName](data);
            if (EnableLog)
                Debug.Log("DispatchEvent Success:" + eventName);
            return true;
        }
        if (EnableLog)
            Debug.Log("DispatchEvent Failed:" + eventName);
        return false;
    }


    #endregion
    #region UI

    public void AddListenerUI(EventNameList eventName, EventHandler handler)
    {
        AddEventListener(RSEventType.eUIEvent, eventName, handler);
    }
    public void RemoveListenerUI(EventNameList eventName, EventHandler handler)
    {
        RemoveEventListener(RSEventType.eUIEvent, eventName, handler);
    }
    public void RemoveListenerUIAll(EventNameList eventName)
    {
        RemoveEventListenerAll(RSEventType.eUIEvent, eventName);
    }
    public void InvokeUI(EventNameList eventName, object data)
    {
        if (this.EnableEventUI)
        {
            InvokeEvent(RSEventType.eUIEvent, eventName, data);
        }
    }
    #endregion

    #region TIGGER
    public void AddListenerTrigger(EventNameList eventName, EventHandler handler)
    {
        AddEventListener(RSEventType.eTriggerEvent, eventName, handler);
    }
    public void RemoveListenerTrigger(EventNameList eventName, EventHandler handler)
    {
        RemoveEventListener(RSEventType.eTriggerEvent, eventName, handler);
    }
    public void RemoveListenerTriggerAll(EventNameList eventName)
    {
        RemoveEventListenerAll(RSEventType.eTriggerEvent, eventName);
    }
    public void InvokeTrigger(EventNameList eventName, object data = null)
    {
        if (this.EnableEventTrigger)
        {
            InvokeEvent(RSEventType.eTriggerEvent, eventName, data);
        }
    }
    #endregion
}
