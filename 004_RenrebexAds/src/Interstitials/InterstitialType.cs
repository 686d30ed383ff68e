namespace Renrebex.Ads.Interstitials
{
    /// <summary>
    /// The interstitial providers; as with BannerType, the member name is the provider's Name.
    /// </summary>
    public enum InterstitialType
    {
        Smaato
    }
}
