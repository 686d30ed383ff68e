/*
 * Popup that is shown and hidden asynchronously, each call returning a bool, with a Finished
 * event.
 */
using System;
using System.Threading.Tasks;

namespace Renrebex.Utils
{
    public interface ISimplePopup
    { 
        Task<bool> ShowAsync();

        Task<bool> HideAsync();

        event EventHandler Finished;
    }
}
