/*
 * Kinds of info entry: a child mode switch, five named buttons and a custom button.
 */
namespace Renrebex.XAML
{
    public enum InfoEntryType
    {
        ChildModeSwitch,

        SettingsButton,

        RemoveAdsButton,

        StoreButton,

        WebsiteButton,

        HowToPlayButton,

        CustomButton
    }
}
