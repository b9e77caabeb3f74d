// A plain stand-in for the Unity engine, which no registry serves: only the members that the
// scripts, the example and the tests call, so that they build and run outside the editor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    //===============================================================================
    //===============================================================================
    public class Object
    {
        /// <summary>
        /// Every live object, which stands in for the loaded scene.
        /// </summary>
        private static readonly List<Object> _liveObjects = new List<Object>();

        private bool _destroyed;

        public virtual string name { get; set; }

        public Object()
        {
            _liveObjects.Add(this);
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && _destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o._destroyed;
        }

        /// <summary>
        /// Copies the original field by field and names the copy "name(Clone)".
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            T copy = (T)original.Clone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal virtual Object Clone()
        {
            Object copy = (Object)MemberwiseClone();
            _liveObjects.Add(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, while Unity's Destroy waits until the end of
            // the current frame.
            _liveObjects.Remove(obj);
            obj._destroyed = true;
        }

        /// <summary>
        /// Every created object not yet destroyed is returned here, including those left by earlier
        /// tests. Unity leaves out inactive objects and assets.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return _liveObjects.OfType<T>().ToArray();
        }
    }

    //===============================================================================
    //===============================================================================
    public class GameObject : Object
    {
        private List<Component> _components = new List<Component>();

        public Transform transform => (Transform)_components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component
        {
            // No Awake or OnEnable is called here, unlike Unity's AddComponent. Callers send
            // messages such as Reset or Start themselves.
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = _components.OfType<T>().ToList();

            foreach (Transform child in transform._children)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }

            return found.ToArray();
        }

        /// <summary>
        /// Calls the named method, private ones too, on each component that has it, the way Unity
        /// sends its messages such as Reset and Start.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // A method name that no component has does nothing here, while Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (Component component in _components.ToArray())
            {
                for (Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    MethodInfo method = type.GetMethod(methodName,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        Type.EmptyTypes);

                    if (method != null)
                    {
                        method.Invoke(component, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the components and the children too.
        /// </summary>
        internal override Object Clone()
        {
            GameObject copy = (GameObject)base.Clone();
            copy._components = new List<Component>();

            foreach (Component component in _components)
            {
                Component componentCopy = (Component)component.Clone();
                componentCopy.gameObject = copy;
                copy._components.Add(componentCopy);
            }

            foreach (Transform child in transform._children)
            {
                ((GameObject)child.gameObject.Clone()).transform.parent = copy.transform;
            }

            return copy;
        }
    }

    //===============================================================================
    //===============================================================================
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    //===============================================================================
    //===============================================================================
    public class Transform : Component
    {
        internal List<Transform> _children = new List<Transform>();

        private Transform _parent;

        public Vector3 position { get; set; }

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?._children.Remove(this);
                _parent = value;
                _parent?._children.Add(this);
            }
        }

        internal override Object Clone()
        {
            Transform copy = (Transform)base.Clone();
            copy._children = new List<Transform>();
            copy._parent = null;
            return copy;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Unlike Unity's CreateInstance, this calls no Awake or OnEnable.
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    public class Texture2D : Object
    {
    }

    public class GUIContent
    {
    }

    //===============================================================================
    //===============================================================================
    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }

    public struct Color
    {
        public float r;

        public float g;

        public float b;

        public float a;

        public static Color gray => new Color(0.5f, 0.5f, 0.5f);

        public static Color white => new Color(1.0f, 1.0f, 1.0f);

        public Color(float r, float g, float b, float a = 1.0f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Clamp(value, min, max);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    /// <summary>
    /// Hex strings in upper case with no leading '#', one byte a channel.
    /// </summary>
    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color c)
        {
            return Hex(c.r) + Hex(c.g) + Hex(c.b);
        }

        public static string ToHtmlStringRGBA(Color c)
        {
            return ToHtmlStringRGB(c) + Hex(c.a);
        }

        private static string Hex(float channel)
        {
            return Mathf.RoundToInt(Math.Clamp(channel, 0.0f, 1.0f) * 255.0f).ToString("X2");
        }
    }

    //===============================================================================
    //===============================================================================
    public enum LogType
    {
        Error,
        Warning,
        Log
    }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
    }

    public class Logger
    {
        public ILogHandler logHandler { get; set; }
    }

    /// <summary>
    /// Raises each log that Unity's own log handler writes, as in Unity.
    /// </summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void CallLogMessageReceived(string condition, LogType type)
        {
            logMessageReceived?.Invoke(condition, Environment.StackTrace, type);
        }
    }

    /// <summary>
    /// Logs go through Debug.unityLogger.logHandler with their context object; the default one
    /// writes to the console and raises Application.logMessageReceived.
    /// </summary>
    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger { logHandler = new ConsoleLogHandler() };

        public static void Log(object message, Object context = null)
        {
            unityLogger.logHandler.LogFormat(LogType.Log, context, "{0}", message);
        }

        public static void LogWarning(object message, Object context = null)
        {
            unityLogger.logHandler.LogFormat(LogType.Warning, context, "{0}", message);
        }

        public static void LogError(object message, Object context = null)
        {
            unityLogger.logHandler.LogFormat(LogType.Error, context, "{0}", message);
        }

        private class ConsoleLogHandler : ILogHandler
        {
            public void LogFormat(LogType logType, Object context, string format, params object[] args)
            {
                string message = string.Format(format, args);
                Console.WriteLine(logType + ": " + message);
                Application.CallLogMessageReceived(message, logType);
            }
        }
    }

    //===============================================================================
    //===============================================================================
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
