namespace Renrebex.Ads.Model
{
    /// <summary>
    /// An ad provider as the managers see it: found in the priority lists by its Name.
    /// </summary>
    public interface IProvider
    {
        string Name { get; }
    }
}
