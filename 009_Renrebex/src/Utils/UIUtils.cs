/*
 * Sizes elements to the screen and runs the one-time startup dialogs. ShowStartupPopupsAsync first
 * asks about push notifications, then about child mode. Each dialog runs only if its stored flag
 * shows it hasn't been shown yet and its CanShow check passes. Game playback is paused at most
 * once for both dialogs and resumed at the end. CanShowStartupPopups applies the same checks, so
 * callers can test before calling.
 */
using System;
using System.Threading.Tasks;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Renrebex.XAML;
using Renrebex.WinUtils.Storage;

using Renrebex.TalkingFriends.Localization;
using Renrebex.Core;
using System.Threading;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Events;

namespace Renrebex.Utils
{
    public class UIUtils
    {
        /// <summary>
        /// Stored flags that make each startup dialog appear once; each is set after its dialog
        /// runs, whatever the user answers.
        /// </summary>
        private static readonly IsolatedStorageProperty<bool> didShowChildMode = new IsolatedStorageProperty<bool> ("didShowChildMode", false);
        private static readonly IsolatedStorageProperty<bool> didAskForMicrophone = new IsolatedStorageProperty<bool> ("didAskForMicrophone", false);
        private static readonly IsolatedStorageProperty<bool> didShowPushNotifications = new IsolatedStorageProperty<bool>("didShowPushNotification", false);
        
        private static SemaphoreSlim microphoneLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Allows one ShowStartupPopupsAsync run at a time; a second caller waits until the first
        /// releases it.
        /// </summary>
        private static SemaphoreSlim popupsLock = new SemaphoreSlim(1, 1);
        
        /// <summary>
        /// Height always equals the screen height, and width is the smaller of aspectRatio and
        /// ScreenRatio, times ScreenHeight. Example with ScreenHeight 800 and ScreenRatio 0.6:
        /// ratio 0.75 gives width 480, and ratio 0.5 gives 400.
        /// </summary>
        public static void EnsureFullScreenHeightInAspectRatio(FrameworkElement element, float aspectRatio)
        {
            if (aspectRatio > CommonUtils.ScreenRatio)
            {
                element.Height = CommonUtils.ScreenHeight;
                element.Width = CommonUtils.ScreenRatio * CommonUtils.ScreenHeight;
            }
            else
            {
                element.Height = CommonUtils.ScreenHeight;
                element.Width = aspectRatio * CommonUtils.ScreenHeight;
            }
        }

        /// <summary>
        /// True if ShowStartupPopupsAsync, given the same flags, would show at least one dialog
        /// right now.
        /// </summary>
        public static bool CanShowStartupPopups(bool notifications = true, bool childMode = true)
        {
            return (notifications && CanShowPushNotifications()) || (childMode && CanShowChildModesPopup());
        }

        public static bool CanShowPushNotifications()
        {
            return CommonUtils.IsInternetConnectionAvailable() && !didShowPushNotifications.Value;
        }

        public static bool CanShowChildModesPopup()
        {
            return !didShowChildMode.Value && !TalkingFriendsApplicationSettings.IsChildMode;
        }

        public static async Task ShowStartupPopupsAsync(bool notifications = true, bool childMode = true, bool pauseApp = true)
        {
            await popupsLock.WaitAsync();
            
            // Records whether this call paused playback, so the child mode dialog doesn't pause a
            // second time and the resume at the end runs only after a pause.
            bool preventedGamePlayback = false;
            if (notifications && CanShowPushNotifications())
            {
                if (pauseApp)
                {
                    // The same key is passed to AllowGamePlayback at the end.
                    AppManager.PreventGamePlayback("StartupPopups");
                    preventedGamePlayback = true;
                }
                
                var result = await DialogControl.ShowAsync(LocalizationManager.NotificationsTitle, LocalizationManager.NotificationsSummary, new[] { LocalizationManager.Ok }, true);
         
                // Index 0 is the only button, Ok; any other result turns push notifications off.
                if (result == 0)
                {
                    TalkingFriendsApplicationSettings.PushNotifications = true;
                }
                else 
                {
                    TalkingFriendsApplicationSettings.PushNotifications = false;
                }
                // Posted in both cases so listeners pick up the new setting.
                EventBus.Instance.PostEvent(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED);
            
                didShowPushNotifications.Value = true;
                await Task.Delay(300);
            }
            
            if (childMode && CanShowChildModesPopup())
            {
                // Pauses here only if the notifications dialog didn't already.
                if (!preventedGamePlayback && pauseApp)
                {
                    AppManager.PreventGamePlayback("StartupPopups");
                    preventedGamePlayback = true;
                }
                
                var result = await DialogControl.ShowAsync(LocalizationManager.ChildmodeTitle, LocalizationManager.ChildmodeEnableDialog, new[] { LocalizationManager.CapsYes, LocalizationManager.CapsNo }, false);
                
                // Index 0 is Yes, which opens the child lock control; No leaves IsChildMode
                // unchanged.
                if (result == 0)
                {
                    var childLockControl = new ChildLockControl();
                    await childLockControl.ShowAsPopupAsync(0, true);
                    // Child mode is enabled only when the lock control ends in Success.
                    if (childLockControl.Result == ChildLockResult.Success)
                    {
                        TalkingFriendsApplicationSettings.IsChildMode = true;
                        // Awaited, so the lock and any pause stay in place until this call
                        // finishes.
                        await PopupNotification.Show(LocalizationManager.ChildmodeBubble, 10000);
                    }
                    else
                    {
                        TalkingFriendsApplicationSettings.IsChildMode = false;
                    }
                }
                didShowChildMode.Value = true;
            }
            
            if (preventedGamePlayback)
            {
                AppManager.AllowGamePlayback("StartupPopups");
            }
            
            // Lets the next waiting caller in, after both dialogs and the resume are done.
            popupsLock.Release();
        }

    }
}
