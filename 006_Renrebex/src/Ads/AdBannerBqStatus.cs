namespace Renrebex.Ads.Model
{
    /// <summary>
    /// Outcome of a banner request as reported to BigQuery (AdBannerBqArgs, 004). Kept here, in the
    /// ads model namespace, so 004's ads code and 009's game ad manager both see it.
    /// </summary>
    public enum AdBannerBqStatus
    {
        Ok,
        FailNoFill,
        FailTimeout,
        FailOther
    }
}
