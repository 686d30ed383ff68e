namespace Renrebex.FunNetwork.Data
{
    /// <summary>
    /// Marks the user profile model.
    /// </summary>
    public interface IUserData
    {
    }
}
