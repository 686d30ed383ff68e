namespace Renrebex.XAML
{
    /// <summary>
    /// Explicit values: Passed is 1, Failed is 0, Unknown is -1.
    /// </summary>
    public enum AgeGateResult
    {
        Passed = 1,

        Failed = 0,

        Unknown = -1,

        /// <summary>
        /// Names callers use: Minor is a failed gate (under age), DENIED and UNAVAILABLE mean no
        /// age was given.
        /// </summary>
        Minor = Failed,

        DENIED = Unknown,

        UNAVAILABLE = Unknown
    }
}
