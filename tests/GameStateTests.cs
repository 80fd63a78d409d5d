/*
 * Drives GameStateManager through registered fake states that log each enter and leave and can
 * refuse either one. It listens on the EventSystem for GameStateChanged to see which switches were
 * announced. Both managers are singletons, so they are destroyed in finally; otherwise other tests
 * would see these states and listeners.
 */
using System.Collections.Generic;
using cs;
using Xunit;

namespace Game.Tests
{
    public class GameStateTests
    {
        private class State : GameState
        {
            public string name;
            public bool canEnter = true;
            public bool canLeave = true;
            public List<string> log;
            public float ticked;

            public override string GetName() { return name; }
            public override bool OnEnterState(GameState a_preState) { log.Add("enter " + name + " from " + (a_preState == null ? "-" : a_preState.GetName())); return canEnter; }
            public override bool OnLeaveState(GameState a_nextState) { log.Add("leave " + name + " to " + a_nextState.GetName()); return canLeave; }
            public override void Tick(float a_fElapsed) { ticked += a_fElapsed; }
        }

        [Fact]
        public void StatesSwitchByNameAndOnlyTheCurrentOneTicks()
        {
            List<string> log = new List<string>();
            List<object[]> changes = new List<object[]>();
            State a = new State { name = "A", log = log };
            State b = new State { name = "B", log = log, canLeave = false };
            State c = new State { name = "C", log = log, canEnter = false };
            GameStateManager manager = Singleton<GameStateManager>.Get();
            Singleton<EventSystem>.Get().AddListener((int)EEventID.GameStateChanged, (id, args) => changes.Add(args));
            try
            {
                manager.RegisterState(a);
                manager.RegisterState(b);
                manager.RegisterState(c);
                // An unregistered name is rejected without calling any state.
                Assert.False(manager.SetCurrentState("Nope"));
                Assert.True(manager.SetCurrentState("A"));
                Assert.True(manager.SetCurrentState("B"));
                manager.Tick(0.5f);
                // B refuses to leave, so the switch fails and B stays current, though its leave
                // hook still ran.
                Assert.False(manager.SetCurrentState("C"));
                Assert.Same(b, manager.currentState);

                b.canLeave = true;
                // Now B leaves but C refuses to enter. That leaves no current state, so the Tick
                // that follows reaches no state.
                Assert.False(manager.SetCurrentState("C"));
                Assert.Null(manager.currentState);
                manager.Tick(1f);

                Assert.Equal(new[] { "enter A from -", "leave A to B", "enter B from A", "leave B to C", "leave B to C", "enter C from B" }, log);
                Assert.Equal((0f, 0.5f, 0f), (a.ticked, b.ticked, c.ticked));
                // Only the two successful switches are announced, each as previous name and new
                // name, with an empty string when there was no previous state.
                Assert.Equal(new object[][] { new object[] { "", "A" }, new object[] { "A", "B" } }, changes);
            }
            finally
            {
                Singleton<GameStateManager>.Destroy();
                Singleton<EventSystem>.Destroy();
            }
        }
    }
}
