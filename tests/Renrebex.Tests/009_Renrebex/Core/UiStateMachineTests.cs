/*
 * Walks UiStateManager through opening a screen, sending it an action, moving to a second screen,
 * blocking and then allowing back, and closing. After each step it checks each screen's call log,
 * its Entered flag and the current state.
 */
using System.Collections.Generic;
using Renrebex.UI.State;
using Xunit;

namespace Renrebex.Tests.Core
{
    public class UiStateMachineTests
    {
        private class Screen : UiState
        {
            public readonly List<string> Calls = new List<string>();

            public override void OnAction(UiAction action, object actionObject, UiState callerState)
            {
                // A null action object leaves two spaces in the log, as in "Forward  from none".
                Calls.Add(action + " " + actionObject + " from " + (callerState == null ? "none" : ((Screen)callerState).Name));
            }

            public string Name;
        }

        [Fact]
        public void ActionsReachTheCurrentScreenAndMovingOnExitsAndEnters()
        {
            var main = new Screen { Name = "main" };
            var preview = new Screen { Name = "preview" };
            var manager = new UiStateManager();
            manager.BackAction = WardrobeAction.BACK;

            // Firing with a target screen moves to it and hands it the action, with the previous
            // screen as caller; there is none yet.
            manager.FireAction(main, WardrobeAction.FORWARD);
            manager.FireAction(WardrobeAction.OPEN_ADDON, "hat");
            Assert.Equal(new[] { "Forward  from none", "OpenAddon hat from main" }, main.Calls);
            Assert.True(main.Entered);

            // Moving on sets preview's PreviousState and clears main's Entered flag.
            manager.FireAction(preview, WardrobeAction.FORWARD, "hat");
            Assert.False(main.Entered);
            Assert.Same(main, preview.PreviousState);
            Assert.Same(preview, manager.GetCurrentState());

            // While a dialog holds the screen, back is dropped.
            manager.PreventBackAction = true;
            manager.FireAction(WardrobeAction.BACK);
            manager.PreventBackAction = false;
            manager.FireAction(WardrobeAction.BACK);
            // The blocked back is absent from the log; only the second one arrives.
            Assert.Equal(new[] { "Forward hat from main", "Back  from preview" }, preview.Calls);

            // A null target leaves no current state and exits preview.
            manager.FireAction(null, WardrobeAction.CLOSE);
            Assert.False(preview.Entered);
            Assert.Null(manager.GetCurrentState());
        }
    }
}
