/*
 * Drives StateManager with recording states to check the order of its callbacks. Start enters the
 * current state with the START action and hands it that action. FireAction asks the current state
 * for its answer, exits the old state, enters the returned one with the action id, and raises
 * StateChanged. Blocked drops actions, and a null answer throws.
 */
using System;
using System.Collections.Generic;
using Renrebex.Core.Animations;
using Renrebex.Core.Gamelogic;
using Renrebex.TalkingFriends.Animations;
using Xunit;

namespace Renrebex.Tests.Core
{
    /// <summary>
    /// A game state that records what the state manager does to it and answers actions from a
    /// table (an action not in the table keeps the state).
    /// </summary>
    internal class RecordingState : State
    {
        /// <summary>
        /// Each entry is "enter" or "exit" followed by the action id, so the tests can check both
        /// order and the action passed.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public readonly Dictionary<int, State> Transitions = new Dictionary<int, State>();
        /// <summary>
        /// Every action id handed to OnAction, in order; an empty list shows the manager never
        /// asked this state.
        /// </summary>
        public readonly List<int> Actions = new List<int>();

        public override bool ShouldListen { get { return false; } }

        public override void OnEnter(int? action, State previousState)
        {
            base.OnEnter(action, previousState);
            Calls.Add("enter " + action);
        }

        public override void OnExit(int? action, State newState)
        {
            base.OnExit(action, newState);
            Calls.Add("exit " + action);
        }

        public override State OnAction(int actionId)
        {
            Actions.Add(actionId);
            State next;
            // Unknown ids return this, which keeps the current state.
            return Transitions.TryGetValue(actionId, out next) ? next : this;
        }

        public override IListenAnimationFactory ListenAnimationFactory { get { return null; } }
        public override ITalkAnimationFactory TalkAnimationFactory { get { return null; } }
        public override ISpeechAnimation SpeechAnimation { get { return null; } }
        public override IdleAnimation NewIdleAnimation() { return null; }
    }

    public class GameStateMachineTests
    {
        [Fact]
        public void StartFireChangeAndBlock()
        {
            const int Poke = 10;
            var main = new RecordingState();
            var poked = new RecordingState();
            main.Transitions[Poke] = poked;
            var manager = new StateManager();
            int changes = 0;
            // Counts StateChanged; after Start and one poke it is expected to be 1, so Start
            // itself does not raise it.
            manager.StateChanged += (s, e) => changes++;

            manager.CurrentState = main;
            manager.Start();
            Assert.Equal(new[] { "enter " + Actions.START }, main.Calls);
            Assert.Equal(new[] { Actions.START }, main.Actions);

            manager.FireAction(Poke);
            Assert.Same(poked, manager.CurrentState);
            Assert.Same(main, manager.LastActiveState);
            // main.Calls[0] is its enter from Start, so the exit is the second entry.
            Assert.Equal("exit " + Poke, main.Calls[1]);
            Assert.Equal(new[] { "enter " + Poke }, poked.Calls);
            Assert.Equal(1, changes);

            manager.Blocked = true;
            manager.FireAction(Poke);
            // While blocked, the action never reaches the current state, which is now poked.
            Assert.Empty(poked.Actions);

            // A state that answers an action with no state is an error.
            manager.Blocked = false;
            // TryGetValue finds the null entry, so OnAction returns null rather than this.
            poked.Transitions[Poke] = null;
            Assert.Throws<ArgumentException>(() => manager.FireAction(Poke));
        }
    }
}
