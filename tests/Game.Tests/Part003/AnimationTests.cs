/*
 * Tests that clip event strings, forwarded clip events, and animator state enter and exit events
 * reach the handlers they are routed to. The AnimationEvent component splits its string on '|'
 * into a name and arguments. AnimEventHandler passes itself and the event on, and AnimatorEvent
 * fires as the animator moves into and out of the states whose behaviour lists hold it.
 */
using System.Collections.Generic;
using DALLELIA;
using UnityEngine;
using Xunit;

namespace Game.Tests.Part003
{
    public class AnimationTests
    {
        [Fact]
        public void ClipEventsAndAnimatorStateEventsReachTheirHandlers()
        {
            Engine.Reset();
            var go = new GameObject("Hero");
            var log = new List<string>();
            DALLELIA.AnimationEvent.EventHandler = (name, args) => log.Add(name + ":" + string.Join(",", args));
            var clipEvents = go.AddComponent<DALLELIA.AnimationEvent>();
            // "hit|3|fire" gives name hit with arguments 3 and fire; a string starting with '|' is
            // passed whole with no arguments, and a bare name gets an empty argument list.
            clipEvents.Event("hit|3|fire");
            clipEvents.Event("|odd");
            clipEvents.Event("land");
            Assert.Equal(new[] { "hit:3,fire", "|odd:", "land:" }, log);

            var handler = go.AddComponent<AnimEventHandler>();
            var clipEvent = new UnityEngine.AnimationEvent();
            handler.handler = (h, e) => log.Add(h == handler && e == clipEvent ? "received" : "wrong");
            handler.OnAnimEventRecieve(clipEvent);
            Assert.Equal("received", log[3]);

            var animator = go.AddComponent<Animator>();
            animator.stateBehaviours["Attack"] = new List<StateMachineBehaviour> { new AnimatorEvent { EventName = "swing" } };
            // Idle's AnimatorEvent has no EventName, and the expected log has no line for entering
            // or leaving Idle.
            animator.stateBehaviours["Idle"] = new List<StateMachineBehaviour> { new AnimatorEvent() };
            AnimatorEvent.EnterHandler = (name, a, info, layer) => log.Add("enter " + name + " " + (a == animator));
            AnimatorEvent.ExitHandler = (name, a, info, layer) => log.Add("exit " + name);
            animator.Play("Attack");
            animator.Play("Idle");
            animator.Play("Attack");
            Assert.Equal(new[] { "enter swing True", "exit swing", "enter swing True" }, log.GetRange(4, log.Count - 4));
        }
    }
}
