using System.Threading.Tasks;
using Renrebex.TalkingFriends.Localization;
using Renrebex.XAML;

namespace Renrebex.TalkingFriends
{
    /// <summary>
    /// Opens the daily reminder offer from a coin view's reminder item.
    /// </summary>
    public class DailyReminderManager
    {
        private static readonly DailyReminderManager current = new DailyReminderManager();

        public static DailyReminderManager Current
        {
            get { return current; }
        }

        public async Task OpenDailyReminderPopupAsync()
        {
            await SystemDialog.ShowAsync("", LocalizationManager.ReminderOfferDay, LocalizationManager.Ok);
        }
    }
}
