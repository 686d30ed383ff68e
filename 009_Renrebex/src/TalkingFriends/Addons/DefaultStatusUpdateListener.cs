/*
 * Turns the download callbacks for one add-on into changes to its State and InstallProgress, and
 * announces each change as an ADDONS_CHANGED event that carries the add-on and its previous state.
 * OnStarted or OnPending begin a run, and OnProgressChange reports progress with throttled events.
 * OnFinished, OnCanceled and OnError end the run and set IsFinished. Events are queued to the main
 * thread without waiting, so handlers run after the callback has returned.
 */
using System;
using System.Collections.Generic;
using Renrebex.TalkingFriends.Events;
using Renrebex.Utils;
using Renrebex.WinUtils.Log;

namespace Renrebex.TalkingFriends.Addons
{
    public class DefaultStatusUpdateListener : IDownloadStatusUpdateListener
    {
        const String TAG = "DefaultStatusUpdateListener";

        private AddOn addOn;

        /// <summary>
        /// Starts at int.MinValue so that, for a positive tick count, the first progress call
        /// passes the 250 ms throttle: 5000 minus -2147483648 is far above 250.
        /// </summary>
        private long lastEventFiredTicks = int.MinValue;

        public bool IsFinished { get; private set; }

        public DefaultStatusUpdateListener(AddOn addOn)
        {
            this.addOn = addOn;
        }

        public void OnStarted()
        {
            // IsFinished is cleared only here, not in OnPending.
            IsFinished = false;
            Logger.DebugT(TAG, "Add-on " + addOn.Id + " started installing");
            AddOnState prevState = addOn.State;
            addOn.State = AddOnState.DOWNLOADING;
            addOn.InstallProgress = 0;
            FireChangeEvent(addOn, prevState);
        }

        public void OnPending()
        {
            Logger.DebugT(TAG, "Add-on " + addOn.Id + " pending");
            AddOnState prevState = addOn.State;
            addOn.State = AddOnState.PENDING_INSTALL;
            addOn.InstallProgress = 0;
            FireChangeEvent(addOn, prevState);
        }

        public void OnProgressChange(int progress, bool extracting)
        {
            AddOnState prevState = addOn.State;
            addOn.State = extracting ? AddOnState.EXTRACTING : AddOnState.DOWNLOADING;
            addOn.InstallProgress = progress;
            long now = Environment.TickCount;
            // State and progress change on every call, but an event fires at most once per 250 ms.
            // With calls 100 and 300 ms after the last event, only the 300 ms call fires, and its
            // prevState comes from the skipped update.
            if (now - lastEventFiredTicks > 250)
            {
                lastEventFiredTicks = Environment.TickCount;
                FireChangeEvent(addOn, prevState);
            }
        }

        public void OnFinished()
        {
            IsFinished = true;
            Logger.DebugT(TAG, "Add-on " + addOn.Id + " finished installing");
            AddOnState prevState = addOn.State;
            addOn.State = AddOnState.READY;
            addOn.InstallProgress = 100;
            FireChangeEvent(addOn, prevState);
        }

        public void OnCanceled()
        {
            IsFinished = true;
            Logger.InfoT(TAG, "Canceled installing add-on " + addOn.Id);
            AddOnState prevState = addOn.State;
            // Moves State back from the in-progress value to one that matches what is actually
            // installed. InstallProgress keeps its last value.
            AddonInfoState state = addOn.AddonInfoState;
            switch (state)
            {
                case AddonInfoState.Installed:
                    addOn.State = AddOnState.READY;
                    break;
                case AddonInfoState.InstalledButUpdatable:
                    addOn.State = AddOnState.TO_UPDATE;
                    break;
                case AddonInfoState.NotInstalled:
                    addOn.State = AddOnState.BOUGHT_NOT_INSTALLED;
                    break;
                // Any other install state throws after IsFinished is already set. State is left
                // unchanged and no event fires.
                default:
                    throw new InvalidOperationException("Unkown install state " + state + " of add-on " + addOn);
            }
            FireChangeEvent(addOn, prevState);
        }

        public void OnError(Exception e)
        {
            IsFinished = true;
            Logger.ErrorT(TAG, e, "Error installing add-on " + addOn.Id);
            AddOnState prevState = addOn.State;
            // InstallProgress is left at its last reported value, and the exception is kept on the
            // add-on.
            addOn.State = AddOnState.INSTALL_ERROR;
            addOn.InstallError = e;
            FireChangeEvent(addOn, prevState);
        }

        private static void FireChangeEvent(AddOn addOn, AddOnState prevState)
        {
            // Wraps the single change in a one-element list and queues the event to the main
            // thread without waiting for it.
            CommonUtils.RunOnMainThreadAsync(() => EventBus.Instance.FireEvent(CommonEvents.ADDONS_CHANGED, new List<AddOnChangeEvent> { new AddOnChangeEvent(addOn, prevState) }));
        }
    }
}
