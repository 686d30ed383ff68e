/*
 * Converts a source item into a target element and is also given an existing element.
 */
using Windows.UI.Xaml;

namespace Renrebex.UI
{
    public interface IListAdapterItemConverter<SourceType, TargetType>
    {
        TargetType CreateOrUpdateElement(SourceType item, TargetType element);
    }
}
