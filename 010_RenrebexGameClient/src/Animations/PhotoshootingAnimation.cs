/*
 * Builds the regular photoshoot. It uses the "photoshooting" turntable frames, holds the last one
 * four more times, and then adds frames from a still photo picked from Photos. The flash effect
 * and camera sound are tied to FlashFrame. The flash, button hiding and hand-off to PhotoState
 * come from PhotoshootingBaseAnimation. This class adds an opening sound and, four cycles after
 * the flash, shows the photo canvas and its text box.
 */
using Renrebex.Core;
using Renrebex.Core.Superstars;
using Renrebex.Core.Utils;
using Renrebex.GameClient.Scenes;
using Renrebex.TalkingFriends;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml;

namespace Renrebex.GameClient.Animations
{
	public class PhotoshootingAnimation : PhotoshootingBaseAnimation
	{
		/// <summary>
		/// Each construction takes one of these six animation names, so every new photoshoot shows
		/// a single still.
		/// </summary>
		public static readonly PermutationSet<string> Photos = new PermutationSet<string>("still_photo_all",
		                                                                                  "still_photo_rex",
		                                                                                  "still_photo_tom",
                                                                                      "still_photo_ben_lila",
                                                                                      "still_photo_fight1",
		                                                                                  "still_photo_fight2");

		public PhotoshootingAnimation()
		{
			// Turntable Animation.
			AddImagesFromAnimation("photoshooting", -1, -1, false, true);
			AddLastImageFromAnimationNTimes("photoshooting", 4);

			// Flash two frames before the end of the turntable.
			FlashFrame = LastFrame - 2;

			// Still Photo Animation.
			StillPhotoAnimationName = Photos.Get();
			AddImagesFromAnimationNTimes(StillPhotoAnimationName, 0, 30);

			// Sounds.
			SetSound("photoshooting.wav", 6);
			SetSound("camera_flash.wav", FlashFrame);

			PhotoScene = new PhotoScene(false);

		  // The effect shares FlashFrame with the camera-flash sound, so light and sound start on
		  // the same frame.
		  SetEffect(new PhotoEffect(), FlashFrame);
		}

		public override void OnPreCycle(int cycle)
		{ 
			base.OnPreCycle(cycle);
			
			if (cycle == 0)
			{
			  SuperstarsSoundGenerator.Instance.PlaySoundOR(1, 19);
			}
			else if (cycle == (FlashFrame + 4))
			{
				// The text box is made visible but stays disabled.
				MainPage.Instance.PhotoshootingTextBox.IsEnabled = false;

				MainPage.Instance.PhotoshootingCanvas.Visibility = Visibility.Visible;
				MainPage.Instance.PhotoshootingTextBox.Visibility = Visibility.Visible;
				
			}
		}
	}
}
