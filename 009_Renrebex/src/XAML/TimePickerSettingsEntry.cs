/*
 * Settings row holding a time of day that is edited through a TimePicker. The time is kept in its
 * own field, so it survives the picker being rebuilt. AddToPanel creates a fresh picker seeded
 * from that field and moves the row to the new panel. Picker changes update the field and are then
 * passed on to TimePickerHandler.
 */
using System;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Controls;
using Renrebex.TalkingFriends;
using Windows.UI.Xaml.Documents;

namespace Renrebex.XAML
{
    public class TimePickerSettingsEntry : SettingsEntry
    {
        protected Panel currentParent;

        protected TextBlock titleTextBlock;
        protected Style titleTextBlockStyle;
        protected String title;

        protected TimePicker timePicker;
        protected TimeSpan time;

        public TimePickerSettingsEntry(string title, Group group = XAML.Group.Unspecified)
            : base(title, String.Empty, SettingsProperty.Custom, group)
        {
            ElementType = ElementType.DateTimePicker;
            // Defaults to 19:00 through the setter, before any picker exists.
            Time = new TimeSpan(19, 0, 0);
        }


        public TimeSpan Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
                if (timePicker != null)
                {
                    timePicker.Time = value;
                }
            }
        }

        public Action<object, object> TimePickerHandler { get; set; }
        
       
        public void SetStyles(Style titleTextBlockStyle)
        {
            this.titleTextBlockStyle = titleTextBlockStyle;
        }

        /// <summary>
        /// The previous picker is detached from its parent and unhooked so it no longer reports
        /// changes; currentParent is recorded last, because the derived override reads the old
        /// parent before calling this.
        /// </summary>
        public virtual void AddToPanel(Panel panel)
        {
            if (timePicker != null)
            {
                if (currentParent != null)
                {
                    currentParent.Children.Remove(timePicker);
                }

                timePicker.TimeChanged -= OnTimeChanged;
            }
            timePicker = new TimePicker();
            timePicker.Time = Time;
            timePicker.TimeChanged += OnTimeChanged;
            panel.Children.Add(timePicker);
            currentParent = panel;
        }

        private void OnTimeChanged(object sender, TimePickerValueChangedEventArgs e)
        {
            // Writes the field directly instead of going through Time, which would push the same
            // value back into the picker.
            time = timePicker.Time;
            if (TimePickerHandler != null)
            {
                TimePickerHandler(sender, e);
            }
        }
    }
}
