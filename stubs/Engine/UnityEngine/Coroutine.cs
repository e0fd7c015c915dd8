// Stand-in for Unity's coroutine types (YieldInstruction, Coroutine, WaitForSeconds,
// AsyncOperation) and the scheduler that the player loop runs once per frame after Update.
// Yielded values: null (or anything unknown) = next frame; WaitForSeconds = by Time.time;
// Coroutine = until it has finished; WWW = the next frame, once the fetch is done (so that a
// loaded page takes as many frames on a busy machine as on an idle one); AsyncOperation = until
// done; yield break ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool done;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal float resumeTime;
        internal int yieldFrame;
        internal bool finished;

        internal bool Ready()
        {
            var w = waitingFor;
            if (w is WaitForSeconds) return Time.time >= resumeTime;
            if (w is Coroutine) return ((Coroutine)w).finished;
            if (w is WWW) return Time.frameCount > yieldFrame && ((WWW)w).WaitDone();
            if (w is AsyncOperation) return ((AsyncOperation)w).done;
            return Time.frameCount > yieldFrame;
        }

        // Runs the routine to its next yield.
        internal void Step()
        {
            try
            {
                if (!routine.MoveNext()) { finished = true; return; }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                finished = true;
                return;
            }
            waitingFor = routine.Current;
            yieldFrame = Time.frameCount;
            var wait = waitingFor as WaitForSeconds;
            if (wait != null) resumeTime = Time.time + wait.seconds;
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            co.Step();
            if (owner.destroyed || !owner.owner.activeInHierarchy) co.finished = true;   // stopped by its first step
            if (!co.finished) lock (running) running.Add(co);
            return co;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            lock (running)
                running.RemoveAll(co =>
                {
                    if (co.owner != (object)owner) return false;
                    co.finished = true;
                    return true;
                });
        }

        // One pass per frame: every coroutine whose wait is over runs to its next yield.
        // Coroutines started during the pass wait for the next frame.
        internal static void Run()
        {
            Coroutine[] snapshot;
            lock (running) snapshot = running.ToArray();
            foreach (var co in snapshot)
            {
                if (co.finished || !co.Ready()) continue;
                co.Step();
                if (co.finished) lock (running) running.Remove(co);
            }
        }
    }
}
