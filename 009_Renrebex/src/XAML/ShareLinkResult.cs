/*
 * Link sharing results: shared, closed or unknown.
 */
namespace Renrebex.XAML
{
    public enum ShareLinkResult
    {
        Shared,

        Closed,

        Unknown
    }
}
