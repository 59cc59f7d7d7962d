// Stand-in for the Unity player's frame loop (engine host; not rebuilt): lifecycle messages, Start/Update order, deferred destroys, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float Step = 1f / 30f;

        internal static GameObject s_constructingFor;
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<Component> s_components = new List<Component>();
        private static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        private static bool s_dirty;
        internal static bool s_inFrame;

        // Runs one frame: Start, FixedUpdate, physics, Update, Invoke/coroutines, LateUpdate, destroys, scene load.
        public static void Frame()
        {
            s_inFrame = true;
            try
            {
                Time.Advance();
                Input.BeginFrame();
                RunStarts();
                // FixedUpdate runs exactly once a frame here, right before the single physics
                // step. Unity instead runs it zero or more times a frame, once for each fixed
                // timestep that fits into the elapsed time.
                RunPhase(2);
                Physics.Simulate();
                RunPhase(1);
                Invokes.Run();
                Coroutines.Run();
                RunPhase(3);
                RunDestroys();
                UnityEngine.SceneManagement.SceneManager.RunPending();
                Prune();
            }
            finally
            {
                s_inFrame = false;
            }
        }

        // Every live root object (scene ones and DontDestroyOnLoad), in creation order.
        public static IEnumerable<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_destroyed && !go.m_asset && go.m_transform.m_parent == null)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        // Calls the message on every component of every active object (e.g. OnApplicationPause(bool), OnApplicationQuit()).
        public static void Broadcast(string message, params object[] args)
        {
            foreach (GameObject go in AllObjects())
            {
                if (!go.IsLive)
                {
                    continue;
                }
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!c.m_destroyed)
                    {
                        Messages.SendArgs(c, message, args ?? new object[0]);
                    }
                }
            }
        }

        internal static List<GameObject> AllObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_destroyed && !go.IsAsset)
                {
                    list.Add(go);
                }
            }
            return list;
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            if (type == typeof(GameObject))
            {
                foreach (GameObject go in AllObjects())
                {
                    if (go.ActiveChain)
                    {
                        yield return go;
                    }
                }
                yield break;
            }
            foreach (Component c in s_components.ToArray())
            {
                if (!c.m_destroyed && type.IsInstanceOfType(c) && c.m_gameObject.ActiveChain && !c.m_gameObject.IsAsset)
                {
                    yield return c;
                }
            }
        }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static void RegisterComponent(Component c)
        {
            s_components.Add(c);
        }

        internal static object Construct(Type t, GameObject go)
        {
            GameObject prev = s_constructingFor;
            s_constructingFor = go;
            try
            {
                Component c = (Component)Activator.CreateInstance(t, true);
                c.m_gameObject = go;
                return c;
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
            finally
            {
                s_constructingFor = prev;
            }
        }

        private static bool IsEnabled(Component c)
        {
            Behaviour b = c as Behaviour;
            return b == null || b.m_enabled;
        }

        // Brings one component's lifecycle state in line with its object's activity and its enabled flag.
        internal static void Activate(Component c)
        {
            if (c.m_destroyed || c.m_gameObject == null)
            {
                return;
            }
            GameObject go = c.m_gameObject;
            if (go.IsLive)
            {
                if (!c.m_awoken)
                {
                    c.m_awoken = true;
                    if (go.m_placeholder)
                    {
                        Placeholders.FillFields(c);
                    }
                    Messages.Call(c, Messages.Table(c).Awake);
                }
                if (c.m_destroyed)
                {
                    return;
                }
                bool want = go.IsLive && IsEnabled(c);
                if (want && !c.m_enabledCalled)
                {
                    c.m_enabledCalled = true;
                    Messages.Call(c, Messages.Table(c).OnEnable);
                }
                else if (!want && c.m_enabledCalled)
                {
                    c.m_enabledCalled = false;
                    Messages.Call(c, Messages.Table(c).OnDisable);
                }
            }
            else
            {
                if (c.m_enabledCalled)
                {
                    c.m_enabledCalled = false;
                    Messages.Call(c, Messages.Table(c).OnDisable);
                }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    Coroutines.StopAll(mb);
                }
            }
        }

        // Re-evaluates activity for an object and its children (after SetActive, SetParent, Instantiate).
        internal static void Refresh(GameObject go)
        {
            if (go == null || go.m_destroyed)
            {
                return;
            }
            foreach (Component c in go.m_components.ToArray())
            {
                Activate(c);
            }
            foreach (Transform ch in go.m_transform.m_children.ToArray())
            {
                if (ch.m_parent == go.m_transform)
                {
                    Refresh(ch.m_gameObject);
                }
            }
        }

        private static void RunStarts()
        {
            foreach (Component c in s_components.ToArray())
            {
                if (c.m_started || c.m_destroyed || !c.m_enabledCalled || !c.m_gameObject.IsLive)
                {
                    continue;
                }
                c.m_started = true;
                Messages.Call(c, Messages.Table(c).Start);
            }
        }

        private static void RunPhase(int phase)
        {
            foreach (Component c in s_components.ToArray())
            {
                MessageTable t = Messages.Table(c);
                MethodInfo m = phase == 1 ? t.Update : phase == 2 ? t.FixedUpdate : t.LateUpdate;
                if (m == null || !c.m_started || c.m_destroyed || !c.m_enabledCalled || !IsEnabled(c) || !c.m_gameObject.IsLive)
                {
                    continue;
                }
                Messages.Call(c, m);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        private static void RunDestroys()
        {
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = 0; i < s_destroys.Count; i++)
            {
                if (s_destroys[i].Value <= Time.time + 1e-5f)
                {
                    due.Add(s_destroys[i]);
                    s_destroys.RemoveAt(i);
                    i--;
                }
            }
            foreach (KeyValuePair<Object, float> p in due)
            {
                DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj) || obj.m_dying)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                DestroyObject(go);
            }
            else if (comp is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
            }
            else if (comp != null)
            {
                comp.m_dying = true;
                if (comp.m_enabledCalled)
                {
                    comp.m_enabledCalled = false;
                    Messages.Call(comp, Messages.Table(comp).OnDisable);
                }
                if (comp.m_awoken)
                {
                    Messages.Call(comp, Messages.Table(comp).OnDestroy);
                }
                Kill(comp);
                if (comp.m_gameObject != null)
                {
                    comp.m_gameObject.m_components.Remove(comp);
                }
            }
            else
            {
                obj.m_dying = true;
                obj.m_destroyed = true;
            }
        }

        private static void DestroyObject(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
            {
                g.m_dying = true;
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c.m_enabledCalled && !c.m_destroyed)
                    {
                        c.m_enabledCalled = false;
                        Messages.Call(c, Messages.Table(c).OnDisable);
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c.m_awoken && !c.m_destroyed)
                    {
                        Messages.Call(c, Messages.Table(c).OnDestroy);
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    Kill(c);
                }
                g.m_destroyed = true;
            }
            Transform p = go.m_transform.m_parent;
            if (p != null)
            {
                p.m_children.Remove(go.m_transform);
            }
            s_dirty = true;
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform ch in go.m_transform.m_children.ToArray())
            {
                Collect(ch.m_gameObject, tree);
            }
        }

        private static void Kill(Component c)
        {
            c.m_dying = true;
            c.m_destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
            }
            s_dirty = true;
        }

        // Scene change: destroys every scene object that is not DontDestroyOnLoad.
        internal static void DestroyScene()
        {
            foreach (GameObject root in Roots())
            {
                if (!root.m_dontDestroy)
                {
                    DestroyNow(root);
                }
            }
            s_destroys.RemoveAll(p => Object.IsNull(p.Key));
            Prune();
        }

        private static void Prune()
        {
            if (!s_dirty)
            {
                return;
            }
            s_dirty = false;
            s_objects.RemoveAll(g => g.m_destroyed);
            s_components.RemoveAll(c => c.m_destroyed);
        }
    }

    internal sealed class MessageTable
    {
        public MethodInfo Awake;
        public MethodInfo OnEnable;
        public MethodInfo OnDisable;
        public MethodInfo Start;
        public MethodInfo Update;
        public MethodInfo FixedUpdate;
        public MethodInfo LateUpdate;
        public MethodInfo OnDestroy;
    }

    // Finds message methods by reflection: any visibility, inherited; the most derived declaration wins.
    internal static class Messages
    {
        private static readonly Dictionary<Type, MessageTable> s_tables = new Dictionary<Type, MessageTable>();
        private static readonly Dictionary<string, List<MethodInfo>> s_named = new Dictionary<string, List<MethodInfo>>();

        internal static MessageTable Table(Component c)
        {
            Type t = c.GetType();
            MessageTable m;
            if (!s_tables.TryGetValue(t, out m))
            {
                m = new MessageTable();
                m.Awake = Find(t, "Awake");
                m.OnEnable = Find(t, "OnEnable");
                m.OnDisable = Find(t, "OnDisable");
                m.Start = Find(t, "Start");
                m.Update = Find(t, "Update");
                m.FixedUpdate = Find(t, "FixedUpdate");
                m.LateUpdate = Find(t, "LateUpdate");
                m.OnDestroy = Find(t, "OnDestroy");
                s_tables[t] = m;
            }
            return m;
        }

        // The most derived method of that name that takes nothing, or null.
        private static MethodInfo Find(Type t, string name)
        {
            foreach (MethodInfo mi in Named(t, name))
            {
                if (mi.GetParameters().Length == 0)
                {
                    return mi;
                }
            }
            return null;
        }

        // Methods of that name, most derived first.
        internal static List<MethodInfo> Named(Type t, string name)
        {
            string key = t.AssemblyQualifiedName + "::" + name;
            List<MethodInfo> list;
            if (s_named.TryGetValue(key, out list))
            {
                return list;
            }
            list = new List<MethodInfo>();
            for (Type k = t; k != null && k != typeof(Object) && k != typeof(object); k = k.BaseType)
            {
                foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && !mi.IsAbstract)
                    {
                        list.Add(mi);
                    }
                }
            }
            s_named[key] = list;
            return list;
        }

        internal static object Call(Component c, MethodInfo m, object[] args = null)
        {
            if (m == null)
            {
                return null;
            }
            object r;
            try
            {
                r = m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            IEnumerator routine = r as IEnumerator;
            MonoBehaviour mb = c as MonoBehaviour;
            if (routine != null && mb != null && m.Name == "Start")
            {
                mb.StartCoroutine(routine);
            }
            return r;
        }

        // SendMessage: a method taking the value, or taking nothing.
        internal static bool Send(Component c, string name, object value)
        {
            MethodInfo zero = null;
            MethodInfo one = null;
            foreach (MethodInfo mi in Named(c.GetType(), name))
            {
                ParameterInfo[] ps = mi.GetParameters();
                if (ps.Length == 0 && zero == null)
                {
                    zero = mi;
                }
                else if (ps.Length == 1 && one == null && Accepts(ps[0].ParameterType, value))
                {
                    one = mi;
                }
            }
            if (value != null && one != null)
            {
                Call(c, one, new object[] { value });
                return true;
            }
            if (zero != null)
            {
                Call(c, zero);
                return true;
            }
            if (one != null)
            {
                ParameterInfo p = one.GetParameters()[0];
                Call(c, one, new object[] { p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null });
                return true;
            }
            return false;
        }

        internal static bool SendArgs(Component c, string name, object[] args)
        {
            foreach (MethodInfo mi in Named(c.GetType(), name))
            {
                ParameterInfo[] ps = mi.GetParameters();
                if (ps.Length == args.Length)
                {
                    bool ok = true;
                    for (int i = 0; i < ps.Length; i++)
                    {
                        ok &= Accepts(ps[i].ParameterType, args[i]);
                    }
                    if (ok)
                    {
                        Call(c, mi, args);
                        return true;
                    }
                }
            }
            MethodInfo none = Find(c.GetType(), name);
            Call(c, none);
            return none != null;
        }

        private static bool Accepts(Type t, object value)
        {
            if (value == null)
            {
                return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            }
            return t.IsInstanceOfType(value);
        }

        internal static void CallByName(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m != null)
            {
                Call(c, m);
                return;
            }
            Debug.LogError("Trying to Invoke method: " + c.GetType().Name + "." + name + " couldn't be called.");
        }

        internal static IEnumerator CallForEnumerator(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name);
            return m != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType) ? (IEnumerator)Call(c, m) : null;
        }
    }

    public static class Time
    {
        private static float s_time;
        private static int s_frameCount;

        /// <summary>
        /// Every frame in this stub lasts exactly Step, 1/30 of a second, so deltaTime never
        /// varies. In Unity it is the measured length of the last frame, scaled by Time.timeScale.
        /// </summary>
        public static float deltaTime
        {
            get { return EngineLoop.Step; }
        }

        public static float time
        {
            get { return s_time; }
        }

        public static int frameCount
        {
            get { return s_frameCount; }
        }

        internal static void Advance()
        {
            s_frameCount++;
            // Game time advances by a fixed 1/30 s each frame, however long the frame really took.
            // After 30 frames, time is 1 (up to float rounding), whereas Unity's clock follows
            // real elapsed time.
            s_time += deltaTime;
        }
    }
}
