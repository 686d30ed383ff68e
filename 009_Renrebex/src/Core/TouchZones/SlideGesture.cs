/*
 * Turns per-pointer touch movement into slide directions. Once a pointer moves more than 20 units
 * from its anchor along its dominant axis, it reports Right/Left to the X listeners or Up/Down to
 * the Y listeners, cancels the touch in the zone and re-anchors at that point; a release reports
 * None. Without a tickle listener each direction is delivered at once. With one, events are
 * queued: a second non-None event matching the queued head fires the tickle instead, while a lone
 * event is delivered only after a 200 ms delay via ProcessQueue.
 */
using System;
using System.Collections.Generic;
using Renrebex.Core.Utils;
using System.Threading.Tasks;

namespace Renrebex.Core.TouchZones {
	public class SlideGesture : Gesture {
		
		
		/// <summary>
		/// Movement must strictly exceed these distances from the anchor, so a 20-unit move is
		/// ignored and 21 counts.
		/// </summary>
		private static int XSLIDE = 20;
		private static int YSLIDE = 20;

		/// <summary>
		/// Window in milliseconds: the delay before a lone event is delivered, and twice this is
		/// the longest gap still paired for a tickle.
		/// </summary>
		private static int TICKLE_DELTA_MILLIS = 200;

		private class SlideGestureEvent {
			public SlideDirection Direction;

			public long Time;

			public SlideGestureEvent(SlideDirection direction) : this(direction, TimeUtils.CurrentTimeMillis()) {
			}
			
			public SlideGestureEvent(SlideDirection direction, long time) {
				this.Direction = direction;
				this.Time = time;
			}
		}

		protected SlideGestureDelegate listenerX;

		public event SlideGestureDelegate ListenerX {
			add {
				listenerX += value;
			}
			remove {
				listenerX -= value;
			}
		}

		protected SlideGestureDelegate listenerY;

		public event SlideGestureDelegate ListenerY {
			add {
				listenerY += value;
			}
			remove {
				listenerY -= value;
			}
		}

		protected EventHandler tickleListener;

		public event EventHandler TickleListener {
			add {
				tickleListener += value;
			}
			remove {
				tickleListener -= value;
			}
		}

		/// <summary>
		/// Used only while a tickle listener is attached; each new event is compared with the head.
		/// </summary>
		private LinkedList<SlideGestureEvent> events = new LinkedList<SlideGestureEvent>();

		/// <summary>
		/// Lone events queued within 200 ms after this time are dropped by ProcessQueue.
		/// </summary>
		private long lastTickleMillis;

		/// <summary>
		/// When true, a direction equal to the previous one is not reported again until the
		/// direction changes or resets to None.
		/// </summary>
		private bool onlyTriggerOnDirectionChange = true;

		public bool OnlyTriggerOnDirectionChange {
			get {
				return onlyTriggerOnDirectionChange;
			}

			set {
				onlyTriggerOnDirectionChange = value;
			}
		}
		
		public SlideGesture(TouchZone tz) : this(tz, true) {
		}

		public SlideGesture(TouchZone tz, bool onlyTriggerOnDirectionChange) : base(tz) {
			this.onlyTriggerOnDirectionChange = onlyTriggerOnDirectionChange;
		}

		private SlideDirection currentDirection;

		public SlideDirection CurrentDirection {
			get {
				return currentDirection;
			}
		}

		private SlideDirection previousDirection;

		public SlideDirection PreviousDirection {
			get {
				return previousDirection;
			}
		}

		/// <summary>
		/// Fire-and-forget; each queued event starts one, so several can be pending, and the first
		/// that finds the head at least 200 ms old delivers it and clears the queue.
		/// </summary>
		private async void EngageTimeout() {
			await Task.Delay(SlideGesture.TICKLE_DELTA_MILLIS);
			long currTime = TimeUtils.CurrentTimeMillis();

			ProcessQueue(currTime);
		}

		private bool TriggerEvent(SlideDirection direction) {
			if (onlyTriggerOnDirectionChange && direction == previousDirection) {
				return false;
			}

			return true;
		}
		
		private void AddEvent(SlideGestureEvent slideGesture) {

			if (tickleListener == null) {
				ExecuteEvent(slideGesture);
				return;
			}

			// maybe tickle
			if (events.Count > 0) {
				SlideGestureEvent prev = events.First.Value;

				// 1. two gestures in a row, same direction
				if (slideGesture.Direction == prev.Direction) {

					// Two Nones in a row, such as two releases, match but neither tickle nor get
					// queued.
					if (slideGesture.Direction != SlideDirection.None) {
						events.Clear();
						
						lastTickleMillis = slideGesture.Time;
						tickleListener(this, EventArgs.Empty);
					}

					return;
				}

				// 2. delta time between gestures too large
				if ((slideGesture.Time - prev.Time) > (2 * TICKLE_DELTA_MILLIS)) {
					events.RemoveFirst();
				}
			}

			events.AddLast(slideGesture);

			EngageTimeout();
		}

		private void ProcessQueue(long tm) { 

			if (events.Count == 0) {
				return;
			}
			SlideGestureEvent queueFirst = events.First.Value;

			// maybe treat this gesture as single gesture
			// build in delay to prevent these gestures from beign triggered multiple times
			if (tm - queueFirst.Time >= TICKLE_DELTA_MILLIS) {

				events.Clear();

				// Example: tickle at 1000 ms and head at 1150 ms gives 150, not over 200, so the
				// slide that finished the tickle is not also reported singly.
				if (queueFirst.Time - lastTickleMillis > TICKLE_DELTA_MILLIS) {
					ExecuteEvent(queueFirst);
				}
			}
		}

		private void ExecuteEvent(SlideGestureEvent gestureEvent) {
			switch (gestureEvent.Direction) {
				case SlideDirection.Up: {
					if (listenerY != null) {
						listenerY(SlideDirection.Up);
					}
					break;
				}
				case SlideDirection.Down: {
					if (listenerY != null) {
						listenerY(SlideDirection.Down);
					}
					break;
				}
				case SlideDirection.Right: {
					if (listenerX != null) {
						listenerX(SlideDirection.Right);
					}
					break;
				}
				case SlideDirection.Left: {
					if (listenerX != null) {
						listenerX(SlideDirection.Left);
					}
					break;
				}
				// None goes to both axes so each listener can clear its state.
				case SlideDirection.None: {
					if (listenerX != null) {
						listenerX(SlideDirection.None);
					}
					if (listenerY != null) {
						listenerY(SlideDirection.None);
					}
					break;
				}
				default: break;
			}
		}

		private void ResetState() {
			if (listenerX != null) {
				listenerX(SlideDirection.None);
			}
			// Skips the Y call when both fields hold the same delegate, so it is not told twice.
			if (listenerX != listenerY && listenerY != null) {
				listenerY(SlideDirection.None);
			}
			this.previousDirection = this.currentDirection = SlideDirection.None;
		}

		public override void StartEvent(int touchId, TouchAction action, int x, int y) {
			base.StartEvent(touchId, action, x, y);
		}

		public override void ProcessEvent(int pid, TouchAction action, int x, int y) {

			// The pointer's first event sets the anchor that all differences are measured from.
			if (nEvents[pid] == 0) {
				sx[pid] = x;
				sy[pid] = y;
			}

			if (action != TouchAction.Up) {

				int diffX = x - sx[pid];
				int diffY = y - sy[pid];

				// Ties go to the vertical branch; positive Y maps to Up.
				if (Math.Abs(diffX) > Math.Abs(diffY)) {
					// left/right
					if (diffX > XSLIDE) {
						currentDirection = SlideDirection.Right;

						// execute?
						if (TriggerEvent(currentDirection)) {
							AddEvent(new SlideGestureEvent(currentDirection));

							// Cancelling and re-anchoring makes the next slide start from this
							// point, so one long drag can yield several slides.
							this.zone.CancelEvent(pid);

							sx[pid] = x;
							sy[pid] = y;
						}
					} else if (diffX < -XSLIDE) {
						currentDirection = SlideDirection.Left;
						// Send left event
						// execute?
						if (TriggerEvent(currentDirection)) {
							AddEvent(new SlideGestureEvent(currentDirection));

							this.zone.CancelEvent(pid);

							sx[pid] = x;
							sy[pid] = y;
						}
					}
				} else {
					// up/down
					if (diffY > YSLIDE) {
						// Send up event
						currentDirection = SlideDirection.Up;

						// execute?
						if (TriggerEvent(currentDirection)) {
							AddEvent(new SlideGestureEvent(currentDirection));

							this.zone.CancelEvent(pid);

							sx[pid] = x;
							sy[pid] = y;
						}
					} else if (diffY < -YSLIDE) {
						// Send down event
						currentDirection = SlideDirection.Down;

						// execute?
						if (TriggerEvent(currentDirection)) {
							AddEvent(new SlideGestureEvent(currentDirection));

							this.zone.CancelEvent(pid);

							sx[pid] = x;
							sy[pid] = y;
						}
					}
				}
			} else {
				// A release always queues None, regardless of the direction-change filter.
				currentDirection = SlideDirection.None;
				AddEvent(new SlideGestureEvent(currentDirection));
			}
			base.ProcessEvent(pid, action, x, y);

			// Updated after the checks so TriggerEvent compares against the direction from the
			// previous move.
			previousDirection = currentDirection;
		}
		
		public override void CancelEvent(int pid, TouchAction action, int x, int y) {
			base.CancelEvent(pid, action, x, y);
			// Resetting both directions to None lets the next slide pass the direction-change
			// filter.
			ResetState();
			if (listenerX != null) {
				listenerX(SlideDirection.None);
			}
			if (listenerX != listenerY && listenerY != null) {
				listenerY(SlideDirection.None);
			}
		}
	}
}
