// Stand-in for UnityEngine.MonoBehaviour and its coroutines: StartCoroutine runs the routine up to
// its first yield, then the frame loop (Engine) resumes it as Unity does for null, WaitForSeconds
// (scaled time), WaitForSecondsRealtime, WaitForEndOfFrame, a nested IEnumerator, another
// Coroutine or an AsyncOperation. Invoke calls a method by name after a delay.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal void Forget(Coroutine co)
        {
            coroutines.Remove(co);
            if (coroutines.Count == 0) Engine.running.Remove(this);
        }

        /// <summary>
        /// Only the IEnumerator overload exists here; Unity also starts, and stops, a coroutine by
        /// method name.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            Engine.running.Add(this);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.Stop();
            Forget(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in coroutines.ToArray())
                if (co.Root == routine) StopCoroutine(co);
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray()) co.Stop();
            coroutines.Clear();
            Engine.running.Remove(this);
        }

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public class CustomYieldInstruction : IEnumerator
    {
        public virtual bool keepWaiting => false;
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public float waitTime { get; set; }
        /// <summary>
        /// The end time is fixed here at construction and setting waitTime does not move it, so
        /// yielding the same instance again after it has run out does not wait; Unity counts from
        /// the first check and restarts the count after each finished wait.
        /// </summary>
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator Root { get; }
        internal bool done;
        // What the routine waits for: null (next frame), a time, end of frame, or another routine.
        float resumeAt = -1f;
        internal bool waitsEndOfFrame;
        object waitOn;
        int steppedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            Root = routine;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            stack.Clear();
        }

        internal bool Ready()
        {
            if (done || waitsEndOfFrame || Time.frameCount <= steppedFrame) return false;
            if (resumeAt >= 0 && Time.time < resumeAt) return false;
            if (waitOn is Coroutine c && !c.done) return false;
            if (waitOn is AsyncOperation op && !op.isDone) return false;
            if (waitOn is CustomYieldInstruction y && y.keepWaiting) return false;
            return true;
        }

        /// <summary>Runs the routine until its next yield.</summary>
        internal void Step()
        {
            resumeAt = -1f;
            waitsEndOfFrame = false;
            waitOn = null;
            steppedFrame = Time.frameCount;
            while (!done && stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                var y = top.Current;
                switch (y)
                {
                    case WaitForSeconds w:
                        resumeAt = Time.time + w.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        waitsEndOfFrame = true;
                        return;
                    case CustomYieldInstruction c:
                        waitOn = c;
                        return;
                    case IEnumerator nested:
                        stack.Push(nested);
                        continue;
                    case Coroutine other:
                        waitOn = other;
                        return;
                    case AsyncOperation op:
                        waitOn = op;
                        return;
                    default:
                        return;
                }
            }
            Finish();
        }

        void Finish()
        {
            done = true;
            stack.Clear();
            owner.Forget(this);
        }
    }
}
