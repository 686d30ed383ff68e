namespace Renrebex.Ads
{
    /// <summary>
    /// The banner providers. A provider's Name is its member name here, so each member name must
    /// equal (ignoring case) its element name in AdSettings.xml and the name used in the priority
    /// lists.
    /// </summary>
    public enum BannerType
    {
        O7AdProvider,
        OfflineBanner,
        Smaato
    }
}
