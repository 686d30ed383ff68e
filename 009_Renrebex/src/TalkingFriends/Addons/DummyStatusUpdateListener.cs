/*
 * Ignores all six download callbacks. The gift factory falls back to this listener when no other
 * is supplied, so those status reports are discarded.
 */
using System;

namespace Renrebex.TalkingFriends.Addons
{
    public class DummyStatusUpdateListener : IDownloadStatusUpdateListener
    {
        public void OnStarted()
        {
        }

        public void OnPending()
        {
        }

        public void OnProgressChange(int progress, bool extracting)
        {
        }

        public void OnFinished()
        {
        }

        public void OnCanceled()
        {
        }

        public void OnError(Exception e)
        {
        }
    }
}
