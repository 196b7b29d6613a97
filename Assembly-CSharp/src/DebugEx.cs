/*
 * A warning log whose calls are dropped unless UNITY_EDITOR is defined.
 */
using System.Diagnostics;

public static class DebugEx
{
    [Conditional("UNITY_EDITOR")]
    public static void EditorLogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message);
    }
}
