// Stand-in for the Unity engine (UnityEngine.Coroutine): an IEnumerator stepped by EngineHost each frame until it ends.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        private readonly IEnumerator routine;
        private object wait;
        private int waitFrame;
        private bool waitAtEnd;
        private float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Whether the thing it waits on is over: in the update phase (atEnd false) or at the end of the frame.
        internal bool Ready(bool atEnd)
        {
            if (wait is WaitForEndOfFrame)
            {
                return atEnd && (Time.frameCount > waitFrame || !waitAtEnd);
            }
            if (atEnd || Time.frameCount <= waitFrame)
            {
                return false;
            }
            switch (wait)
            {
                case WaitForSeconds _:
                    return Time.time >= resumeTime;
                case Coroutine c:
                    return c.done;
                case AsyncOperation op:
                    return op.isDone;
                case CustomYieldInstruction y:
                    return !y.keepWaiting;
                default:
                    return true;
            }
        }

        internal void Advance()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                more = false;
            }
            if (!more)
            {
                done = true;
                EngineHost.coroutines.Remove(this);
                return;
            }
            wait = routine.Current;
            waitFrame = Time.frameCount;
            waitAtEnd = EngineHost.atEndOfFrame;
            if (wait is WaitForSeconds w)
            {
                resumeTime = Time.time + w.seconds;
            }
            else if (wait is IEnumerator inner)
            {
                wait = owner.StartCoroutine(inner);
            }
        }
    }
}
