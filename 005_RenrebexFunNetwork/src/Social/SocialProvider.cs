namespace Renrebex.FunNetwork.Social
{
    /// <summary>
    /// Base of the social network sign-in providers.
    /// </summary>
    public abstract class SocialProvider
    {
    }
}
