/*
 * Entry groups: unspecified, notifications or settings.
 */
namespace Renrebex.XAML
{
    public enum Group
    {
        Unspecified,

        Notifications,

        Settings
    }
}
