/*
 * Runs routines on CoroutineScript hosts of their own, one host object per job type, so that a
 * routine outlives the object that asked for it. A host runs any number of routines at once; a
 * scene load or DestroyAllCoroutine destroys the hosts, which stops everything on them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class CoroutineManager
{
    private static Dictionary<CoroutineManagerType, CoroutineScript> hosts = new Dictionary<CoroutineManagerType, CoroutineScript>();

    public static Coroutine CreateCoroutine(CoroutineManagerType type, IEnumerator routine)
    {
        CoroutineScript host;
        if (!hosts.TryGetValue(type, out host) || host == null)
        {
            host = new GameObject("Coroutine_" + type).AddComponent<CoroutineScript>();
            hosts[type] = host;
        }
        return host.CreateCoroutine(routine);
    }

    public static void DestroyAllCoroutine()
    {
        foreach (CoroutineScript host in hosts.Values)
        {
            if (host != null)
            {
                host.StopAllCoroutines();
                host.DestroyCoroutine();
            }
        }
        hosts.Clear();
    }
}
