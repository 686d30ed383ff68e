/*
 * Receives grid data as a JSON object and notice that a new grid was downloaded.
 */
using Newtonsoft.Json.Linq;

namespace Renrebex.Core
{
    public interface IGridDataConsumer
    {
        void OnGridDataAvailable(JObject jsonObject);

        void OnNewGridDownloaded(bool firstInstall, bool isPush);
    }
}
