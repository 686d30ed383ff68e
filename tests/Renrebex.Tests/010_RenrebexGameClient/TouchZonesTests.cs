/*
 * Drives Santa's touch zones with synthetic one-finger gestures and checks which actions reach the
 * current state. The constructor builds the game, makes a RecordingState current and initialises
 * the base scene, which sets up the zones before it fails on the page buttons. Touch turns
 * coordinate pairs into one gesture and returns the actions it fired.
 */
using System.Collections.Generic;
using PlatformPCL.Display;
using Renrebex.Core.TouchZones;
using Renrebex.GameClient;
using Renrebex.GameClient.GameLogic;
using Xunit;

namespace Renrebex.Tests.GameClient
{
    [Collection("StorageManager")]
    public class TouchZonesTests
    {
        private readonly Main main;
        private readonly RecordingState state = new RecordingState();

        public TouchZonesTests()
        {
            // xUnit creates a new instance for each test, so every test gets a freshly built game.
            main = SantaGame.Create();
            main.StateManager.CurrentState = state;

            // The base scene sets up Santa's touch zones first, then its buttons, which are
            // MainPage's (a WinRT page that cannot be built here).
            try
            {
                // The zones already exist when the button set-up throws
                // TypeInitializationException.
                main.SceneManager.BaseScene.Init();
            }
            catch (System.TypeInitializationException)
            {
            }
        }

        private List<int> Touch(params int[] xy)
        {
            state.Actions.Clear();
            for (int i = 0; i < xy.Length; i += 2)
            {
                // The first pair is Down, the last is Up and any between are Move: (150, 150, 150,
                // 150) gives Down then Up, while a single pair gives Down only.
                TouchAction action = i == 0 ? TouchAction.Down : i == xy.Length - 2 ? TouchAction.Up : TouchAction.Move;
                main.SceneManager.TouchZoneManager.Listener.ProcessTouches(new List<TouchPoint> {
                    new TouchPoint { Id = 0, Action = action, Position = new Point { X = xy[i], Y = xy[i + 1] } }
                });
            }
            // Copied so that clearing before the next gesture does not change the returned list.
            return new List<int>(state.Actions);
        }

        [Fact]
        public void TapsOnHeadBellyBallsAndTheDebugCornerFireTheirActions()
        {
            Assert.Equal(new[] { SantaActions.POKE_HEAD }, Touch(150, 150, 150, 150));
            Assert.Equal(new[] { SantaActions.POKE_LAUGH }, Touch(105, 300, 105, 300));
            Assert.Equal(new[] { SantaActions.BALLS }, Touch(150, 310, 150, 310));
            Assert.Equal(new[] { SantaActions.DEBUG }, Touch(285, 10, 285, 10));
            // The bottom-left corner lies outside every zone and fires nothing.
            Assert.Empty(Touch(20, 450, 20, 450));
        }

        [Fact]
        public void SwipesOverTheHeadSlapLeftAndRight()
        {
            // Contains only checks that the slap is among the actions this swipe fired.
            Assert.Contains(SantaActions.SLAP_HEAD_RIGHT, Touch(110, 150, 150, 150, 200, 150));
            Assert.Contains(SantaActions.SLAP_HEAD_LEFT, Touch(200, 150, 160, 150, 110, 150));
        }
    }
}
