// Stand-in for Unity's UnityEngine.MonoBehaviour: the base of the game's scripts, with
// StartCoroutine, Invoke/InvokeRepeating/CancelInvoke and print. The messages themselves
// (Awake, Start, Update ...) are called by the player loop (PlayerLoop.cs).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the routine up to its first yield at once; the rest is driven by the player loop.
        // As in Unity, an inactive object cannot start a coroutine.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (owner == null || !owner.activeInHierarchy || destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Invokes.Add(this, methodName, time, repeatRate > 0f ? repeatRate : -1f);
        }

        public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    // Invoke and InvokeRepeating by Time.time. They keep running while the behaviour is disabled
    // or its object inactive (as in Unity) and stop when it is destroyed or cancelled.
    // A repeat rate of 0 does not repeat: the call runs once, like Invoke.
    internal static class Invokes
    {
        class Entry { public MonoBehaviour target; public string method; public float due, rate; public int lastFrame = -1; }
        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour mb, string method, float delay, float rate)
        {
            lock (entries) entries.Add(new Entry { target = mb, method = method, due = Time.time + delay, rate = rate });
        }

        internal static void Cancel(MonoBehaviour mb, string method)
        {
            lock (entries) entries.RemoveAll(e => e.target == (object)mb && e.method == method);
        }

        internal static void CancelAll(MonoBehaviour mb)
        {
            lock (entries) entries.RemoveAll(e => e.target == (object)mb);
        }

        internal static void Run()
        {
            Entry[] snapshot;
            lock (entries) snapshot = entries.ToArray();
            foreach (var e in snapshot)
            {
                lock (entries)
                {
                    if (!entries.Contains(e) || Time.time < e.due || e.lastFrame == Time.frameCount) continue;
                    e.lastFrame = Time.frameCount;
                    if (e.rate < 0f) entries.Remove(e);
                    else e.due = e.rate > 0f ? e.due + e.rate : Time.time;
                }
                if (e.target.destroyed) { CancelAll(e.target); continue; }
                var m = Messages.Find(e.target.GetType(), e.method, false, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                else Messages.Invoke(e.target, m, null);
            }
        }
    }
}
