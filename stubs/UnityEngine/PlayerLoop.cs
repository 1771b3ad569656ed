// Stand-in for the Unity engine, which is not rebuilt: the one scene of the process, the player loop
// that runs its frames (the part of the host that Unity keeps inside), level loads, time, logging
// and random numbers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double due, MonoBehaviour behaviour, string method)> invokes =
            new List<(double, MonoBehaviour, string)>();
        internal static double time;
        internal static string requested;

        /// <summary>The host's part: builds the objects of the named level in the emptied scene.</summary>
        public static Action<string> build;

        public static void Load(string level)
        {
            objects.Clear();
            invokes.Clear();
            requested = null;
            Application.loadedLevelName = level;
            build?.Invoke(level);
        }

        /// <summary>Where the pointer is and whether the left button is held, for the next frame.</summary>
        public static void Mouse(float x, float y, bool held)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = held && !Input.held;
            Input.up = !held && Input.held;
            Input.held = held;
        }

        /// <summary>Runs one frame: Start where due, Update, then the Invokes come due, then a level load.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            time += seconds;
            StartDue();
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (b.enabled && b.gameObject.activeSelf)
                    b.Call("Update");
            foreach (var i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                i.behaviour.Call(i.method);
            }
            Input.down = Input.up = false;
            if (requested != null)
                Load(requested);
        }

        /// <summary>Calls Start on each enabled behaviour that has not started, as Unity does before any
        /// Update or physics message reaches it.</summary>
        public static void StartDue()
        {
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
                if (b.enabled && b.gameObject.activeSelf)
                {
                    b.started = true;
                    b.Call("Start");
                }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>());
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) => PlayerLoop.requested = name;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
