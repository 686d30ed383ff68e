using Renrebex.Core;
using Renrebex.Core.Animations;
using Renrebex.Core.Superstars;
using Renrebex.Core.Utils;
using Renrebex.GameClient.GameLogic;

namespace Renrebex.GameClient.Animations
{
  /// <summary>
  /// Base for animations that record themselves in MainState as the current animation and track
  /// play requests.
  /// </summary>
  public abstract class BaseAnimation : SuperstarAnimation
  {
    public abstract BaseAnimation GetAnimation();

    protected int PlaysRequested { get; set; }
    protected bool HasFinished { get; set; }

    public BaseAnimation()
    {
      Priority = 90;
    }

    public override void OnEntry()
    {
      base.OnEntry();

      MainState.SetCurrentAnimation(this);
    }

    // Called by the state machine.
    public override bool PlayAnimation() 
    {
      // Only the first request may start playback. Later requests return false until the counter
      // is reset.
      if (PlaysRequested++ == 0)
      {
        if (MainState.CanPlay(this))
        {
          var playCalled = base.PlayAnimation();
          if (!playCalled)
          {
            // A refused start resets the counter, so a later request can try again.
            PlaysRequested = 0;
          }
          return playCalled;
        }
        else
        {
          return false;
        }
      }

      return false;
    }

    public override void OnExit()
    {
      base.OnExit();

      HasFinished = true;

      // The current animation is cleared only when it ended normally.
      if (Ended)
      {
        MainState.ResetCurrentAnimation(this);
      }
    }

    public override void OnRefuse()
    {
      base.OnRefuse();

      HasFinished = true;
    }

    // Called after our setting the current animation in the state.
    public void CantPlay()
    {
      // If this method gets called more than once, it means our animation is grabbing the 
      // main state, but never getting put in place on the sceen. If this happens it will
      // put the game to a permanent sleep. To prevent this HasFinished is set here.

      if (PlaysRequested >= 1)
      {
        HasFinished = true;

        // Set the counter back to zero, so that PlayAnimation() doesn't stop the animation
        // When we'll push it back to the queue.
        PlaysRequested = 0;
      }
    }

    /// <summary>
    /// By default any animation may preempt this one.
    /// </summary>
    public virtual bool CanPreempt(BaseAnimation animation)
    {
      return true;
    }
  }
}
