// Stand-in for UnityEngine's Object base (engine host; not rebuilt): fake null, deferred Destroy, DontDestroyOnLoad, Instantiate, Find*; plus the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string m_name = "";
        internal bool m_destroyed;
        internal bool m_dying;
        private static int s_nextId;
        internal int m_id = ++s_nextId;

        public string name
        {
            get
            {
                Component c = this as Component;
                if (c != null)
                {
                    return c.m_gameObject != null ? c.m_gameObject.name : m_name;
                }
                return m_name;
            }
            set
            {
                Component c = this as Component;
                if (c != null && c.m_gameObject != null)
                {
                    c.m_gameObject.name = value;
                    return;
                }
                m_name = value;
            }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a);
            bool bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return m_destroyed;
            }
            Object o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                // Unlike Unity, which warns and applies nothing to an object that is not a root,
                // this marks the top of the hierarchy even when called on a child.
                go.transform.root.gameObject.m_dontDestroy = true;
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original);
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineLoop.FindAll(type))
            {
                return o;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in EngineLoop.FindAll(typeof(T)))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    public class ContextMenu : Attribute
    {
        /// <summary>
        /// The item name is discarded here, while Unity keeps it in the menuItem field.
        /// </summary>
        public ContextMenu(string itemName)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
