// Stand-in for the Unity engine (UnityEngine) and BepInEx, which can't be had here: only what the mod and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<Object> all = new List<Object>();
        public string name;
        public Object() => all.Add(this);
        /// <summary>
        /// Only a null check here; in Unity a destroyed object also converts to false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        public static void DontDestroyOnLoad(Object target) { }
        /// <summary>
        /// Searches every registered object, inactive ones and prefabs included, unlike Unity's
        /// FindObjectOfType, which returns only active loaded objects.
        /// </summary>
        public static T FindObjectOfType<T>() => Resources.FindObjectsOfTypeAll<T>().FirstOrDefault();
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var copy = (T)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            all.Add(copy);
            // Every copy comes out active and without children, whereas Unity keeps the original's
            // active state and copies its whole hierarchy.
            if (copy is GameObject go)
            {
                go.components = go.components.Select(c => Copy(c, go)).ToList();
                go.transform = go.GetComponent<Transform>();
                go.transform.children = new List<Transform>();
                go.transform.SetParent(parent);
                go.SetActive(true);
            }
            return copy;
        }
        // As in Unity, a copy's arrays are its own, not the prefab's.
        static Component Copy(Component component, GameObject gameObject)
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = gameObject;
            all.Add(copy);
            foreach (var field in copy.GetType().GetFields())
                if (field.GetValue(copy) is Array array)
                    field.SetValue(copy, array.Clone());
            return copy;
        }
        public override string ToString() => name;
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class Material : Object { }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Awake runs at once even on an inactive object; Unity waits until the object is first
            // active.
            type.GetMethod("Awake", Any)?.Invoke(component, null);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// A single float here; in Unity localScale is a Vector3.
        /// </summary>
        public float localScale = 1;
        public Transform root => parent ? parent.root : this;
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        static List<IEnumerator> coroutines = new List<IEnumerator>();
        bool started;
        public void StartCoroutine(string methodName) => coroutines.Add((IEnumerator)GetType().GetMethod(methodName, Any).Invoke(this, null));
        // One frame of the engine: Start on new components of active objects, then a step of each coroutine that is not waiting.
        public static bool RunFrame()
        {
            foreach (var behaviour in Resources.FindObjectsOfTypeAll<MonoBehaviour>())
                if (!behaviour.started && behaviour.gameObject && behaviour.transform.root.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    behaviour.GetType().GetMethod("Start", Any)?.Invoke(behaviour, null);
                }
            foreach (var coroutine in coroutines.ToList())
                if (!(coroutine.Current is CustomYieldInstruction wait && wait.keepWaiting) && !coroutine.MoveNext())
                    coroutines.Remove(coroutine);
            return coroutines.Count > 0;
        }
    }

    public class Renderer : Component { public Material[] materials; }
    public class MeshRenderer : Renderer { }
    public record struct Keyframe(float time, float value);
    public class AnimationCurve(params Keyframe[] keys) { public Keyframe[] keys = keys; }

    public abstract class CustomYieldInstruction { public abstract bool keepWaiting { get; } }
    public class WaitUntil(Func<bool> predicate) : CustomYieldInstruction { public override bool keepWaiting => !predicate(); }
    public class WaitForSecondsRealtime(float time) : CustomYieldInstruction
    {
        DateTime end = DateTime.Now.AddSeconds(time);
        public override bool keepWaiting => DateTime.Now < end;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Resources { public static T[] FindObjectsOfTypeAll<T>() => Object.all.OfType<T>().ToArray(); }
}

namespace BepInEx
{
    /// <summary>
    /// The guid, name and version are discarded; BepInEx reads them to identify the plug-in.
    /// </summary>
    public class BepInPlugin(string guid, string name, string version) : Attribute { }
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }
    public static class Chainloader
    {
        // As BepInEx does: each plug-in class gets a game object of its own.
        public static void LoadPlugins(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes().Where(type => type.IsDefined(typeof(BepInPlugin))))
                new UnityEngine.GameObject(type.Name).AddComponent(type);
        }
    }
}
