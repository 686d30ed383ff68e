using Renrebex.Core.Gamelogic;

namespace Renrebex.Core.Animations
{
    /// <summary>
    /// Holds a single pose for a number of cycles, then, if its state is still current, fires
    /// Actions.IDLE so the state machine moves on.
    /// </summary>
    public class IdleAnimation : AnimationBase
    {

        private string animationName;
        private int animationFrame;

        private StateManager stateManager;
        private State state;
        private int waitFrameN = 0;
        private int waitFrames = 15;

        public IdleAnimation(StateManager stateManager, State state, string animation, int frame = 0, int waitFrames = 15) : base(animation)
        {
            animationName = animation;
            animationFrame = frame;
            this.state = state;
            this.stateManager = stateManager;
            killListener = false;
            Priority = AnimationPriority.IDLE;
            this.waitFrames = waitFrames;

            AddImagesFromAnimationNTimes(animationName, frame, 1);
        }

        public int WaitFrames
        {
            get {
                return waitFrames;
            }
            set {
                waitFrames = value;
            }
        }
        
        public override void OnEntry()
        {
            base.OnEntry();
            waitFrameN = 0;
        }
        
        /// <summary>
        /// Jumping back to frame 0 keeps the one-image animation from finishing until waitFrames
        /// cycles have passed; the counter is reset on entry, so a replay holds the pose again.
        /// </summary>
        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);

            waitFrameN++;
            if (waitFrameN < waitFrames)
            {
                JumpToFrame(0, false);
            }
        
        }
        
        public override void OnFinished()
        {
            base.OnFinished();
            // A state change during the wait leaves the new state alone.
            if (stateManager.CurrentState != state) {
                return;
            }
            stateManager.FireAction(Actions.IDLE);
        }
 
    }
}
