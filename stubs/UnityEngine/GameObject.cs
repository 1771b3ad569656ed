// Stand-in for the Unity engine, which is not rebuilt: scene objects and their components, with only
// the members that the game's scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unlike Unity, no Awake or OnEnable runs here when a component is added; Start from the
        /// player loop is its first call.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) =>
            PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>
        /// A message that no behaviour has is ignored here, while Unity by default logs an error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName);
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            PlayerLoop.invokes.Add((PlayerLoop.time + time, this, methodName));

        public void CancelInvoke(string methodName) =>
            PlayerLoop.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);

        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, null);
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value) => flags[name] = value;
        public bool GetBool(string name) => flags.TryGetValue(name, out var value) && value;
        public override string ToString() => string.Join(" ", flags.Select(f => f.Key + "=" + f.Value));
    }
}
