using PlatformPCL.Display;

namespace Renrebex.Core.TouchZones
{
    /*
     * Tracks pointer movement of the first touch within a touch zone
     */
    public class TrackGesture : Gesture
    {
        private bool tracking;			// Indicates track gesture has started

        /*
         * Event raised when track gesture starts.
         * x and y indicate the initial track point.
         */
        public event TrackStartDelegate TrackStart;

        /*
         * Event raised for each tracked point.
         * Returning false cancels the gesture.
         */
        public event TrackDelegate Track;

        /*
         * Event raised when track gesture stops.
         */
        public event TrackStopDelegate TrackStop;

        public TrackGesture(TouchZone tz) : base(tz) {
        }

        public override void ProcessEvent(int touchId, TouchAction action, int x, int y) {
            if(touchId != 0) {
                base.ProcessEvent(touchId, action, x, y);
                return ;
            }

            // TrackStart fires once, on the first event seen while not tracking, whatever that
            // event's action is.
            if(!tracking) {
                tracking = true;
                if(TrackStart != null) {
                    TrackStart(x, y);
                }
            }
            // Lifting the finger and a Track handler returning false both end the gesture through
            // the zone, which ends up raising TrackStop.
            if (action == TouchAction.Up) {
                zone.CancelEvent(touchId, action, x, y);
            } else if(Track != null && Track(x, y) == false) {    // is track event fired, and returned false
                zone.CancelEvent(touchId, action, x, y);
            } 

            base.ProcessEvent(touchId, action, x, y);
        }

        public override void CancelEvent(int touchId)
        {
            // Both cancel paths reset tracking before raising TrackStop, so the next touch starts
            // a new track.
            if(touchId == 0) {
                tracking = false;
                if(TrackStop != null) {
                    TrackStop();
                }
            }

            base.CancelEvent(touchId);
        }

        public override void CancelEvent (int touchId, TouchAction action, int x, int y)
        {
            if(touchId == 0) {
                tracking = false;
                if(TrackStop != null) {
                    TrackStop();
                }
            }
            base.CancelEvent (touchId, action, x, y);
        }
    }
}
