/*
 * Base MonoBehaviour that runs Init and then OnRegisterEvent in Awake, and runs OnCancelEvent in
 * OnDestroy. Every hook is left empty for subclasses to fill.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour
{
    /// <summary>
    /// A subclass that overrides Awake must call base to keep both hooks running.
    /// </summary>
    protected virtual void Awake()
    {
        Init();
        OnRegisterEvent();
    }

    protected virtual void Start()
    {
        
    }

    protected virtual void OnEnable()
    {
        
    }

    protected virtual void OnDisable()
    {
        
    }

    protected virtual void Init()
    {
        
    }

    protected virtual void OnRegisterEvent()
    {
        
    }

    void OnDestroy()
    {
        OnCancelEvent();
    }

    protected virtual void OnCancelEvent()
    {
        
    }
}
