/*
 * Result of a child lock: success, failure, dismissal or unknown.
 */
namespace Renrebex.XAML
{
    public enum ChildLockResult
    {
        Success,

        Failed,

        Dismissed,

        Unknown
    }
}
