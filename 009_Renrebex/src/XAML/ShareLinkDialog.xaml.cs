/*
 * A popup control that offers to share a link and reports how it was dismissed. Both button
 * handlers share one pressed flag under a lock, so presses that overlap are dropped. Closing sets
 * Result to Closed unless a share already set Shared, then raises Finished. Sharing checks
 * connectivity first, then either shows a no-connection message or shares the link. ShowAsync and
 * HideAsync fade the control in or out.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Renrebex.Sharing;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;

namespace Renrebex.XAML
{
	public sealed partial class ShareLinkDialog : UserControl, ISimplePopup
	{
		public ShareLinkDialog()
		{
			InitializeComponent();
			// Starting at Unknown lets CloseButtonPressed tell whether a share already finished.
			Result = ShareLinkResult.Unknown;

			LocalizeComponent();
			ApplyStyles();
		}

		private void ApplyStyles()
		{
			UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
			UITheme.AssignSource(BackgroundImage, UITheme.DefaultPlatformDialogBackgroundUri);
			UITheme.AssignForegroundColor(NotificationTextElement, UITheme.DefaultTextColor);
			UITheme.AssignForegroundColor(ShareLinkTextElement, UITheme.ShareDialogShareToColor);
		}

		private object buttonPressedLock = new object();
		/// <summary>
		/// Set by either handler to ignore any press that arrives while another is still being
		/// handled.
		/// </summary>
		private bool buttonPressed = false;
		public event EventHandler Finished;

		public ShareLinkResult Result { get; private set; }
		public Uri SharedUri { get; set; }
		public string ShareTitle { get; set; }
		public string ShareMessage { get; set; }
		public string NotificationText
		{
			get
			{
				return NotificationTextElement.Text;
			}
			set
			{
				NotificationTextElement.Text = value;
			}
		}
		public ImageSource IconSource
		{
			get
			{
				return IconElement.Source;
			}
			set
			{
				IconElement.Source = value;
			}
		}

		private void LocalizeComponent()
		{
			NotificationTextElement.FlowDirection = LocalizationManager.FlowDirection;
			ShareLinkTextElement.FlowDirection = LocalizationManager.FlowDirection;

			ShareLinkTextElement.Text = LocalizationManager.RecorderMenuShareLink;
			ShareLinkButton.Text = LocalizationManager.Share;
		}

		private void CloseButtonPressed(object sender, object e)
		{
			// The close handler never clears the flag, so after closing, every later press of
			// either button is ignored.
			lock (buttonPressedLock)
			{
				if (buttonPressed)
				{
					return;
				}
				buttonPressed = true;
			}

			// A finished share keeps Result as Shared; otherwise the dialog reports Closed.
			if (Result == ShareLinkResult.Unknown)
			{
				Result = ShareLinkResult.Closed;
			}

			if (Finished != null)
			{
				Finished(this, EventArgs.Empty);
			}
		}

		private async void ShareButtonPressed(object sender, object args)
		{
			lock (buttonPressedLock)
			{
				if (buttonPressed)
				{
					return;
				}
				buttonPressed = true;
			}

			if (!CommonUtils.IsInternetConnectionAvailable())
			{
				// Without a connection Result is left unchanged, so a later close still reports
				// Closed.
				await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection, LocalizationManager.Ok);
			}
			else
			{
				await SharingHelper.ShareLink(SharedUri, ShareTitle, ShareMessage);
				Result = ShareLinkResult.Shared;
			}

			// Clearing the flag after the await lets the user share again or close the dialog.
			lock (buttonPressedLock)
			{
				buttonPressed = false;
			}
		}

		public async Task<bool> ShowAsync()
		{
			AnimationHelper.CreateOpacityAnimation(this, 0f, 1f, 300, EasingFunction.SineEaseInOut, true);
			// The 300 ms delay matches the fade length, so the task ends when the fade does.
			await Task.Delay(300);
			return true;
		}

		public async Task<bool> HideAsync()
		{
			AnimationHelper.CreateOpacityAnimation(this, 1f, 0f, 300, EasingFunction.SineEaseInOut, true);
			await Task.Delay(300);
			return true;
		}
	}
}
