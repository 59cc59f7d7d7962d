// Stand-in for UnityEngine's Resources, TextAsset, Texture and Instantiate's cloning (engine host; not rebuilt): .txt text from the output's Resources/, blank placeholders otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        internal TextAsset(byte[] bytes)
        {
            m_bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_bytes); }
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string key = path + "|" + type.FullName;
            Object cached;
            if (s_cache.TryGetValue(key, out cached) && !Object.IsNull(cached))
            {
                return cached;
            }
            Object asset = Make(path, type);
            if (asset != null)
            {
                s_cache[key] = asset;
            }
            return asset;
        }

        /// <summary>
        /// Unity's Resources.Load gives null when no asset exists at the path. Here a TextAsset
        /// request for a missing .txt file and an abstract type outside the component branch give
        /// null, while other requests get a made-up asset: a shared empty placeholder GameObject
        /// (or a component looked up on it), a blank 4x4 Texture2D, or a new instance of the type,
        /// named after the last path segment.
        /// </summary>
        private static Object Make(string path, Type type)
        {
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                if (File.Exists(file))
                {
                    TextAsset t = new TextAsset(File.ReadAllBytes(file));
                    t.name = last;
                    return t;
                }
                if (type == typeof(TextAsset))
                {
                    return null;
                }
            }
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Prefab(path, last);
                if (type == typeof(Object) || type == typeof(GameObject))
                {
                    return prefab;
                }
                return prefab.GetComponent(type);
            }
            if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                Texture2D tex = new Texture2D(4, 4);
                tex.name = last;
                return tex;
            }
            if (type.IsAbstract)
            {
                return null;
            }
            Object o = (Object)Cloner.Create(type);
            o.name = last;
            return o;
        }

        private static GameObject Prefab(string path, string last)
        {
            string key = path + "|prefab";
            Object cached;
            if (s_cache.TryGetValue(key, out cached) && !Object.IsNull(cached))
            {
                return (GameObject)cached;
            }
            GameObject go = new GameObject(last);
            go.m_asset = true;
            go.m_placeholder = true;
            s_cache[key] = go;
            return go;
        }
    }

    // The lenient side of a placeholder prefab (contract: "Placeholder leniency").
    internal static class Placeholders
    {
        private const int MaxFillDepth = 3;
        private static readonly Dictionary<Type, Type> s_concrete = new Dictionary<Type, Type>();

        internal static Transform CreateChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.m_placeholder = true;
            go.m_fillDepth = parent.m_gameObject.m_fillDepth;
            go.m_transform.SetParent(parent, false);
            return go.m_transform;
        }

        internal static Component AddFor(GameObject go, Type type)
        {
            Type concrete = Concrete(type);
            if (concrete == null)
            {
                return null;
            }
            return go.AddComponent(concrete);
        }

        internal static Type Concrete(Type type)
        {
            if (!type.IsInterface && !typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            if (!type.IsAbstract && !type.IsInterface)
            {
                return type;
            }
            Type found;
            if (s_concrete.TryGetValue(type, out found))
            {
                return found;
            }
            if (type.Name == "UITweener")
            {
                found = ByName("TweenScale");
            }
            else if (type.FullName == "UnityEngine.Collider")
            {
                found = ByName("UnityEngine.BoxCollider");
            }
            if (found == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type t in Types(a))
                    {
                        if (!t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters && typeof(Component).IsAssignableFrom(t) && type.IsAssignableFrom(t))
                        {
                            found = t;
                            break;
                        }
                    }
                    if (found != null)
                    {
                        break;
                    }
                }
            }
            s_concrete[type] = found;
            return found;
        }

        private static Type ByName(string fullName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(fullName);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        private static Type[] Types(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                List<Type> list = new List<Type>();
                foreach (Type t in e.Types)
                {
                    if (t != null)
                    {
                        list.Add(t);
                    }
                }
                return list.ToArray();
            }
        }

        // Before Awake on a placeholder: a null serialized GameObject/Component field (of the game's own classes)
        // gets a child named after the field.
        internal static void FillFields(Component c)
        {
            // Unity leaves such a field null. Here a child with the field's name is reused, or
            // else a new one is made one level deeper, and filling stops at depth 3.
            GameObject go = c.m_gameObject;
            if (go.m_fillDepth >= MaxFillDepth)
            {
                return;
            }
            Assembly stubs = typeof(Object).Assembly;
            foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
            {
                if (f.DeclaringType.Assembly == stubs)
                {
                    continue;
                }
                Type ft = f.FieldType;
                bool isGo = ft == typeof(GameObject);
                if (!isGo && !typeof(Component).IsAssignableFrom(ft))
                {
                    continue;
                }
                if (!Object.IsNull(f.GetValue(c) as Object))
                {
                    continue;
                }
                Transform child = go.m_transform.Find(f.Name, false);
                if (child == null)
                {
                    child = CreateChild(go.m_transform, f.Name);
                    child.m_gameObject.m_fillDepth = go.m_fillDepth + 1;
                }
                object value = isGo ? (object)child.m_gameObject : child.m_gameObject.GetComponent(ft);
                if (value != null)
                {
                    f.SetValue(c, value);
                }
            }
        }
    }

    // Instantiate: clones a hierarchy (as a new root) with its components and their serialized fields; references into the clone are remapped.
    internal static class Cloner
    {
        private static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

        internal static Object Clone(Object original)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject src = original as GameObject;
            if (src == null && original is Component)
            {
                src = ((Component)original).m_gameObject;
            }
            if (src == null)
            {
                // Unity copies an object that is neither GameObject nor Component through its
                // serialized data into new instances, but this is a memberwise copy, so its array,
                // list and class fields stay shared with the original.
                Object copy = original.ShallowCopy();
                copy.m_destroyed = false;
                copy.m_dying = false;
                copy.m_id = new Object().m_id;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            root.m_transform.m_localPosition = src.m_transform.position;
            root.m_transform.m_localRotation = src.m_transform.rotation;
            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                CopyFields(p.Key, p.Value, map, 0);
            }
            root.m_suspended = false;
            EngineLoop.Refresh(root);
            object result;
            return map.TryGetValue(original, out result) ? (Object)result : root;
        }

        private static GameObject CloneTree(GameObject src, GameObject parentClone, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name, src.m_transform.GetType(), true);
            if (parentClone == null)
            {
                g.m_suspended = true;
            }
            g.m_activeSelf = src.m_activeSelf;
            g.tag = src.tag;
            g.layer = src.layer;
            g.m_placeholder = src.m_placeholder;
            g.m_fillDepth = src.m_fillDepth;
            Transform t = g.m_transform;
            Transform st = src.m_transform;
            t.m_localPosition = st.m_localPosition;
            t.m_localRotation = st.m_localRotation;
            t.m_localScale = st.m_localScale;
            if (parentClone != null)
            {
                t.m_parent = parentClone.m_transform;
                parentClone.m_transform.m_children.Add(t);
            }
            map[src] = g;
            map[st] = t;
            pairs.Add(new KeyValuePair<Component, Component>(st, t));
            foreach (Component c in src.m_components.ToArray())
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                Component n = (Component)EngineLoop.Construct(c.GetType(), g);
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    ((Behaviour)n).m_enabled = b.m_enabled;
                }
                g.m_components.Add(n);
                EngineLoop.RegisterComponent(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform ch in st.m_children.ToArray())
            {
                CloneTree(ch.m_gameObject, g, map, pairs);
            }
            return g;
        }

        // Unity's rule: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable kind; base classes included.
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (s_fields.TryGetValue(type, out list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type k = type; k != null && k != typeof(object) && k != typeof(Object) && k != typeof(Component)
                && k != typeof(Behaviour) && k != typeof(MonoBehaviour); k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0)
                    {
                        continue;
                    }
                    if (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField), true) == null)
                    {
                        continue;
                    }
                    if (!Serializable(f.FieldType, 0))
                    {
                        continue;
                    }
                    list.Add(f);
                }
            }
            s_fields[type] = list;
            return list;
        }

        private static bool Serializable(Type t, int depth)
        {
            if (depth > 2)
            {
                return false;
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            // Nesting passes up to two levels, so jagged arrays and lists of arrays or lists count
            // here, while Unity does not serialize a collection nested in a collection.
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && Serializable(t.GetElementType(), depth + 1);
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(t.GetGenericArguments()[0], depth + 1);
            }
            // Any non-generic struct counts here, including ones from System, whereas Unity needs
            // [Serializable] on a custom struct.
            if (t.IsValueType)
            {
                return !t.IsGenericType;
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t == typeof(object) || t.IsGenericType)
            {
                return false;
            }
            if (t.Namespace != null && t.Namespace.StartsWith("System"))
            {
                return false;
            }
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
            }
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null)
            {
                return null;
            }
            Object uo = v as Object;
            if (!ReferenceEquals(uo, null))
            {
                object r;
                return map.TryGetValue(uo, out r) ? r : v;
            }
            Type t = v.GetType();
            if (t.IsValueType || t == typeof(string) || depth > 8)
            {
                return v;
            }
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)v)
                {
                    list.Add(CopyValue(o, map, depth + 1));
                }
                return list;
            }
            if ((t.Attributes & TypeAttributes.Serializable) == 0 || typeof(Delegate).IsAssignableFrom(t))
            {
                return v;
            }
            object n = Create(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        // A new instance through its constructor, or without one when it has none to call.
        internal static object Create(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (Exception)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }
    }
}
