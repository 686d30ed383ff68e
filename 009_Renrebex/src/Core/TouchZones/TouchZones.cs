/*
 * Sends per-touch events through a singly linked chain of Gesture objects and recognizes clicks.
 * Gesture keeps per-touch state in arrays indexed by touchId, so each touchId must be below
 * TouchZone.MaxTouches, and it forwards every start, process and cancel call to next. ClickGesture
 * arms a click on the first Down and disarms it if the touch moves too far or lasts too long. It
 * raises Click on an armed Up or after a delayed check, raises Release otherwise, and asks its
 * zone to cancel the touch after a click.
 */
using System;
using Renrebex.Core.Utils;
using System.Threading.Tasks;

namespace Renrebex.Core.TouchZones
{
    public class Gesture
    {
        protected TouchZone zone;

        /// <summary>
        /// Next gesture in the chain; null ends the forwarding.
        /// </summary>
        internal Gesture next;

        /// <summary>
        /// Count of ProcessEvent calls per touch since the last start or cancel; ClickGesture reads
        /// 0 as "first event".
        /// </summary>
        protected int[] nEvents;
        protected int[] sx;
        protected int[] sy;

        public Gesture(TouchZone touchZone)
        {
            zone = touchZone;

            nEvents = new int[TouchZone.MaxTouches];
            sx = new int[TouchZone.MaxTouches];
            sy = new int[TouchZone.MaxTouches];
        }

        /// <summary>
        /// Start touch event
        /// </summary>
        public virtual void StartEvent(int touchId, TouchAction action, int x, int y)
        {
            // The counter is reset before forwarding, so each gesture in the chain resets its own
            // counter.
            nEvents[touchId] = 0;
            if (next != null)
            {
                next.StartEvent(touchId, action, x, y);
            }
        }

        /// <summary>
        /// Process touch event
        /// </summary>
        public virtual void ProcessEvent(int touchId, TouchAction action, int x, int y)
        {
            nEvents[touchId]++;
            if (next != null)
            {
                next.ProcessEvent(touchId, action, x, y);
            }
        }

        /// <summary>
        /// Cancle event without performing any processing
        /// </summary>
        public virtual void CancelEvent(int touchId)
        {
            // Forwards first and then resets this gesture's counter, so the cancel reaches the end
            // of the chain before this gesture clears its own state.
            if (next != null)
            {
                next.CancelEvent(touchId);
            }
            nEvents[touchId] = 0;
        }

        /// <summary>
        /// Cancel event by performing that last action
        /// </summary>
        public virtual void CancelEvent(int touchId, TouchAction action, int x, int y)
        {
            if (next != null)
            {
                next.CancelEvent(touchId, action, x, y);
            }
            nEvents[touchId] = 0;
        }
    }

    public class ClickGesture : Gesture
    {
        private const int ClickRangeMiliseconds = 100;
        /// <summary>
        /// 225 is 15 squared: a move of more than 15 units from the press point disarms the click;
        /// an offset of (10, 9) gives 181 and stays armed, while (12, 10) gives 244 and disarms.
        /// </summary>
        private const int ClickRangeSquare = 225;

        /// <summary>
        /// Press time per touch; 0 means no click is armed.
        /// </summary>
        protected long[] clickTime;

        protected EventHandler click;
        protected EventHandler release;

        public ClickGesture(TouchZone zone)
            : base(zone)
        {
            clickTime = new long[TouchZone.MaxTouches];
        }

        public event EventHandler Click
        {
            add { click += value; }
            remove { click -= value; }
        }

        public event EventHandler Release
        {
            add { release += value; }
            remove { release -= value; }
        }

        /// <summary>
        /// After the delay, fires Click only if the touch is still armed with the same press time,
        /// so a timer left over from an earlier press, or one for a disarmed touch, does nothing.
        /// </summary>
        private async void CheckClickAfterTimeout(int delay, int touchId)
        {
            long armedTime = clickTime[touchId];
            await Task.Delay(delay);
            if (clickTime[touchId] != 0 && clickTime[touchId] == armedTime)
            {
                if (click != null) click(this, EventArgs.Empty);
                zone.CancelEvent(touchId);
            }
        }

        public override void StartEvent(int touchId, TouchAction action, int x, int y)
        {
            clickTime[touchId] = 0;
            base.StartEvent(touchId, action, x, y);
        }

        public override void ProcessEvent(int touchId, TouchAction action, int x, int y)
        {
            // Only the first Down of a touch records its time and position.
            if (nEvents[touchId] == 0 && action == TouchAction.Down)
            {
                clickTime[touchId] = TimeUtils.CurrentMiliseconds();
                sx[touchId] = x;
                sy[touchId] = y;
            }

            long timeNow = TimeUtils.CurrentMiliseconds();
            int dx = sx[touchId] - x;
            int dy = sy[touchId] - y;
            if (dx * dx + dy * dy > ClickRangeSquare)
            {
                clickTime[touchId] = 0;
            }
            // A press held longer than 100 plus the zone's TriggerClickMiliseconds disarms; once
            // clickTime is 0, timeNow - 0 stays large, so the touch remains disarmed.
            if (timeNow - clickTime[touchId] > ClickRangeMiliseconds + zone.TriggerClickMiliseconds)
            {
                clickTime[touchId] = 0;
            }
            if (action == TouchAction.Up)
            {
                if (clickTime[touchId] != 0)
                {
                    if (click != null)
                    {
                        click(this, EventArgs.Empty);
                    }
                    zone.CancelEvent(touchId, action, x, y);
                }
                else
                {
                    if (release != null)
                    {
                        release(this, EventArgs.Empty);
                    }
                }
            }
            else if (clickTime[touchId] != 0)
            {
                // Any event other than Up while the touch is armed schedules a 200 ms check, so a
                // press that stays still can produce a click before it is released.
                CheckClickAfterTimeout(200, touchId);
            }

            // The base increment runs last, so the nEvents check above sees 0 on the touch's first
            // event.
            base.ProcessEvent(touchId, action, x, y);
        }

        public override void CancelEvent(int touchId)
        {
            clickTime[touchId] = 0;
            base.CancelEvent(touchId);
        }

        public override void CancelEvent(int touchId, TouchAction action, int x, int y)
        {
            if (release != null)
            {
                // Release is raised on every cancel that carries an action, even when no click was
                // pending.
                release(this, null);
            }
            clickTime[touchId] = 0;
            base.CancelEvent(touchId, action, x, y);
        }
    }
}
