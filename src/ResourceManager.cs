/*
 * Loads assets by their path under Resources; for a component type, the component on the
 * prefab's root.
 */
using UnityEngine;

public static class ResourceManager
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
