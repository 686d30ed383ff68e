/*
 * Callbacks for a task's start, cancel, finish with a T result, and error.
 */
using System;

namespace Renrebex.TalkingFriends.Tasks
{
    public interface ITaskFeedback<T>
    {
        void OnStart();

        void OnCancel();

        void OnFinish(T result);

        void OnError(Exception e);
    }
}
