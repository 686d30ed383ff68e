/*
 * Hands touch points straight to the TouchZoneManager's listener and records which actions reach
 * the current game state. It covers a tap inside a click zone, a rightward slide inside a
 * horizontal slide zone, and a tap outside both zones.
 */
using System.Collections.Generic;
using PlatformPCL.Display;
using Renrebex.Core.Gamelogic;
using Renrebex.Core.TouchZones;
using Xunit;

namespace Renrebex.Tests.Core
{
    public class TouchZoneTests
    {
        /// <summary>
        /// Builds a one-point list with id 0, so consecutive calls form one gesture of down, moves
        /// and up.
        /// </summary>
        static List<TouchPoint> Touch(TouchAction action, int x, int y)
        {
            return new List<TouchPoint> { new TouchPoint { Id = 0, Action = action, Position = new Point { X = x, Y = y } } };
        }

        [Fact]
        public void TapAndSlideInsideZonesFireTheZonesActionsAndATouchOutsideFiresNone()
        {
            const int Click = 10, SlideLeft = 11, SlideRight = 12;
            var state = new RecordingState();
            var stateManager = new StateManager();
            stateManager.CurrentState = state;
            // No element: the pointer wiring is not used when touches are handed in directly.
            var zones = new TouchZoneManager(stateManager, null);
            var clickZone = new TouchZone();
            var slideZone = new TouchZone();
            zones.AddTouchZone(clickZone, new Rectangle(0, 0, 100, 100));
            zones.AddTouchZone(slideZone, new Rectangle(100, 0, 100, 100));
            zones.AddClickZone(clickZone, Click);
            zones.AddHorizontalOnlySlideZone(slideZone, SlideLeft, SlideRight);
            DefaultTouchZoneListener listener = zones.Listener;

            listener.ProcessTouches(Touch(TouchAction.Down, 50, 50));
            // The small drift between down and up still counts as a click.
            listener.ProcessTouches(Touch(TouchAction.Up, 52, 51));

            listener.ProcessTouches(Touch(TouchAction.Down, 110, 50));
            listener.ProcessTouches(Touch(TouchAction.Move, 140, 52));
            // A 30 px move to the right inside the slide zone gives SlideRight.
            listener.ProcessTouches(Touch(TouchAction.Up, 140, 52));

            listener.ProcessTouches(Touch(TouchAction.Down, 300, 300));
            listener.ProcessTouches(Touch(TouchAction.Up, 300, 300));

            // The outside tap adds nothing, so exactly two actions arrive, in order.
            Assert.Equal(new[] { Click, SlideRight }, state.Actions);
        }
    }
}
