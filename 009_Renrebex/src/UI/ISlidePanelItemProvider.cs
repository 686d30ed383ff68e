/*
 * Supplies the FrameworkElement for a slide panel index.
 */
using Windows.UI.Xaml;

namespace Renrebex.UI
{
    public interface ISlidePanelItemProvider
    {
        FrameworkElement ItemAtIndex(int index);
    }
}
