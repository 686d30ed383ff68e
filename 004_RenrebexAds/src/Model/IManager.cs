namespace Renrebex.Ads.Model
{
    /// <summary>
    /// Marks an ad manager (banner or interstitial rotation).
    /// </summary>
    public interface IManager
    {
    }
}
