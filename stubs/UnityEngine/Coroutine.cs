// Stand-in for Unity's coroutine types: YieldInstruction, Coroutine, WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Coroutine steps a stack of nested routines: WaitForSeconds waits on Time.time, a yielded
    /// Coroutine waits until it is done, and any other yielded value resumes on the next step. An
    /// exception is logged and ends it.
    /// </summary>
    public class YieldInstruction { }

    /// <summary>Waits the given seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        /// <summary>The routine and the nested routines it yielded, innermost on top.</summary>
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();

        private float waitUntil;

        private Coroutine waitFor;

        internal bool done;

        internal int lastFrame = -1;

        internal Coroutine(IEnumerator routine) => routines.Push(routine);

        /// <summary>Runs the routine to its next yield, unless it still waits.</summary>
        internal void Step()
        {
            lastFrame = Time.frameCount;
            if (Time.time < waitUntil || (waitFor != null && !waitFor.done)) return;
            waitFor = null;
            try
            {
                while (routines.Count > 0)
                {
                    var top = routines.Peek();
                    if (!top.MoveNext())
                    {
                        routines.Pop();
                        continue;
                    }
                    switch (top.Current)
                    {
                        case IEnumerator nested:
                            routines.Push(nested);
                            continue;
                        case WaitForSeconds wait:
                            waitUntil = Time.time + wait.seconds;
                            break;
                        case Coroutine other:
                            waitFor = other;
                            break;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            done = true;
        }
    }
}
