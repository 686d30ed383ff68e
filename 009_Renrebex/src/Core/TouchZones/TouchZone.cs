/*
 * A rectangular hit area that forwards touch events to an optional chain of Gesture objects. A
 * listener checks Bounds and Enabled, then calls StartEvent, ProcessEvent and CancelEvent. Each of
 * these does nothing when no gesture is set.
 */
using PlatformPCL.Display;

namespace Renrebex.Core.TouchZones
{
    public class TouchZone
    {
        /// <summary>
        /// Sets the size of the listener's per-touch tables, so touch ids routed here are slot
        /// indices below this value.
        /// </summary>
        public const int MaxTouches = 10;
        public const int DefaultTriggerMiliseconds = 200;

        protected Gesture gesture;
        
        public TouchZone() : this(null, DefaultTriggerMiliseconds) { }

        public TouchZone(Gesture gesture) : this(gesture, DefaultTriggerMiliseconds) { }

        /// <summary>
        /// Zones start enabled, and the trigger time cannot be changed after construction.
        /// </summary>
        public TouchZone(Gesture gesture, int triggerClickMiliseconds)
        {
            Enabled = true;
            this.gesture = gesture;
            TriggerClickMiliseconds = triggerClickMiliseconds;
        }

        public int TriggerClickMiliseconds { get; private set; }

        /// <summary>
        /// Used for hit-testing. The listener subtracts its X and Y from touch coordinates before
        /// ProcessEvent and CancelEvent calls.
        /// </summary>
        public Rectangle Bounds { get; set; }

        public bool Enabled { get; set; }

        internal void StartEvent(int touchId, TouchAction action, int x, int y)
        {
            if (gesture == null)
            {
                return;
            }
            gesture.StartEvent(touchId, action, x, y);
        }

        internal void ProcessEvent(int touchId, TouchAction action, int x, int y)
        {
            if (gesture == null)
            {
                return;
            }
            gesture.ProcessEvent(touchId, action, x, y);
        }

        internal void CancelEvent(int touchId)
        {
            if (gesture == null)
            {
                return;
            }
            gesture.CancelEvent(touchId);
        }

        internal void CancelEvent(int touchId, TouchAction action, int x, int y)
        {
            if (gesture == null)
            {
                return;
            }
            gesture.CancelEvent(touchId, action, x, y);
        }

        /// <summary>
        /// Appends to a singly linked list through next. The first gesture becomes the head, and
        /// later ones are attached after the current tail.
        /// </summary>
        public void AddGesture(Gesture gesture)
        {
            if (this.gesture == null)
            {
                this.gesture = gesture;
                return;
            }

            Gesture tmp = this.gesture;

            while (tmp.next != null)
            {
                tmp = tmp.next;
            }
            tmp.next = gesture;
        }
    }
}
