// Stand-in for the Unity engine: only the members that the scripts call, plus the engine's own part
// (component lifecycle, the frame step, end-of-frame coroutines and setting serialized fields).
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// This is true for any non-null reference here, while Unity also gives false for an object
        /// that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            // The Transform is not added to components, so GetComponent<Transform>() gives null
            // here, unlike Unity.
            transform = new Transform { gameObject = this, name = name };
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            // Deactivating calls no OnDisable in this stub, unlike Unity.
            if (value)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                    Engine.Enable(behaviour);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                if (activeSelf)
                    Engine.Enable(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            // This setter keeps localPosition, so the world position moves, while Unity's parent
            // setter keeps the world position.
            set
            {
                if (parentTransform)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value)
                    value.children.Add(this);
            }
        }

        internal IEnumerable<Transform> Children
        {
            get { return children; }
        }

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // Only the parents' positions are added up, while Unity also applies their rotation
            // and scale.
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }

        public Transform Find(string childName)
        {
            return children.FirstOrDefault(child => child.name == childName);
        }
    }

    /// <summary>
    /// The engine's part: lifecycle calls found by reflection, one frame a call, and scene loading's
    /// setting of serialized fields.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<IEnumerator> endOfFrame = new List<IEnumerator>();

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            Call(behaviour, "OnEnable");
        }

        internal static void Resume(IEnumerator routine)
        {
            // Yielded values are ignored: any yield resumes at the next end-of-frame pass, even
            // within the running frame, while Unity resumes a yielded null only on the following
            // frame.
            if (routine.MoveNext())
                endOfFrame.Add(routine);
        }

        /// <summary>Loads a scene's active objects: all of them are active before the first Awake.</summary>
        public static void Load(IEnumerable<GameObject> objects)
        {
            var loaded = objects.ToList();
            loaded.ForEach(o => o.activeSelf = true);
            foreach (var behaviour in loaded.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                Enable(behaviour);
        }

        /// <summary>Runs one frame: Start for new components, Update, then the end-of-frame coroutines.</summary>
        public static void RunFrame(float deltaTime = 1f / 60)
        {
            Time.deltaTime = deltaTime;
            // Only the object's own activeSelf is checked, while Unity also skips components whose
            // parent objects are inactive.
            foreach (var behaviour in behaviours.Where(b => b.awoken && b.gameObject.activeSelf).ToList())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.Where(b => b.started && b.gameObject.activeSelf).ToList())
                Call(behaviour, "Update");
            var waiting = endOfFrame;
            endOfFrame = new List<IEnumerator>();
            waiting.ForEach(Resume);
        }

        /// <summary>Unloads the scene: OnDestroy on every component, and nothing of it runs again.</summary>
        public static void Unload()
        {
            // Unity calls OnDisable before OnDestroy and skips objects that were never active,
            // while here each behaviour gets OnDestroy alone.
            behaviours.ForEach(b => Call(b, "OnDestroy"));
            behaviours.Clear();
            endOfFrame.Clear();
        }

        /// <summary>Sets a serialized field by name, private ones of base classes too.</summary>
        public static void SetField(object target, string field, object value)
        {
            var info = Declared(target.GetType(), null, type => type.GetField(field, Own));
            if (info == null)
                throw new MissingFieldException(target.GetType().Name, field);
            info.SetValue(target, value);
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            var info = Declared(behaviour.GetType(), typeof(MonoBehaviour), type => type.GetMethod(method, Own, null, Type.EmptyTypes, null));
            if (info != null)
                info.Invoke(behaviour, null);
        }

        const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The member that the most derived type up to stop declares, private ones too.</summary>
        static T Declared<T>(Type type, Type stop, Func<Type, T> find) where T : MemberInfo
        {
            for (; type != stop; type = type.BaseType)
            {
                var member = find(type);
                if (member != null)
                    return member;
            }
            return null;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class Renderer : Component
    {
        public Bounds bounds { get; set; }
    }

    public class MeshFilter : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>Takes the image's size from a PNG header; anything else is refused.</summary>
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data.Length < 24 || !data.Take(8).SequenceEqual(signature))
                return false;
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only, while Unity stores PlayerPrefs on disk across runs.
        /// </summary>
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
