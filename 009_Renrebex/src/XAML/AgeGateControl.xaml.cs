using System;
using System.Threading.Tasks;
using Windows.UI.Xaml.Controls;
using Renrebex.FunNetworks.Grid;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Renrebex.WinUtils.Storage;

namespace Renrebex.XAML
{
    /// <summary>
    /// Age gate: asks for the year of birth. A player at least MinimumAge years old passes, a
    /// younger one fails; closing the popup gives no answer (Unknown). An answer is kept for later
    /// runs.
    /// </summary>
    public sealed partial class AgeGateControl : UserControl, ISimplePopup
    {
        /// <summary>
        /// Players younger than this (the COPPA age) do not pass.
        /// </summary>
        private const int MinimumAge = 13;

        private const int YearsListed = 100;

        private static readonly IsolatedStorageProperty<int> storedResult = new IsolatedStorageProperty<int>("ageGateResult", (int)AgeGateResult.Unknown);

        public event EventHandler Finished;

        public AgeGateResult Result { get; private set; }

        public static AgeGateResult CurrentAgeGateResult
        {
            get { return (AgeGateResult)storedResult.Value; }
        }

        /// <summary>
        /// The player's age gate result. When the grid does not ask for the gate, everyone passes.
        /// An answer given before is returned at once; otherwise the popup is shown only with
        /// showUi, and without it the result is Unknown.
        /// </summary>
        public static async Task<AgeGateResult> AcquireUserAgeAsync(bool showUi = false)
        {
            if (!GridManager.Instance.ShouldShowAgeGate)
            {
                return AgeGateResult.Passed;
            }
            if (CurrentAgeGateResult != AgeGateResult.Unknown || !showUi)
            {
                return CurrentAgeGateResult;
            }

            var control = new AgeGateControl();
            await control.ShowAsPopupAsync(0, true);
            if (control.Result != AgeGateResult.Unknown)
            {
                storedResult.Value = (int)control.Result;
            }
            return control.Result;
        }

        public AgeGateControl()
        {
            InitializeComponent();
            Result = AgeGateResult.Unknown;

            TitleElement.Text = LocalizationManager.HowOldAreYou;
            MessageElement.Text = LocalizationManager.WhatYear;
            OkButton.Text = LocalizationManager.Ok;
            int currentYear = DateTime.Now.Year;
            for (int year = currentYear; year > currentYear - YearsListed; year--)
            {
                YearComboBox.Items.Add(year);
            }

            UITheme.AssignSource(BackgroundImage, UITheme.DefaultModalViewBackgroundUri);
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(OkButton, UITheme.DefaultButtonBackgroundUri);
            UITheme.AssignForegroundColor(OkButton, UITheme.DefaultButtonTextColor);
            UITheme.AssignForegroundColor(TitleElement, UITheme.DefaultTitleTextColor);
            UITheme.AssignForegroundColor(MessageElement, UITheme.DefaultTextColor);
            UITheme.AssignForegroundColor(YearComboBox, UITheme.AgeGateComboboxTextColor);
            UITheme.AssignBackgroundColor(YearComboBox, UITheme.AgeGateComboboxBackgroundColor);

            OkButton.Pressed += OkButtonPressed;
            CloseButton.Pressed += CloseButtonPressed;
        }

        private void OkButtonPressed(object sender, object args)
        {
            if (YearComboBox.SelectedItem == null)
            {
                return;
            }
            int age = DateTime.Now.Year - (int)YearComboBox.SelectedItem;
            Result = age >= MinimumAge ? AgeGateResult.Passed : AgeGateResult.Failed;
            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        private void CloseButtonPressed(object sender, object args)
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        public async Task<bool> ShowAsync()
        {
            AnimationHelper.AnimatePopupIn(PopupBackground, PopupMain);
            return true;
        }

        public async Task<bool> HideAsync()
        {
            await AnimationHelper.AnimatePopupOut(PopupBackground, PopupMain);
            return true;
        }
    }
}
