/*
 * Keeps one PushManager across scenes, destroying later copies, and in Awake reads the saved push
 * option, which defaults to on, into isPush; Start then calls OnCheckPush once.
 */
using System;
using UnityEngine;

public class PushManager : MonoBehaviour
{

    private const long CancelTimeSpan = 10800;
    public static PushManager Instance;
    private bool isPush = true;

    private void Awake()
    {
        if (PushManager.Instance != null)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        else
        {
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
            PushManager.Instance = this;
            this.isPush = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Push, true);
        }
    }

    public void SetPush(bool isOpen)
    {
    }


    void Start()
    {
        OnCheckPush();
    }


    void OnCheckPush()
    {
    }
}
