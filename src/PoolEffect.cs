/*
 * Effect pool over Transforms loaded from Prefab/Game/Effect/. Effects spawn at the local origin
 * or at a given local position, are returned by deactivation rather than by a far-away move, and
 * can be returned automatically after a delay.
 */
using UnityEngine;

using System.Collections;
public class PoolEffect : GameObjectPool<Transform> {

    void Start()
    {

    }

    //实例化特效 
    public Transform DoSpawn(string spawnName,Transform mParent)
    {
        Transform tran = Spwan(spawnName, mParent, Vector3.zero, Quaternion.identity, "Prefab/Game/Effect/");
        return tran;
    }

    public Transform DoSpawnNew(string spawnName, Transform mParent,Vector3 pos, float mAutoDestroyTime = 0)
    {
        Transform tran = Spwan(spawnName, mParent,pos,Quaternion.identity, "Prefab/Game/Effect/");
        // With a delay of 0 nothing is scheduled, and the caller must return the effect through
        // DoDeSpawn.
        if (mAutoDestroyTime != 0)
        {
            StartCoroutine(YieldDestory(tran, mAutoDestroyTime));
        }
        return tran;
    }
    IEnumerator YieldDestory(Transform mObj, float mTime)
    {
        yield return new WaitForSeconds(mTime);
        DoDeSpawn(mObj);
    }
    //回收特效
    public void DoDeSpawn(Transform trans)
    {
        Despwan(trans, true);
    }
}
