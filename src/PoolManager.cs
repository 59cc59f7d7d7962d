/*
 * Points the static instance at the most recent PoolManager to wake and picks up the PoolEffect on
 * the same object.
 */
using UnityEngine;


public class PoolManager : MonoBehaviour {

    public static PoolManager instance;

    public PoolEffect poolEffect;

    void Awake()
    {
        instance = this;
        poolEffect = GetComponent<PoolEffect>();
    }
}
