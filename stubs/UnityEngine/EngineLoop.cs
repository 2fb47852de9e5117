// Stand-in for the Unity engine (not this project's code): the frame loop that the host runs.
// Each frame: a pending scene switch, Start for new behaviours, Update, due Invokes and
// coroutines, OnGUI, then the Destroy calls of the frame, then time moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

        /// <summary>
        /// Each frame adds a fixed 1/30 s, times timeScale, to Time.time in this stub, unlike
        /// Unity, where deltaTime follows the real length of the frame.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static bool building;
        internal static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every exception a script threw; Unity logs them and goes on, and so does this.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Clears the engine and opens the scene that has build index 0. Time goes on from
        /// where it was.</summary>
        public static void Boot()
        {
            foreach (GameObject go in roots.ToList()) go.DestroyNow();
            roots.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear(); errors.Clear();
            Time.timeScale = 1;
            Application.quitRequested = false;
            SceneManager.Reset();
            SceneManager.Switch(SceneManager.Scenes.First(s => s.buildIndex == 0));
            Step();
        }

        /// <summary>For the host: an object outside every scene, for Instantiate to copy.</summary>
        public static GameObject NewPrefab(string name)
        {
            var prefab = new GameObject(name) { isPrefab = true };
            roots.Remove(prefab);
            return prefab;
        }

        public static void Step()
        {
            SceneManager.Advance();
            foreach (MonoBehaviour b in Running().Where(b => !b.started).ToList())
            {
                if (!IsRunning(b)) continue;
                b.started = true;
                CallEvent(b, "Start");
            }
            foreach (MonoBehaviour b in Running().Where(b => b.started).ToList())
                if (IsRunning(b)) CallEvent(b, "Update");
            foreach (Invocation inv in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, FindMethod(inv.owner.GetType(), inv.method), null);
            }
            foreach (Coroutine c in routines.ToList())
                if (!c.done && Ready(c)) Resume(c);
            routines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in Running().ToList())
                if (IsRunning(b)) CallEvent(b, "OnGUI");
            foreach (Object o in destroyQueue.ToList()) o.DestroyNow();
            destroyQueue.Clear();
            Input.keysDown.Clear();
            frame++;
            Time.Advance(FrameTime);
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return roots.ToList().Where(r => r.inScene).SelectMany(r => r.Hierarchy());
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return AllObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled);
        }

        static bool IsRunning(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.inScene;
        }

        internal static void CallEvent(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m != null) Call(b, m, null);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
                return null;
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            if (routine == null) return c;
            routines.Add(c);
            Resume(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in routines.Where(c => c.owner == (object)owner && (name == null || c.name == name)))
                c.done = true;
        }

        static bool Ready(Coroutine c)
        {
            if (c.waitFor is AsyncOperation op) return op.isDone;
            if (c.waitFor is WaitForSeconds) return Time.time >= c.waitUntil;
            return frame > c.waitFrame;
        }

        static void Resume(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more) { c.done = true; return; }
            c.waitFor = c.routine.Current;
            c.waitFrame = frame;
            if (c.waitFor is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale = 1;

        internal static void Advance(float seconds)
        {
            unscaledTime += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }
    }

    /// <summary>
    /// Only Escape is defined in this stub; Unity's KeyCode names every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// True only for keys the host passed to PressKey before this frame, since Step clears them
        /// at its end; Unity reads the real keyboard instead.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        /// <summary>For the host: the key goes down in the coming frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error in this stub, unlike Unity, which writes to its console and log
        /// file.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

        public static void LogException(Exception e)
        {
            // Besides printing, this stub keeps each exception in errors for the host to inspect,
            // which Unity does not do.
            EngineLoop.errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
