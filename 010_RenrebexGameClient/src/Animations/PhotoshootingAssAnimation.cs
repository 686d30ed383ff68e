/*
 * Builds the variant photoshoot from the "ass" turntable and the fixed still "still_photo_ass", in
 * the same way as PhotoshootingAnimation. It differs in three ways: a sound at frame 0, a
 * PhotoScene created with true, and an extra step eight cycles before the flash that hides both
 * scenes' buttons early.
 */
using Renrebex.Core;
using Renrebex.Core.Superstars;
using Renrebex.GameClient.Scenes;
using Renrebex.TalkingFriends;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml;

namespace Renrebex.GameClient.Animations
{
	public class PhotoshootingAssAnimation : PhotoshootingBaseAnimation
	{
		public PhotoshootingAssAnimation()
		{
			// Turntable Animation.
			AddImagesFromAnimation("ass", -1, -1, false, true);
			AddLastImageFromAnimationNTimes("ass", 4);

			// Flash two frames before the end of the turntable.
			FlashFrame = LastFrame - 2;

			// Still Photo Animation.
			StillPhotoAnimationName = "still_photo_ass";
			AddImagesFromAnimationNTimes(StillPhotoAnimationName, 0, 30);

			// Sounds.
			SetSound("pants_off.wav", 0);
			SetSound("camera_flash.wav", FlashFrame);

			PhotoScene = new PhotoScene(true);

		  SetEffect(new PhotoEffect(), FlashFrame);
		}

		public override void OnPreCycle(int cycle)
		{ 
			base.OnPreCycle(cycle);

			if (cycle == 0)
			{
				SuperstarsSoundGenerator.Instance.PlaySoundOR(2, 25, 111);
			}
			else if (cycle == (FlashFrame - 8))
			{
				Main.Instance.SceneManager.BaseScene.SetButtonsVisible(false);
        Main.Instance.SceneManager.MainScene.SetButtonsVisible(false);
			}
			else if (cycle == (FlashFrame + 4))
			{
				// This variant uses its own text box; the base class's INFO_ENDING handler
				// disables and collapses both text boxes, so this one is cleaned up too.
				MainPage.Instance.PhotoshootingAssTextBox.IsEnabled = false;

				MainPage.Instance.PhotoshootingCanvas.Visibility = Visibility.Visible;
				MainPage.Instance.PhotoshootingAssTextBox.Visibility = Visibility.Visible;
			}
		}
	}
}
