/*
 * Delegate types for navigation callbacks; the back-button one passes cancel by ref so a handler
 * can change it.
 */
using System;
using Windows.UI.Xaml;

namespace Renrebex.Navigation
{
    public delegate void NavigationManagerPageDelegate(Type pageType);

    public delegate void NavigationManagerBackButtonPressedDelegate(ref bool cancel);

    public delegate void NavigationManagerModalViewDelegate(FrameworkElement element);
}
