/*
 * A data record for one entry in an info list, holding its type, text, optional image and optional
 * press action. The action is kept twice: as the raw Action<object, object> and as WrappedHandler,
 * an EventHandler<PressedEventArgs> built from the action's Invoke. That way the same action can
 * be attached wherever a pressed-event handler is expected. The constructor and the Handler setter
 * keep both in step.
 */
using System;

using Renrebex.UI;

namespace Renrebex.XAML {
    public enum InfoEntryType {
        Title,
        Description,
        Button,
        MoreInfo,
        Image,
        Text,
        // Buttons with a fixed role, found by type (MainPage sets the RemoveAds handler).
        RemoveAds,
        Rate,
        HowToPlayButton,
        // A switch, not a button: turns child mode on behind the child lock.
        ChildModeSwitch
    }

    public class InfoEntry {
        private Action<object, object> handler;
        public InfoEntry(InfoEntryType entryType, string text, Uri imageUri = null, Action<object, object> handler = null) {
            Ignore = false;
            EntryType = entryType;
            Text = text;
            ImageUri = imageUri;
            if (handler != null) {
                this.handler = handler;
                // The method-group conversion works because PressedEventArgs is passed through as
                // the object argument.
                WrappedHandler = handler.Invoke;
            }
        }

        public bool Ignore { get; set; }
        public InfoEntryType EntryType { get; set; }
        public string Text { get; set; }
        public Uri ImageUri { get; set; }
        public Action<object, object> Handler {
            get {
                return handler;
            }
            set {
                handler = value;
                if (handler != null) {
                    WrappedHandler = handler.Invoke;
                } else {
                    WrappedHandler = null;
                }
            }
        }
        /// <summary>
        /// Private setter: it changes only through the constructor or Handler.
        /// </summary>
        public EventHandler<PressedEventArgs> WrappedHandler { get; private set; }
    }
}
