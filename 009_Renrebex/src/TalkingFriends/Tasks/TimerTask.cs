using System.Threading.Tasks;

namespace Renrebex.TalkingFriends.Tasks
{
    /// <summary>
    ///   Repeat timer task.
    /// </summary>
    public class TimerTask
    {
        /// <summary>
        /// started means RunLoop is active or about to start. completed asks the loop to stop after
        /// its current iteration.
        /// </summary>
        private bool started, completed;
        private object timerLock = new object();

        public event TimerTaskDelegate OnRun;

        /// <summary>
        /// <para>Completed flag.</para>
        /// <para>
        ///   <c>True</c> if the <see cref="Task"/> is <b>completed</b>; otherwise, <c>false</c>.
        /// </para>
        /// </summary>
        public bool Completed
        {
            get { return completed; }
            set { completed = value; }
        }
        
        /// <summary>
        /// Running flag.
        /// </summary>
        public bool Running
        {
          get { return started; }
        }

        private long delayMs = 100;

        /// <summary>
        /// <para>Time in <b>milliseconds</b> to wait between <see cref="OnRun"/> invocations.</para>
        /// <para>Value cannot be negative. Default value is <c>100</c>ms.</para>
        /// </summary>
        public long DelayMs
        {
            get { return delayMs; }
            set { delayMs = value; }
        }

        /// <summary>
        ///   Start <see cref="Task"/> task.
        /// </summary>
        public async void Start()
        {
            // Calling Start after Stop while the loop is still running clears completed and keeps
            // the same loop going, instead of starting a second one.
            lock (timerLock)
            {
                if (completed && started)
                {
                    completed = false;
                    return;
                }
                if (started) return;

                started = true;
            }
            // Outside the lock, but only the caller that set started can reach this line.
            completed = false;

            // async void: exceptions from OnRun come out of the awaited loop here and cannot be
            // caught by the caller.
            await Task.Run(RunLoop);
        }

        /// <summary>
        ///   Stop <see cref="Task"/> task.
        /// </summary>
        public void Stop()
        {
            lock (timerLock)
            {
                completed = true;
            }
        }

        /// <summary>
        /// OnRun is called once before the first delay. After Stop, one more OnRun may still fire
        /// before the loop checks completed.
        /// </summary>
        private async Task RunLoop()
        {
            while (true)
            {
                if (OnRun != null)
                {
                    OnRun(this);
                }

                lock (timerLock)
                {
                    if (Completed)
                    {
                        started = false;
                        return;
                    }
                }
                // The cast truncates to int, so DelayMs above int.MaxValue wraps around. A
                // negative result other than -1 makes Task.Delay throw.
                await Task.Delay((int) delayMs);
            }
        }
    }
}
