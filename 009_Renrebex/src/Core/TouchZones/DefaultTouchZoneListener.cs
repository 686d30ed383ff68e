/*
 * Turns pointer events raised on a root element into TouchPoint lists and routes each point to a
 * TouchZone from the manager. The pointer handlers call CreateTouchPoints, which swaps the
 * platform pointer id for a small slot index kept in static tables. They then call ProcessTouches,
 * which hit-tests the zones and records in currentTouchZones which zone each slot is in. Zones get
 * start, process and cancel calls as a touch enters, moves within or leaves them.
 * StartDispatchingTouches attaches the handlers, and StopDispatchingTouches detaches them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlatformPCL.Display;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;
using Renrebex.Utils;

namespace Renrebex.Core.TouchZones
{
    public class DefaultTouchZoneListener
    {
        /// <summary>
        /// Zones are tested in list order, and the first enabled zone containing a point wins, so
        /// earlier entries take overlapping areas.
        /// </summary>
        protected List<TouchZone> touchZones;
        protected TouchZoneManager touchZoneManager;

        /// <summary>
        /// Indexed by slot id. Holds the zone each active touch was last routed to, or null when
        /// the touch is in no zone.
        /// </summary>
        protected TouchZone[] currentTouchZones;

        /// <summary>
        /// The element the handlers are attached to. Pointer positions are read relative to it.
        /// </summary>
        FrameworkElement element;

        public DefaultTouchZoneListener(TouchZoneManager manager, FrameworkElement rootElement)
        {
            this.element = rootElement;
            this.currentTouchZones = new TouchZone[TouchZone.MaxTouches];
            this.touchZoneManager = manager;
            this.touchZones = touchZoneManager.TouchZoneCollection;
        }

        /// <summary>
        /// Routes each point to one zone. A focused zone on the manager takes every point, whatever
        /// its position or Enabled flag; otherwise the zones are hit-tested in list order.
        /// Coordinates passed to ProcessEvent and CancelEvent are made relative to the zone's
        /// Bounds: a point at (150, 80) over a zone at X=100, Y=50 arrives as (50, 30).
        /// </summary>
        public void ProcessTouches(List<TouchPoint> points)
        {
            // Serializes calls, since currentTouchZones is read and written across several steps
            // for each point.
            lock (this)
            {
                int i, rpSize;

                for (i = 0, rpSize = points.Count; i < rpSize; i++)
                {
                    TouchPoint rp = points[i];
                    int id = rp.Id;

                    // Ids at or above MaxTouches have no entry in currentTouchZones and are
                    // skipped.
                    if (id < currentTouchZones.Length)
                    {
                        int x = rp.Position.X;
                        int y = rp.Position.Y;

                        bool collissionFound = false;

                        // The focused path leaves currentTouchZones unchanged and counts as a hit,
                        // so the cancel step below does not fire.
                        if (touchZoneManager.FocusedZone != null)
                        {
                            TouchZone tz = touchZoneManager.FocusedZone;
                            touchZoneManager.FocusedZone.ProcessEvent(id, rp.Action, x - tz.Bounds.X, y - tz.Bounds.Y);
                            collissionFound = true;
                        }
                        else
                        {
                            int j, n;
                            for (j = 0, n = this.touchZones.Count; j < n; ++j)
                            {
                                TouchZone touchZone = touchZones[j];
                                if (!touchZone.Enabled)
                                {
                                    continue;
                                }

                                if (touchZone.Bounds.Contains(rp.Position))
                                {
                                    // When the touch moves into a different zone, the new zone
                                    // gets StartEvent first and then the previous zone gets
                                    // CancelEvent. Staying in the same zone skips both calls.
                                    if (touchZone != currentTouchZones[id])
                                    {
                                        touchZone.StartEvent(id, rp.Action, x, y);

                                        if (currentTouchZones[id] != null)
                                        {
                                            TouchZone tzPrev = currentTouchZones[id];
                                            tzPrev.CancelEvent(id, rp.Action, x - tzPrev.Bounds.X, y - tzPrev.Bounds.Y);
                                        }
                                    }

                                    currentTouchZones[id] = touchZone;
                                    touchZone.ProcessEvent(id, rp.Action, x - touchZone.Bounds.X, y - touchZone.Bounds.Y);
                                    collissionFound = true;
                                    // Only the first matching zone receives the point.
                                    break;
                                }
                            }
                        }
                        // The touch has left every zone, so the zone it was in is cancelled and
                        // forgotten.
                        if (!collissionFound && currentTouchZones[id] != null)
                        {
                            TouchZone touchZone = currentTouchZones[id];
                            touchZone.CancelEvent(id, rp.Action, x - touchZone.Bounds.X, y - touchZone.Bounds.Y);
                            currentTouchZones[id] = null;
                        }
                        
                        // Clearing the entry on Up means the next touch that reuses this slot
                        // starts fresh instead of inheriting the old zone.
                        if (rp.Action == TouchAction.Up)
                        {
                            if (currentTouchZones[id] != null)
                            {
                                currentTouchZones[id] = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pointers that are not in contact, such as a hovering mouse, are ignored.
        /// </summary>
        private void ProcesTouchPressed(object sender, PointerRoutedEventArgs e)
        {
            if (!e.Pointer.IsInContact)
            {
                return;
            }
            ProcessTouches(CreateTouchPoints(TouchAction.Down, e.GetCurrentPoint(element)));
        }

        private void ProcessPointerMoved(object sender, PointerRoutedEventArgs e)
        {
            if (!e.Pointer.IsInContact)
            {
                return;
            }
            ProcessTouches(CreateTouchPoints(TouchAction.Move, e.GetCurrentPoint(element)));
        }

        /// <summary>
        /// Leaving the element counts as a release, so the touch's zone entry and its slot are both
        /// freed.
        /// </summary>
        private void ProcessPointerExit(object sender, PointerRoutedEventArgs e)
        {
            ProcessTouches(CreateTouchPoints(TouchAction.Up, e.GetCurrentPoint(element)));
        }

        private void ProcessCaptureLost(object sender, PointerRoutedEventArgs e)
        {
            ProcessTouches(CreateTouchPoints(TouchAction.Up, e.GetCurrentPoint(element)));
        }

        private void ProcessCanceled(object sender, PointerRoutedEventArgs e)
        {
            ProcessTouches(CreateTouchPoints(TouchAction.Up, e.GetCurrentPoint(element)));
        }

        private void ProcessTouchReleased(object sender, PointerRoutedEventArgs e)
        {
            ProcessTouches(CreateTouchPoints(TouchAction.Up, e.GetCurrentPoint(element)));
        }
        
        /// <summary>
        /// These tables are static, so all listeners share one slot table. Entry j holds the
        /// platform pointer id using slot j, or -1 when the slot is free, and idMapping is its
        /// inverse.
        /// </summary>
        private static int[] slots = new int[TouchZone.MaxTouches];
        private static Dictionary<int, int> idMapping = new Dictionary<int, int>();

        /// <summary>
        /// Resets every slot to free. Then, on the main thread, it removes and re-adds each
        /// handler, so calling it twice does not subscribe twice.
        /// </summary>
        public void StartDispatchingTouches()
        {
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = -1;
            }

            CommonUtils.RunOnMainThreadAsync(() =>
            {
                element.PointerPressed -= ProcesTouchPressed;
                element.PointerReleased -= ProcessTouchReleased;
                element.PointerExited -= ProcessPointerExit;
                element.PointerCaptureLost -= ProcessCaptureLost;
                element.PointerCanceled -= ProcessCanceled;
                element.PointerMoved -= ProcessPointerMoved;

                element.PointerPressed += ProcesTouchPressed;
                element.PointerReleased += ProcessTouchReleased;
                element.PointerExited += ProcessPointerExit;
                element.PointerCaptureLost += ProcessCaptureLost;
                element.PointerCanceled += ProcessCanceled;
                element.PointerMoved += ProcessPointerMoved;
            });
        }

        /// <summary>
        /// Detaches the handlers on the main thread. The slot tables are left unchanged.
        /// </summary>
        public void StopDispatchingTouches()
        {
            CommonUtils.RunOnMainThreadAsync(() =>
            {
                element.PointerExited -= ProcessPointerExit;
                element.PointerPressed -= ProcesTouchPressed;
                element.PointerReleased -= ProcessTouchReleased;
                element.PointerCaptureLost -= ProcessCaptureLost;
                element.PointerCanceled -= ProcessCanceled;
                element.PointerMoved -= ProcessPointerMoved;
            });
        }

        /// <summary>
        /// The casts truncate toward zero, so (12.9, -0.5) becomes (12, 0).
        /// </summary>
        private static Point ConvertPoint(Windows.Foundation.Point point)
        {
            Point rPoint = new Point
            {
                X = (int) point.X, 
                Y = (int) point.Y
            };
            return rPoint;
        }

        private static TouchPoint ConvertToTouchPoint(Windows.UI.Input.PointerPoint pointerPoint, TouchAction action)
        {
            TouchPoint rPoint = new TouchPoint
            {
                Id = (int) pointerPoint.PointerId,
                Action = action,
                Position = ConvertPoint(pointerPoint.Position)
            };
            return rPoint;
        }

        /// <summary>
        /// Builds a one-element list. On Down or Move, an unmapped pointer gets the lowest free
        /// slot, the point's Id becomes that slot, and Up frees the slot. For example, pointers 7
        /// and 12 pressed while all slots are free get ids 0 and 1; releasing 7 frees slot 0 for
        /// the next press. When no slot is free, the point keeps the platform pointer id.
        /// </summary>
        private static List<TouchPoint> CreateTouchPoints(TouchAction action, Windows.UI.Input.PointerPoint pointerPoint)
        {
            List<TouchPoint> points = new List<TouchPoint>();

            int pointerId = (int) pointerPoint.PointerId;

            if (action == TouchAction.Down || action == TouchAction.Move)
            {
                if (!idMapping.ContainsKey(pointerId))
                {
                    for (int j = 0; j < slots.Length; j++)
                    {
                        if (slots[j] == -1)
                        {
                            slots[j] = pointerId;
                            idMapping[pointerId] = j;
                            break;
                        }
                    }
                }
            }

            TouchPoint point = ConvertToTouchPoint(pointerPoint, action);
            points.Add(point);

            if (idMapping.ContainsKey(pointerId))
            {
                int newId = idMapping[pointerId];
                point.Id = newId;
                if (action == TouchAction.Up)
                {
                    slots[idMapping[pointerId]] = -1;
                    idMapping.Remove(pointerId);
                }
            }
            return points;
        }
    }
}
