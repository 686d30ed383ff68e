namespace Renrebex.XAML
{
    /// <summary>
    /// Explicit values: Passed is 1, Failed is 0, Unknown is -1.
    /// </summary>
    public enum AgeGateResult
    {
        Passed = 1,

        Failed = 0,

        Unknown = -1
    }
}
