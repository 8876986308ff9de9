// Stand-in for the Unity engine: the player's frame, run by the host (the example, the tests), with its time, input and log.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        class Entry
        {
            public MonoBehaviour behaviour;
            public Action start, update;
        }

        class Repeating
        {
            public Action call;
            public double next;
            public float rate;
        }

        static readonly List<Entry> entries = new List<Entry>();
        static readonly List<Repeating> repeatings = new List<Repeating>();

        internal static void Add(MonoBehaviour behaviour)
        {
            entries.Add(new Entry { behaviour = behaviour, start = Find(behaviour, "Start"), update = Find(behaviour, "Update") });
        }

        internal static void AddRepeating(MonoBehaviour behaviour, string methodName, float time, float repeatRate)
        {
            // A method name the behaviour lacks leaves call null, which throws in RunFrame once
            // due; Unity instead logs an error.
            repeatings.Add(new Repeating { call = Find(behaviour, methodName), next = Time.now + time, rate = repeatRate });
        }

        static Action Find(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (Action)method?.CreateDelegate(typeof(Action), behaviour);
        }

        // One frame: Start once for each enabled behaviour new to the player, Update for each, then the repeating calls now due.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            foreach (Entry entry in entries.ToArray())
            {
                if (entry.behaviour.enabled && entry.start != null)
                {
                    Action start = entry.start;
                    entry.start = null;
                    start();
                }
            }
            foreach (Entry entry in entries.ToArray())
            {
                if (entry.behaviour.enabled)
                    entry.update?.Invoke();
            }
            foreach (Repeating repeating in repeatings.ToArray())
            {
                for (; repeating.next <= Time.now; repeating.next += repeating.rate)
                    repeating.call();
            }
            Input.EndFrame();
        }

        // Empties the scene and the input, for a host that starts anew; the second end of frame clears the last frame's keys too.
        public static void Reset()
        {
            entries.Clear();
            repeatings.Clear();
            Input.EndFrame();
            Input.EndFrame();
        }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float time => (float)now;
    }

    public enum KeyCode
    {
        LeftAlt,
        RightAlt
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> heldBefore = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // The host's part: a key or button held, or an axis moved, in the coming frame.
        public static void Hold(string name)
        {
            held.Add(name);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            heldBefore = held;
            held = new HashSet<string>();
            axes.Clear();
        }

        public static float GetAxis(string axisName)
        {
            // An axis not set this frame gives 0 whatever its name; Unity throws for a name its
            // input manager does not define.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetButton(string buttonName)
        {
            // Any name counts, where Unity throws for a button its input manager does not define.
            return held.Contains(buttonName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key.ToString()) && !heldBefore.Contains(key.ToString());
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return GetKeyUp(key.ToString());
        }

        public static bool GetKeyUp(string name)
        {
            return heldBefore.Contains(name) && !held.Contains(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
