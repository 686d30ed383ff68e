/*
 * Wraps a pointer event's arguments so a handler can read or set that event's Handled flag through
 * a plain EventArgs.
 */
using System;
using Windows.UI.Xaml.Input;

namespace Renrebex.UI
{
	public class PressedEventArgs : EventArgs
	{
		private PointerRoutedEventArgs eventArgs;

		public PressedEventArgs(PointerRoutedEventArgs eventArgs)
		{
			this.eventArgs = eventArgs;
		}

		public bool Handled { get { return eventArgs.Handled; } set { eventArgs.Handled = value; } }
	}
}
