// Stand-in for the Unity engine, not Unity's code: the host's side (scene, frame loop, coroutines)
// and the small engine classes that the game's scripts in src/ call. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side, as Unity's player does it: it runs the frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator body, Func<bool> ready)> routines =
            new List<(MonoBehaviour, IEnumerator, Func<bool>)>();
        static double scaledTime, realTime;
        static int frameCount;

        /// <summary>
        /// One frame of that much real time: Awake for scripts added since the last frame, Start
        /// once, Update while their object is active, then coroutines and invokes advance.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            realTime += seconds;
            EachActiveScript(script => { if (!script.awoken) { script.awoken = true; Call(script, "Awake"); } });
            EachActiveScript(script => { if (!script.started) { script.started = true; Call(script, "Start"); } });
            EachActiveScript(script => { if (script.started) Call(script, "Update"); });
            foreach (var routine in routines.ToList())
                if (routine.owner.destroyed || routine.ready())
                {
                    routines.Remove(routine);
                    if (!routine.owner.destroyed)
                        Run(routine.owner, routine.body);
                }
        }

        static void EachActiveScript(Action<MonoBehaviour> action)
        {
            foreach (var script in objects.SelectMany(obj => obj.scripts).ToList())
                if (!script.destroyed && script.gameObject.activeInHierarchy)
                    action(script);
        }

        /// <summary>Runs a coroutine to its next yield and keeps it until that wait is over.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            if (!body.MoveNext())
                return;
            double scaledStart = scaledTime, realStart = realTime;
            int frameStart = frameCount;
            Func<bool> ready = body.Current switch
            {
                WaitForSeconds wait => () => scaledTime >= scaledStart + wait.seconds,
                WaitForSecondsRealtime wait => () => realTime >= realStart + wait.seconds,
                _ => () => frameCount > frameStart,
            };
            routines.Add((owner, body, ready));
        }

        internal static void Unload() => objects.ToList().ForEach(Object.Destroy);

        /// <summary>Calls a script's method by name, private too; null when it has none.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null,
                args.Take(method.GetParameters().Length).ToArray(), null);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public void StartCoroutine(string methodName)
        {
            if (Engine.Call(this, methodName) is IEnumerator routine)
                StartCoroutine(routine);
            else
                Debug.Log($"Coroutine '{methodName}' couldn't be started!");
        }

        /// <summary>Calls the method, private too, after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => StartCoroutine(InvokeAfter(methodName, time));

        IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Starts at 1 and keeps its value across scene loads.</summary>
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>Waits that many seconds of scaled time: never ends while the time scale is 0.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Empty: only named by an alias in TimedObjectDestructor.</summary>
    public static class Random
    {
    }
}
