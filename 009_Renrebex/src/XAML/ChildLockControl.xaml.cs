/*
 * Runs a parental gate popup: three random numbers from 0 to 5 are shown as localized words, and
 * the user must tap the matching digit buttons in the same order. Each tap is added to a list that
 * is shown in three fields. When the third digit arrives, the sequence is checked against the
 * solution, and Finished is raised with Success or Failed after a short pause. The close button
 * instead animates the popup out and raises Finished with Dismissed. A shared pressed flag blocks
 * overlapping taps while either path awaits, and closeAnimationRunning tells HideAsync whether the
 * out animation has already played.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;

namespace Renrebex.XAML
{
	public sealed partial class ChildLockControl : UserControl, ISimplePopup
	{
		/// <summary>
		/// Solution values are drawn below this bound, so each lies in 0 to 5, matching the six
		/// cases in TextForNumber.
		/// </summary>
		private const int ButtonCount = 6;
		private int[] solution = new int[3];
		private List<int> pressedNumbers = new List<int>();
		private EventHandler finished;
		private ChildLockResult result = ChildLockResult.Unknown;
		/// <summary>
		/// Set while a tap or close is being handled, including across its awaits, so further taps
		/// and closes are ignored until that handler finishes.
		/// </summary>
		private bool pressed;
		/// <summary>
		/// Set when the close button has already played the out animation, so HideAsync does not
		/// play it again; ShowAsync clears it for the next showing.
		/// </summary>
		private bool closeAnimationRunning;

		public event EventHandler Finished
		{
			add { finished += value; }
			remove { finished -= value; }
		}

		public ChildLockResult Result
		{
			get { return result; }
		}

		#region Constructor

		public ChildLockControl()
		{
			InitializeComponent();
			LocalizeComponent();
			ApplyStyles();
			ResetNumbers();
			UpdateTextFields();
		}

		private void ApplyStyles()
		{
			UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
			UITheme.AssignSource(BackgroundImage, UITheme.DefaultModalViewBackgroundUri);

			UITheme.AssignForegroundColor(title, UITheme.DefaultTitleTextColor);
			UITheme.AssignForegroundColor(instructions, UITheme.DefaultTextColor);
			UITheme.AssignForegroundColor(number1text, UITheme.DefaultTextColor);
			UITheme.AssignForegroundColor(number2text, UITheme.DefaultTextColor);
			UITheme.AssignForegroundColor(number3text, UITheme.DefaultTextColor);

			UITheme.AssignSource(numberButton0, UITheme.ChildLockButtonBackgroundUri);
			UITheme.AssignSource(numberButton1, UITheme.ChildLockButtonBackgroundUri);
			UITheme.AssignSource(numberButton2, UITheme.ChildLockButtonBackgroundUri);
			UITheme.AssignSource(numberButton3, UITheme.ChildLockButtonBackgroundUri);
			UITheme.AssignSource(numberButton4, UITheme.ChildLockButtonBackgroundUri);
			UITheme.AssignSource(numberButton5, UITheme.ChildLockButtonBackgroundUri);

			UITheme.AssignFont(title, UITheme.PopupTitleFont);
		}

		private void LocalizeComponent()
		{
			title.Text = LocalizationManager.DialogParentalTitle;
			instructions.FlowDirection = LocalizationManager.FlowDirection;
			instructions.Text = LocalizationManager.DialogParentalMessage;
		}

		#endregion

		private void ResetNumbers()
		{
			Random rnd = new Random();
			for (int i = 0; i < solution.Length; i++)
			{
				// NextDouble is in [0,1), so scaling by ButtonCount and truncating gives 0 to 5;
				// for example 0.97 becomes 5.82, cast to 5.
				solution[i] = (int) (rnd.NextDouble() * ButtonCount);
			}

			number1text.Text = TextForNumber(solution[0]);
			number2text.Text = TextForNumber(solution[1]);
			number3text.Text = TextForNumber(solution[2]);

			pressedNumbers.Clear();
		}

		private string TextForNumber(int i)
		{
			switch (i)
			{
				case 0:
					return LocalizationManager.DialogParentalNumbersZero;
				case 1:
					return LocalizationManager.DialogParentalNumbersOne;
				case 2:
					return LocalizationManager.DialogParentalNumbersTwo;
				case 3:
					return LocalizationManager.DialogParentalNumbersThree;
				case 4:
					return LocalizationManager.DialogParentalNumbersFour;
				case 5:
					return LocalizationManager.DialogParentalNumbersFive;
			}

			// Reached only for values outside 0 to 5, which ResetNumbers never produces.
			throw new Exception("Invalid number requested.");
		}

		#region Event handlers

		private void ClearValues(object sender, object args)
		{
			pressedNumbers.Clear();
			UpdateTextFields();
		}

		private async void OnNumberPressed(object sender, object args)
		{
			if (pressed)
				return;

			pressed = true;

			NinePatchButton button = sender as NinePatchButton;
			if(button != null)
			{
				// The button's label is its digit, so parsing its text gives the value compared
				// with the solution.
				int number = int.Parse(button.Text);

				pressedNumbers.Add(number);
				UpdateTextFields();
			}

			if (pressedNumbers.Count == solution.Length)
			{
				result = ChildLockResult.Failed;
				// Positions are compared one by one, so with solution 4, 0, 2, tapping 4, 0, 2
				// succeeds but 4, 2, 0 fails.
				if (pressedNumbers[0] == solution[0] && pressedNumbers[1] == solution[1] && pressedNumbers[2] == solution[2])
				{
					result = ChildLockResult.Success;
				}

				UpdateTextFields();

				// The pause keeps the third digit visible before listeners react; pressed stays
				// true meanwhile, so taps during it are ignored.
				await Task.Delay(900);
				if(finished != null)
				{
					finished(this, new ChildLockEventArgs(result));
				}
			}

			pressed = false;
		}

		private async void CloseButtonPressed(object sender, object args)
		{
			if (pressed)
				return;

			pressed = true;
			closeAnimationRunning = true;

			await AnimationHelper.AnimatePopupOut(PopupBackground, PopupMain);

			if (finished != null)
			{
				finished(this, new ChildLockEventArgs(ChildLockResult.Dismissed));
			}

			pressed = false;
		}

		#endregion

		private void UpdateTextFields()
		{
			field1.Text = pressedNumbers.Count >= 1 ? pressedNumbers[0].ToString() : "";
			field2.Text = pressedNumbers.Count >= 2 ? pressedNumbers[1].ToString() : "";
			field3.Text = pressedNumbers.Count >= 3 ? pressedNumbers[2].ToString() : "";
			// The clear button shows only for one or two entries and is hidden once the third is
			// entered, so a completed attempt cannot be edited.
			clearButton.Visibility = pressedNumbers.Count > 0 && pressedNumbers.Count < 3 ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// 	Shows the child lock popup view and returns when the popup is hidden again.
		///		A successful unlock toggles the child mode setting.
		/// </summary>
		/// <returns>
		///		The child mode setting after the popup has been hidden.
		///	</returns>
		public static async Task<bool> ShowChildLockAsync()
		{
			var childLockControl = new ChildLockControl();
			childLockControl.Finished += (s,e) =>
			{
				var result = e as ChildLockEventArgs;
				if(result != null)
				{
					if(result.Result == ChildLockResult.Success)
					{
						// Each success flips the setting, so the same gate is used both to enter
						// and to leave child mode.
						TalkingFriendsApplicationSettings.IsChildMode = !TalkingFriendsApplicationSettings.IsChildMode;
					}
				}
			};

			await childLockControl.ShowAsPopupAsync(0, true);
			return TalkingFriendsApplicationSettings.IsChildMode;
		}

		public async Task<bool> ShowAsync()
		{
			// New numbers are drawn on every showing, so an earlier solution does not carry over.
			ResetNumbers();
			UpdateTextFields();
			closeAnimationRunning = false;

			// Started without awaiting, so ShowAsync returns while the popup is still animating
			// in.
			AnimationHelper.AnimatePopupIn(PopupBackground, PopupMain);

			return true;
		}

		public async Task<bool> HideAsync()
		{
			// Skipped when CloseButtonPressed has already animated the popup out.
			if (!closeAnimationRunning)
				await AnimationHelper.AnimatePopupOut(PopupBackground, PopupMain);

			closeAnimationRunning = false;

			return true;
		}
	}
}
