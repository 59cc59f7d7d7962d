/*
 * Small Transform helpers.
 */
using UnityEngine;

public static class TransformExtension
{
    public static float GetLocalPositionY(this Transform t)
    {
        // Reads the local, parent-relative Y, not the world position's Y.
        return t.localPosition.y;
    }
}
