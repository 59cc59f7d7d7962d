using UnityEngine;

public static class DebugTool
{
    public static bool isOpenLog = false;
    public static bool isOpenEditorLog = false;
    public static void LogByEditor(object s)
    {
#if UNITY_EDITOR
        if (isOpenEditorLog)
        {
            Debug.Log(s);
        }
#endif
    }
    public static void Log(object s)
    {
        if (isOpenLog)
        {
            Debug.Log(s);
        }
    }

    public static void LogErrorByEditor(object s)
    {
#if UNITY_EDITOR
        if (isOpenEditorLog)
        {
            Debug.LogError(s);
        }
#endif
    }
    public static void LogError(object s)
    {
        if (isOpenLog)
        {
            Debug.LogError(s);
        }
    }
}
