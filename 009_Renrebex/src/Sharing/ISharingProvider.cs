/*
 * Supplies share content asynchronously, states its content type and exposes a result object.
 */
using System.Threading.Tasks;

namespace Renrebex.Sharing
{
    public interface ISharingProvider
    {
        ShareContent ContentType { get; }

        object Result { get; }

        Task<object> ProvideContent();
    }
}
