// Stand-in for UnityEngine's Android bridge (AndroidJavaObject/Class/Proxy/Runnable): calls reach C# stand-in "Java" classes by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using JavaStandIns;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>A handle to a stand-in Java object (or, for AndroidJavaClass, to a stand-in class).</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal readonly Type javaType;
        internal readonly object instance;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
            // An unknown class name leaves javaType null, so later calls only log; Unity throws
            // when the Java class cannot be found.
            javaType = JavaReflection.Find(className);
        }

        internal AndroidJavaObject(object instance)
        {
            this.instance = instance;
            javaType = instance.GetType();
            className = javaType.FullName;
        }

        public void Call(string methodName, params object[] args)
        {
            JavaReflection.Call(this, instance, methodName, args, out bool _);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            // A missing method is logged and gives default(T), or an empty string for string,
            // where Unity throws an AndroidJavaException.
            object result = JavaReflection.Call(this, instance, methodName, args, out bool found);
            return JavaReflection.Result<T>(result, found);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            JavaReflection.Call(this, null, methodName, args, out bool _);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object result = JavaReflection.Call(this, null, methodName, args, out bool found);
            return JavaReflection.Result<T>(result, found);
        }

        public T GetStatic<T>(string fieldName)
        {
            // A missing static field is logged and gives default(T) or an empty string, where
            // Unity throws.
            object result = JavaReflection.GetStaticField(javaType, fieldName, out bool found);
            return JavaReflection.Result<T>(result, found);
        }

        /// <summary>
        /// Does nothing here, while Unity's Dispose releases the Java-side reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }

    /// <summary>A C# object implementing a Java interface; the Java side calls its methods by name (private ones too).</summary>
    public class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = new AndroidJavaClass(javaInterface);
        }

        public virtual AndroidJavaObject Invoke(string methodName, params object[] args)
        {
            object result = JavaReflection.Invoke(GetType(), this, methodName, args, out bool found);
            // A missing proxy method is logged and gives null here, where Unity throws.
            if (!found)
            {
                Debug.Log("AndroidJavaProxy(" + javaInterface.className + "): no method " + methodName);
                return null;
            }
            return result == null ? null : result as AndroidJavaObject ?? new AndroidJavaObject(result);
        }
    }
}

namespace JavaStandIns
{
    /// <summary>The registry of stand-in Java classes and the by-name reflection calls into them.</summary>
    public static class JavaReflection
    {
        private static readonly Dictionary<string, Type> Classes = new Dictionary<string, Type>
        {
            { "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
            { "org.saturn.stark.game.openapi.StarkGameAdSDK", typeof(StarkGameAdSDK) },
            { "org.saturn.stark.game.openapi.InterstitialAd", typeof(InterstitialAd) },
            { "org.saturn.stark.game.openapi.RewardVideoAd", typeof(RewardVideoAd) },
            { "org.galtenor.recommend.cloudv5.SplashCloudControl", typeof(SplashCloudControl) },
        };

        public static Type Find(string className)
        {
            Classes.TryGetValue(className ?? "", out Type type);
            return type;
        }

        internal static object Call(UnityEngine.AndroidJavaObject handle, object target, string name, object[] args, out bool found)
        {
            found = false;
            object result = null;
            if (handle.javaType != null)
            {
                result = Invoke(handle.javaType, target, name, args, out found);
            }
            if (!found)
            {
                UnityEngine.Debug.Log("Java stand-in: no " + (target == null ? "static " : "") + "method " + handle.className + "." + name);
            }
            return result;
        }

        /// <summary>Calls the named method (any visibility, inherited) whose parameters accept args; static when target is null.</summary>
        public static object Invoke(Type type, object target, string name, object[] args, out bool found)
        {
            args = args ?? new object[0];
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly
                | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(flags))
                {
                    if (method.Name == name && Match(method, args, out object[] converted))
                    {
                        found = true;
                        return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, converted, null);
                    }
                }
            }
            found = false;
            return null;
        }

        internal static object GetStaticField(Type type, string name, out bool found)
        {
            found = false;
            if (type == null)
            {
                return null;
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (field != null)
            {
                found = true;
                return field.GetValue(null);
            }
            UnityEngine.Debug.Log("Java stand-in: no field " + type.Name + "." + name);
            return null;
        }

        internal static T Result<T>(object value, bool found)
        {
            if (!found && typeof(T) == typeof(string))
            {
                return (T)(object)"";
            }
            return Convert(value, typeof(T), out object converted) && converted != null ? (T)converted : default(T);
        }

        private static bool Match(MethodBase method, object[] args, out object[] converted)
        {
            ParameterInfo[] parameters = method.GetParameters();
            converted = new object[args.Length];
            if (parameters.Length != args.Length)
            {
                return false;
            }
            for (int i = 0; i < args.Length; i++)
            {
                if (!Convert(args[i], parameters[i].ParameterType, out converted[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Java-style marshalling: handles unwrap to their objects, objects wrap into handles, primitives convert.</summary>
        private static bool Convert(object value, Type to, out object result)
        {
            result = null;
            if (value is UnityEngine.AndroidJavaObject handle && !to.IsInstanceOfType(handle))
            {
                value = handle.instance;
            }
            if (value == null)
            {
                return !to.IsValueType;
            }
            if (to.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            if (to == typeof(UnityEngine.AndroidJavaObject))
            {
                result = new UnityEngine.AndroidJavaObject(value);
                return true;
            }
            if (value is IConvertible && (to.IsPrimitive || to == typeof(string)))
            {
                try
                {
                    result = System.Convert.ChangeType(value, to, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }
    }
}
