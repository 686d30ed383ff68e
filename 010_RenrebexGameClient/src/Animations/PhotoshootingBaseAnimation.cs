/*
 * Shared life cycle of the photoshoot animations. On entry it listens for info start and end
 * events and disables settings. Each cycle, it stops allowing preemption two cycles before
 * FlashFrame. At FlashFrame it raises Priority to the maximum, hides the scene buttons, shows the
 * overlay and starts stepping a PhotoEffect's opacity. On finishing it hides the overlay and moves
 * the state machine to a PhotoState for PhotoScene. On an exit without Ended it restores the
 * buttons and hides the overlay.
 */
using Renrebex.Core.Utils;
using Renrebex.GameClient.Scenes;
using Renrebex.Core.Animations;
using Renrebex.TalkingFriends.Events;
using Renrebex.Core.Superstars;
using Renrebex.GameClient.GameLogic;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml;

namespace Renrebex.GameClient.Animations
{
	public abstract class PhotoshootingBaseAnimation : BaseAnimation, IEventListener
	{
		private const int REQUEST_CODE = 666;

    private const int WAS_RECORDING = 1;
    private const int WILL_SHARE = 2;
    private const int CANCEL = 3;

		protected string StillPhotoAnimationName { get; set; }

		protected int FlashFrame { get; set; }
		protected PhotoScene PhotoScene { get; set; }
		private bool canPreempt = true;
		private PhotoEffect photoEffect;
		
		public override void OnEntry()
		{
			base.OnEntry();
      
			EventBus.Instance.AddListener(EventId.INFO_STARTING, this);
			EventBus.Instance.AddListener(EventId.INFO_ENDING, this);

			Main.Instance.DisableSettings();
		}

		public override void OnFinished()
		{
			base.OnFinished();
		  
			MainPage.Instance.SurfaceOverlay.Visibility = Visibility.Collapsed;

			StartPhotoActivity();
		}

		public override void OnExit()
		{
			base.OnExit();
			EventBus.Instance.RemoveListener(EventId.INFO_STARTING, this);
			EventBus.Instance.RemoveListener(EventId.INFO_ENDING, this);
			// Ended is false when the animation stopped early, for example through Quit on
			// INFO_STARTING, so the buttons and overlay changed at the flash are put back here.
			if (!Ended)
			{
				Main.Instance.SceneManager.BaseScene.SetButtonsVisible(true);
        Main.Instance.SceneManager.MainScene.SetButtonsVisible(true);
				MainPage.Instance.SurfaceOverlay.Visibility = Visibility.Collapsed;
			}
		}

    public override void OnCycle(int cycle)
    {
        base.OnCycle(cycle);

              if (cycle == (FlashFrame - 2))
              {
                  // From this cycle CanPreempt answers false for any animation; with FlashFrame =
                  // LastFrame - 2 in the subclasses, this is four frames before the last turntable
                  // frame.
                  canPreempt = false;
              }
              else if (cycle == FlashFrame)
              {
                  // Priority jumps from the 90 set in BaseAnimation to int.MaxValue at the flash.
                  Priority = int.MaxValue;

                  Main.Instance.SceneManager.BaseScene.SetButtonsVisible(false);
                  Main.Instance.SceneManager.MainScene.SetButtonsVisible(false);

                  MainPage.Instance.SurfaceOverlay.Visibility = Visibility.Visible;

                  photoEffect = new PhotoEffect();
              }
              else
              {
                  int lastCycle = LastFrame;

              }

		      // photoEffect stays null until FlashFrame, so the overlay opacity follows
		      // PhotoEffect's frame curve from the flash cycle on. This instance is separate from
		      // the one each subclass passes to SetEffect.
		      if (photoEffect != null)
		      {
		          photoEffect.NextEffectFrame();
		          MainPage.Instance.SurfaceOverlay.Background.Opacity = photoEffect.Opacity;
		      }

	  }

	  public override bool CanPreempt(BaseAnimation animation)
	  {
      return canPreempt;
	  }

	  public override BaseAnimation GetAnimation()
	  {
      return null;

	  }

	  // Handle showing info.
		public void InfoStarting()
		{
			Quit();
		}

		// Implementation of IEventListener interface.
		void IEventListener.OnEvent(int eventId, object eventData)
		{
			switch (eventId)
			{
			  case EventId.INFO_STARTING:
				  InfoStarting();
				  break;
			  case EventId.INFO_ENDING:
				  // Clears the photo UI of both subclasses, whichever one is running.
				  MainPage.Instance.PhotoshootingTextBox.IsEnabled = false;
				  MainPage.Instance.PhotoshootingAssTextBox.IsEnabled = false;

				  MainPage.Instance.PhotoshootingCanvas.Visibility = Visibility.Collapsed;
				  MainPage.Instance.PhotoshootingTextBox.Visibility = Visibility.Collapsed;
				  MainPage.Instance.PhotoshootingAssTextBox.Visibility = Visibility.Collapsed;

				  break;
			}
		}

   

		private void StartPhotoActivity()
		{
            // PhotoState enters the scene and fires START, and returns MainState when it gets
            // STOP.
            Main.Instance.StateManager.ChangeState(new PhotoState(PhotoScene));
		}


	}
}
