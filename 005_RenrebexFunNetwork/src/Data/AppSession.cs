using System;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;

namespace Renrebex.FunNetwork.Data
{
    /// <summary>
    /// Numbers the app's sessions. Init starts one; every resume after a pause starts the next and
    /// reports how long the previous session ran and how long the app was paused. The number and
    /// the length of the last session survive a restart.
    /// </summary>
    public class AppSession
    {
        private const string Tag = "AppSession";

        private static readonly IsolatedStorageProperty<int> setting_SessionId = new IsolatedStorageProperty<int>("bqSessionId", 0);
        private static readonly IsolatedStorageProperty<long> setting_LastSessionDurationMs = new IsolatedStorageProperty<long>("bqLastSessionDurationMs", 0L);

        private readonly object Lock = new object();

        private DateTime sessionStart;
        private DateTime? pauseStart;

        /// <summary>
        /// previous session duration, pause duration, new session id
        /// </summary>
        public event Action<TimeSpan, TimeSpan, int> OnNewSession;

        public int SessionId { get; private set; }

        public void Init()
        {
            // The previous run's last session was stored when it paused.
            StartNewSession(TimeSpan.FromMilliseconds(setting_LastSessionDurationMs.Value), TimeSpan.Zero);
        }

        public void OnAppPause()
        {
            lock (Lock)
            {
                pauseStart = DateTime.UtcNow;
                setting_LastSessionDurationMs.Value = (long)(pauseStart.Value - sessionStart).TotalMilliseconds;
            }
        }

        public void OnAppResume()
        {
            TimeSpan sessionDuration;
            TimeSpan pauseDuration;
            lock (Lock)
            {
                // A resume without a pause continues the running session.
                if (pauseStart == null)
                {
                    return;
                }
                sessionDuration = pauseStart.Value - sessionStart;
                pauseDuration = DateTime.UtcNow - pauseStart.Value;
            }
            StartNewSession(sessionDuration, pauseDuration);
        }

        private void StartNewSession(TimeSpan previousSessionDuration, TimeSpan pauseDuration)
        {
            int sessionId;
            lock (Lock)
            {
                pauseStart = null;
                sessionStart = DateTime.UtcNow;
                sessionId = setting_SessionId.Value + 1;
                setting_SessionId.Value = sessionId;
                SessionId = sessionId;
            }
            Logger.DebugT(Tag, "New session {0} (previous lasted {1}, pause {2})", sessionId, previousSessionDuration, pauseDuration);

            var handler = OnNewSession;
            if (handler != null)
            {
                handler(previousSessionDuration, pauseDuration, sessionId);
            }
        }
    }
}
