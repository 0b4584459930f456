// Part of the plain stand-in of the Unity engine: MonoBehaviour, Invoke and coroutines on the stand-in's clock.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate, frame = Time.frameCount });
        }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
        public bool IsInvoking() { return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this)); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName, value, value != null, true), methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        Coroutine StartCoroutine(IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = this, routine = routine, methodName = name };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this) && c.methodName == methodName) c.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this) && c.routine == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true; }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
        /// <summary>
        /// Only 0 or 1 here, while Unity reports intermediate load progress, stopping at 0.9 when
        /// allowSceneActivation is false.
        /// </summary>
        public float progress { get { return done ? 1 : 0; } }
        public int priority;
        public bool allowSceneActivation = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal bool waitInEnd, done;
        internal double until;

        internal void Advance()
        {
            while (!done && stack.Count > 0)
            {
                IEnumerator e = stack.Peek();
                if (!e.MoveNext()) { stack.Pop(); continue; }
                if (done) return;
                object y = e.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                wait = y; waitFrame = Time.frameCount; waitInEnd = Engine.endPhase;
                if (y is WaitForSeconds) until = Engine.time + ((WaitForSeconds)y).seconds;
                return;
            }
            done = true;
        }

        internal bool Ready(bool end)
        {
            if (wait is WaitForEndOfFrame) return end && (!waitInEnd || Time.frameCount > waitFrame);
            if (end) return false;
            if (wait is WaitForSeconds) return Engine.time >= until - 1e-6 && Time.frameCount > waitFrame;
            if (wait is Coroutine) return ((Coroutine)wait).done;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).done;
            return Time.frameCount > waitFrame;
        }
    }
}
