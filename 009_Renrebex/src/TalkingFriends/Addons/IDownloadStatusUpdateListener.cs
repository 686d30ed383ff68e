/*
 * Callbacks that follow a download through start, pending, progress changes with an extracting
 * flag, finish, cancel and error.
 */
using System;

namespace Renrebex.TalkingFriends.Addons
{
    public interface IDownloadStatusUpdateListener
    {
        void OnStarted();

        void OnPending();

        void OnProgressChange(int progress, bool extracting);

        void OnFinished();

        void OnCanceled();

        void OnError(Exception e);
    }
}
