/*
 * A tap on the track flips the state and raises StateChanged, while setting State from code only
 * repaints. The thumb and track colour are always drawn from the state field.
 */
using System;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Renrebex.UI
{
    /// <summary>
    /// On/off switch. A tap flips State and then raises StateChanged; setting State from code
    /// raises nothing.
    /// </summary>
    public sealed partial class SwitchButton : UserControl
    {
        private bool state;

        public event EventHandler StateChanged;

        public SwitchButton()
        {
            InitializeComponent();
            TrackElement.Tapped += OnTapped;
            // Paints the initial off state (thumb left, gray track) so the control is correct
            // before State is ever set.
            UpdateVisual();
        }

        public bool State
        {
            get { return state; }
            set
            {
                state = value;
                UpdateVisual();
            }
        }

        private void UpdateVisual()
        {
            ThumbElement.HorizontalAlignment = state ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            TrackElement.Background = new SolidColorBrush(state ? Colors.Green : Colors.Gray);
        }

        private void OnTapped(object sender, TappedRoutedEventArgs e)
        {
            // Goes through the property so the visual is repainted before handlers run, and they
            // read the new value.
            State = !State;
            // With no subscribers the event is null, and raising it without this check would
            // throw.
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }
    }
}
