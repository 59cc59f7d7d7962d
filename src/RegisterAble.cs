/*
 * Base class that gives derived types a protected key-to-value registry. Registering an existing
 * key overwrites its value, unregistering a missing key does nothing, and looking up a missing key
 * returns the type's default, such as null or 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegisterAble<KeyType, ValueType>
{
    private Dictionary<KeyType, ValueType> m_registed = new Dictionary<KeyType, ValueType>();

    // 注册到字典里上。
    protected void Register(KeyType key, ValueType value)
    {
        m_registed[key] = value;
    }
    // 从字典里移除
    protected void UnRegister(KeyType key)
    {
        if (m_registed.ContainsKey(key))
        {
            m_registed.Remove(key);
        }
    }

    // 按照字典的关键字返回对应值。
    protected ValueType GetByKey(KeyType key)
    {
        if (m_registed.ContainsKey(key))
        {
            return m_registed[key];
        }
        return default(ValueType);
    }

    // 做游戏，取的父节点的。
    protected Dictionary<KeyType, ValueType>.KeyCollection GetAllKeys()
    {
        // The returned key collection is live, so registering or removing while a caller iterates
        // it throws.
        return m_registed.Keys;
    }
}
