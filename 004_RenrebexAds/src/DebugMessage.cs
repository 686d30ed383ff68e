/*
 * Holds one log line for the debug panel: a creation time, a tag, a text and a brush, plus a
 * read-only combined text for display. Each setter raises PropertyChanged for itself. The time,
 * tag and text setters also raise it for DebugMessageFullText, since that value is computed from
 * them and has no setter of its own to announce changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Windows.UI;
using Windows.UI.Xaml.Media;

namespace Renrebex.Ads
{
    public sealed class DebugMessage : INotifyPropertyChanged
    {
        private string debugMessageCreated;
        public string DebugMessageCreated {
            get
            {
                return debugMessageCreated;
            }
            // Private: the time is fixed at construction.
            private set
            {
                debugMessageCreated = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("DebugMessageFullText");
            }
        }

        private string debugMessageTag;
        public string DebugMessageTag
        {
            get
            {
                return debugMessageTag;
            }
            set
            {
                debugMessageTag = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("DebugMessageFullText");
            }
        }

        private string debugMessageText;
        public string DebugMessageText
        {
            get
            {
                return debugMessageText;
            }
            set
            {
                debugMessageText = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("DebugMessageFullText");
            }
        }

        private Brush debugMessageBrush;
        public Brush DebugMessageBrush
        {
            get
            {
                return debugMessageBrush;
            }
            set
            {
                debugMessageBrush = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Built on each read, for example "14:05:09 Banner: loaded"; a null tag or text becomes an
        /// empty piece in the concatenation.
        /// </summary>
        public string DebugMessageFullText
        {
            get
            {
                return debugMessageCreated + " " + debugMessageTag + ": " + debugMessageText;
            }
        }

        public DebugMessage(string debugMessageTag, string debugMessageText)
        {
            // Local time in 24-hour form, so 2:05:09 PM gives "14:05:09"; no date is kept.
            this.DebugMessageCreated = DateTime.Now.ToString("HH:mm:ss");
            this.DebugMessageTag = debugMessageTag;
            this.DebugMessageText = debugMessageText;
            // Messages logged without a color get a white brush.
            this.DebugMessageBrush = new SolidColorBrush(Colors.White);
        }

        public DebugMessage(string debugMessageTag, string debugMessage, Color debugColor)
        {
            this.DebugMessageCreated = DateTime.Now.ToString("HH:mm:ss");
            this.DebugMessageTag = debugMessageTag;
            this.DebugMessageText = debugMessage;
            // Each message gets its own SolidColorBrush made from the given color.
            this.DebugMessageBrush = new SolidColorBrush(debugColor);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
