/*
 * Keeps reusable instances of resource prefabs, keyed by prefab name. Spwan hands out a parked
 * instance or makes a new one, Despwan takes it back, and addDisPool and AddDisPools fill the
 * store in advance. Each name has a loaded prefab entry, a list of instances in use (dicOpen) and
 * a list of parked ones (dicPool), and an instance moves between the two lists. Both methods set
 * an instance's object name to its key, and Despwan uses that name to find the right list. Parked
 * GameObjects sit under a root child created in Awake and are either deactivated or moved far up
 * out of view.
 */
using UnityEngine;

using System.Collections.Generic;
/// <summary>
/// 目标池
/// </summary>

//泛型类 后面要继承协程 所以必须继承Monobehaviour基类
[System.Serializable]
public class GameObjectPool<T> : MonoBehaviour where T : UnityEngine.Object
{
    /// <summary>
    /// Assigned in Awake to the new PoolRoot child, so any value set in the inspector is replaced.
    /// </summary>
    public Transform root;
    private List<T> listPrefab = new List<T>();
    //放入这个集合中的
    protected Dictionary<string, T> listPrefabName = new Dictionary<string, T>();
    //创建出来的并且使用中的   <预设名字， 此对象>
    public Dictionary<string, List<T>> dicOpen = new Dictionary<string, List<T>>();
    public Dictionary<string, List<T>> dicPool = new Dictionary<string, List<T>>();//未使用缓存池中的
    /// <summary>
    /// When true, every instance that Spwan creates is kept across scene loads; instances made by
    /// addDisPool are not affected.
    /// </summary>
    public bool dontDestroyOnLoad = false;
    private float DesPointY; // 消除该变量的累加值最终会超出float的值范围。
    private float DesPointX;

    /// <summary>
    ///  初始化内存池信息。
    /// </summary>
    protected virtual void initInfo()
    {
    }

    /// <summary>
    /// Awake
    /// </summary>
    protected virtual void Awake()
    {
        //创建放池的物体
        GameObject tempObject = NGUITools.AddChildNew(gameObject);
        tempObject.name = string.Format("PoolRoot({0})", GetType().Name);
        this.root = tempObject.transform;
        //初始化给派生类用的
        this.initInfo();
    }

    /// <summary>
    /// Loads the prefab from mPath plus mName the first time a name is seen, then reuses the oldest
    /// parked instance or else instantiates a new one. The result is placed under mParent with the
    /// given local position and rotation and unit scale, and is then activated, so an instance
    /// parked by either method comes back visible.
    /// </summary>
    public T Spwan(string mName, Transform mParent, Vector3 mPosition, Quaternion mRotation, string mPath)
    {
        if (!listPrefabName.ContainsKey(mName))
        {
            var tempObject = Resources.Load<T>(string.Format("{0}{1}", mPath, mName)); //是 mName  名字；(#_#) ，不同目录下名字不能相同的。
            if (tempObject != null)
            {
                listPrefab.Add(tempObject);
                listPrefabName.Add(mName, tempObject);
            }
        }

        T obj = null;
        if (listPrefabName.ContainsKey(mName))
        {
            if (dicPool.ContainsKey(mName) && dicPool[mName].Count > 0)
            {
                // Takes from the front of the parked list, so instances are reused in the order
                // they were parked.
                obj = dicPool[mName][0];
                dicPool[mName].RemoveAt(0);
            }
            else
            {
                obj = Instantiate(listPrefabName[mName]);
                // Only fresh instances are renamed here; reused ones already carry the key as
                // their name from earlier calls.
                obj.name = mName;

                if (dontDestroyOnLoad)
                {
                    DontDestroyOnLoad(obj);
                }
            }

            if (!dicOpen.ContainsKey(mName))
            {
                dicOpen[mName] = new List<T>();
            }
            // Recording the instance in the in-use list is what lets Despwan accept it later.
            dicOpen[mName].Add(obj);
            if (obj is GameObject || obj is Component)
            {
                GameObject go = null;
                if (obj is GameObject)
                {
                    go = obj as GameObject;
                }
                else if (obj is Component)
                {
                    go = (obj as Component).gameObject;
                }

                go.transform.parent = mParent;
                go.transform.localPosition = mPosition;
                go.transform.localRotation = mRotation;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
            }
        }
        else
        {
            Debug.LogError(string.Format("内存池中不存在名称为：{0}的预制体，请先添加后再获取。", mName));
        }
        return obj;
    }
    /// <summary>
    /// Fills the store with num deactivated instances; for example, AddDisPools("Hit", path, 5)
    /// parks five inactive copies ready for later Spwan calls.
    /// </summary>
    public void AddDisPools(string mName, string mPath, int num)
    {
        for (int i = 0; i < num; i++)
        {
            this.addDisPool(mName, mPath, true);
        }
    }

    // useActive 用于特效直接显示的需求。
    public T addDisPool(string mName, string mPath, bool useActive = false, T mObject = null)
    {
        // Adds one instance straight to the parked list, either a new instance or the caller's
        // mObject, renamed to the key so that Spwan and Despwan match it.
        if (!listPrefabName.ContainsKey(mName))
        {
            var tempObject = Resources.Load<T>(string.Format("{0}{1}", mPath, mName)); //是 mName  名字；(#_#) ，不同目录下名字不能相同的。
            if (tempObject != null)
            {
                listPrefab.Add(tempObject);
                listPrefabName.Add(mName, tempObject);
            }
        }

        T obj = null;
        if (listPrefabName.ContainsKey(mName))
        {
            if (mObject == null)
            {
                obj = Instantiate(listPrefabName[mName]);
            }
            else
            {
                obj = mObject;
            }
            obj.name = mName;

            if (!dicPool.ContainsKey(mName))
                dicPool[mName] = new List<T>();
            dicPool[mName].Add(obj);

            if (obj is GameObject || obj is Component)
            {
                GameObject go = null;
                if (obj is GameObject)
                {
                    go = obj as GameObject;
                }
                else if (obj is Component)
                {
                    go = (obj as Component).gameObject;
                }

                go.transform.parent = root;
                // With useActive the object is deactivated; otherwise it stays active and is moved
                // far away instead.
                if (useActive)
                {
                    go.SetActive(false);
                }
                else
                {
                    // Each far-away park raises the next spot by 100 units: the first lands at y
                    // 10100, the next at 10200, and so on until the offset passes 1000000 and
                    // starts again from 0.
                    DesPointY += 100f; // 消除该变量的累加值最终会超出float的值范围。
                    DesPointX += 100f;
                    if (DesPointY > 1000000f)
                    {
                        DesPointY = 0;
                    }

                    if (DesPointX > 1000000f)
                    {
                        DesPointX = 0;
                    }

                    // 不使用active ，就要把物体移到远点。
                    go.transform.position = new Vector3(0, 10000f + DesPointY, 0);
                }
            }
        }
        else
        {
            Debug.LogError(string.Format("内存池中不存在名称为：{0}的预制体，请先添加后再获取。", mName));
        }
        return obj;
    }

    /// <summary>
    /// Takes an instance back only if it is in the in-use list under its current name; an object
    /// renamed since Spwan, or one this pool never handed out, is ignored. Passing the same object
    /// twice does nothing the second time, because it is no longer in use.
    /// </summary>
    public void Despwan(T mObj, bool useActive = false)
    {
        if (mObj == null)
        {
            return;
        }
        string linkName = mObj.name;

        if (dicOpen.ContainsKey(linkName))
        {
            if (dicOpen[linkName].Contains(mObj))
            {
                dicOpen[linkName].Remove(mObj);

                if (!dicPool.ContainsKey(linkName))
                {
                    dicPool[linkName] = new List<T>();
                }
                dicPool[linkName].Add(mObj);
                if (mObj is GameObject || mObj is Component)
                {
                    GameObject go = null;
                    if (mObj is GameObject)
                    {
                        go = mObj as GameObject;
                    }
                    else if (mObj is Component)
                    {
                        go = (mObj as Component).gameObject;
                    }
                    if (useActive)
                    {
                        go.SetActive(false);
                    }
                    go.transform.parent = root;
                    if (!useActive)
                    {
                        DesPointY += 100f; // 消除该变量的累加值最终会超出float的值范围。
                        DesPointX += 100f;
                        if (DesPointY > 1000000f)
                        {
                            DesPointY = 0;
                        }

                        if (DesPointX > 1000000f)
                        {
                            DesPointX = 0;
                        }

                        // 不使用active ，就要把物体移到远点。
                        go.transform.position = new Vector3(0, 10000f + DesPointY, 0);
                    }
                }
            }
        }
    }

    //清空
    public void Clear()
    {
        // Destroys every tracked object, whether handed out or parked, and empties the lists;
        // loaded prefab entries stay cached for later spawns.
        ClearDic(dicOpen);
        ClearDic(dicPool);
    }
    protected void ClearDic(Dictionary<string, List<T>> mDic)
    {
        foreach (List<T> values in mDic.Values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                // Entries already destroyed elsewhere compare equal to null in Unity and are
                // skipped.
                if (values[i] != null)
                {
                    Destroy(values[i] is Component ? (values[i] as Component).gameObject : values[i]);
                }
            }
            values.Clear();
        }
        mDic.Clear();
    }
}
