/*
 * Plain data holder for a postcard: an image URI, its text, and the style and rectangle used to
 * place a text box over it.
 */
using System;
using Windows.Foundation;
using Windows.UI.Xaml;

namespace Renrebex.XAML {
    public class Postcard {
        public Uri ImageUri {
            get;
            set;
        }

        public string Text {
            get;
            set;
        }

        public Style TextBoxStyle {
            get;
            set;
        }

        public Rect TextboxPosition {
            get;
            set;
        }
    }
}
