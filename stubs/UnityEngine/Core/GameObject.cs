// Stand-in for UnityEngine's GameObject (engine host; not rebuilt): components, activation, tags, GetComponent family, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_dontDestroy;
        // A prefab asset (Resources placeholder): never Awake'd, not part of any scene.
        internal bool m_asset;
        // Built by Resources.Load for a missing prefab: lenient Find / GetComponent (contract).
        internal bool m_placeholder;
        internal int m_fillDepth;
        // True while Instantiate builds the clone: no lifecycle yet.
        internal bool m_suspended;
        private string m_tag = "Untagged";

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
            : this(name, typeof(Transform), true)
        {
        }

        internal GameObject(string name, Type transformType, bool internalCtor)
        {
            this.name = name;
            EngineLoop.Register(this);
            m_transform = (Transform)EngineLoop.Construct(transformType, this);
            m_components.Add(m_transform);
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return ActiveChain; }
        }

        internal bool ActiveChain
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // Active in a scene: lifecycle messages run.
        internal bool IsLive
        {
            get
            {
                if (m_destroyed)
                {
                    return false;
                }
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    GameObject g = t.m_gameObject;
                    if (!g.m_activeSelf || g.m_suspended || g.m_asset)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal bool IsAsset
        {
            get
            {
                Transform t = m_transform;
                while (t.m_parent != null)
                {
                    t = t.m_parent;
                }
                return t.m_gameObject.m_asset;
            }
        }

        public string tag
        {
            get { return m_tag; }
            // Any string is kept here, and null or empty becomes Untagged. Unity accepts only tags
            // defined in the project. CompareTag below is also a plain string comparison with no
            // such check.
            set { m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        /// <summary>
        /// Any int is kept here, while Unity allows only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string t)
        {
            return m_tag == t;
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed)
            {
                return;
            }
            m_activeSelf = value;
            EngineLoop.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add " + componentType);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (m_transform.GetType() != componentType)
                {
                    ReplaceTransform(componentType);
                }
                return m_transform;
            }
            foreach (object attr in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the first type named by RequireComponent is added here, while Unity also
                // adds the second and third types the attribute can name.
                Type req = ((RequireComponent)attr).m_Type0;
                if (req != null && !req.IsAbstract && FindComponent(req) == null)
                {
                    AddComponent(req);
                }
            }
            // Another component of an existing type is always added here, while Unity refuses a
            // second one whose class carries DisallowMultipleComponent.
            Component c = (Component)EngineLoop.Construct(componentType, this);
            m_components.Add(c);
            EngineLoop.RegisterComponent(c);
            if (IsLive)
            {
                EngineLoop.Activate(c);
            }
            return c;
        }

        private void ReplaceTransform(Type t)
        {
            Transform old = m_transform;
            Transform n = (Transform)EngineLoop.Construct(t, this);
            n.m_parent = old.m_parent;
            n.m_localPosition = old.m_localPosition;
            n.m_localRotation = old.m_localRotation;
            n.m_localScale = old.m_localScale;
            n.m_children.AddRange(old.m_children);
            foreach (Transform ch in n.m_children)
            {
                ch.m_parent = n;
            }
            if (old.m_parent != null)
            {
                int i = old.m_parent.m_children.IndexOf(old);
                old.m_parent.m_children[i] = n;
            }
            m_transform = n;
            m_components[m_components.IndexOf(old)] = n;
            old.m_destroyed = true;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // On a placeholder object a missing component is created here, while Unity returns
            // null. GetComponentInChildren below does the same, but only for types from this
            // assembly.
            if (c == null && m_placeholder)
            {
                c = Placeholders.AddFor(this, type);
            }
            return c;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components.ToArray())
            {
                if (c is T && !c.m_destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component c = FindInChildren(m_transform, type, includeInactive);
            // Only a stand-in's widget is implied; a game class under the object is really absent.
            if (c == null && m_placeholder && type.Assembly == typeof(GameObject).Assembly)
            {
                c = Placeholders.AddFor(this, type);
            }
            return c;
        }

        private static Component FindInChildren(Transform t, Type type, bool includeInactive)
        {
            if (!includeInactive && !t.m_gameObject.ActiveChain)
            {
                return null;
            }
            Component c = t.m_gameObject.FindComponent(type);
            if (c != null)
            {
                return c;
            }
            foreach (Transform ch in t.m_children.ToArray())
            {
                c = FindInChildren(ch, type, includeInactive);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive))
            {
                list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(m_transform, type, includeInactive, list);
            return list.ToArray();
        }

        private static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !t.m_gameObject.ActiveChain)
            {
                return;
            }
            foreach (Component c in t.m_gameObject.m_components.ToArray())
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    list.Add(c);
                }
            }
            foreach (Transform ch in t.m_children.ToArray())
            {
                CollectInChildren(ch, type, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInParent(typeof(T), includeInactive);
        }

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.ActiveChain)
                {
                    continue;
                }
                Component c = t.m_gameObject.FindComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (ActiveChain && !m_destroyed)
            {
                foreach (Component c in m_components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.m_destroyed || !mb.enabled)
                    {
                        continue;
                    }
                    received |= Messages.Send(mb, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
