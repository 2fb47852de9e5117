// Stand-in for the Unity engine (not this project's code): MonoBehaviour with its life cycle,
// Invoke (and CancelInvoke) and coroutines, all run by EngineLoop in scaled time.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Awake the first time, then OnEnable, as Unity does on activation.</summary>
        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.CallEvent(this, "Awake");
            }
            if (enabled && gameObject.activeInHierarchy && !destroyed) EngineLoop.CallEvent(this, "OnEnable");
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = Time.time + time });
        }

        public void CancelInvoke(string methodName) { EngineLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.Start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineLoop.FindMethod(GetType(), methodName);
            return EngineLoop.Start(this, (IEnumerator)EngineLoop.Call(this, m, null), methodName);
        }

        public void StopCoroutine(string methodName) { EngineLoop.StopRoutines(this, methodName); }
        public void StopAllCoroutines() { EngineLoop.StopRoutines(this, null); }
    }

    /// <summary>
    /// Does not derive from YieldInstruction here, unlike Unity, where Coroutine does.
    /// </summary>
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal object waitFor;
        internal float waitUntil;
        internal int waitFrame;
        internal bool done;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
