/*
 * Extends the time-picker entry with a check box that turns the picker on and off. AddToPanel
 * builds the check box first and then lets the base add the picker, so the box sits before the
 * picker in the panel. Check and uncheck events store the state, enable or disable the picker and
 * pass the new bool to the shared Handler delegate.
 */
using System;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Controls;
using Renrebex.TalkingFriends;
using Windows.UI.Xaml.Documents;

namespace Renrebex.XAML
{
    public class CheckboxWithTimePickerSettingsEntry : TimePickerSettingsEntry
    {
        protected TextBlock descriptionTextBlock;
        protected Style descriptionTextBlockStyle;
        protected String timePickerTitle;

        protected CheckBox checkBox;
        protected Style checkBoxStyle;
        protected String checkBoxTitle;
        protected bool isChecked;

        public CheckboxWithTimePickerSettingsEntry(string checkBoxTitle, string timePickerTitle, Group group = XAML.Group.Unspecified)
            : base(timePickerTitle, group)
        {
            ElementType = ElementType.CheckboxWithTimePicker;
            this.checkBoxTitle = checkBoxTitle;
            this.timePickerTitle = timePickerTitle;
            // The state handler reads this class's IsChecked, which hides the non-virtual base
            // property, so code holding the entry as a SettingsEntry still gets the stored flag
            // instead of false.
            CheckboxStateHandler = () =>
            {
                return IsChecked;
            };
        }

        /// <summary>
        /// The description style is also handed to the base as its title style.
        /// </summary>
        public void SetStyles(Style checkBoxStyle, Style descriptionTextBlockStyle)
        {
            this.checkBoxStyle = checkBoxStyle;
            this.descriptionTextBlockStyle = descriptionTextBlockStyle;
            SetStyles(descriptionTextBlockStyle);
        }

        public void OnChecked(object sender, RoutedEventArgs e)

        {
            IsCheckedChanged(sender, true);
        }

        public void OnUnchecked(object sender, RoutedEventArgs e)
        {
            IsCheckedChanged(sender, false);
        }

        /// <summary>
        /// By the time this runs the picker exists, because the check box that raises these events
        /// is only created in AddToPanel, which then calls the base to build the picker.
        /// </summary>
        private void IsCheckedChanged(object sender, bool newValue)
        {
            isChecked = newValue;
            timePicker.IsEnabled = newValue;
            if (CheckboxHandler != null)
            {
                CheckboxHandler(sender, newValue);
            }
        }

        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                if (checkBox != null)
                {
                    checkBox.IsChecked = value;
                }

                if(timePicker != null)
                {
                    timePicker.IsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Aliases the base Handler, so setting either one replaces the same delegate.
        /// </summary>
        public Action<object, object> CheckboxHandler
        {
            get
            {
                return Handler;
            }
            set
            {
                Handler = value;
            }
        }


        /// <summary>
        /// The old check box is removed from currentParent here, before base.AddToPanel overwrites
        /// that field with the new panel; unhooking its events keeps a discarded box from changing
        /// the state.
        /// </summary>
        public override void AddToPanel(Panel panel)
        {
            if (checkBox != null)
            {
                if (currentParent != null)
                {
                    currentParent.Children.Remove(checkBox);
                }

                checkBox.Checked -= OnChecked;
                checkBox.Unchecked -= OnUnchecked;
            }

           
            checkBox = new CheckBox();
            // The state is seeded before the handlers are attached, so it triggers no handler
            // call.
            checkBox.IsChecked = isChecked;
            checkBox.Content = checkBoxTitle;
            checkBox.Checked += OnChecked;
            checkBox.Unchecked += OnUnchecked;
            panel.Children.Add(checkBox);

            base.AddToPanel(panel);
        }
    }

}
