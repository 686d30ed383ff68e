using System;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Core;
using Windows.Networking.Connectivity;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Renrebex.TalkingFriends.Localization;
using Renrebex.XAML;

namespace Renrebex.Utils
{
    /// <summary>
    /// Main-thread dispatch, package URIs, connectivity and screen size helpers shared by the
    /// game and its screens.
    /// </summary>
    public static class CommonUtils
    {
        private static CoreDispatcher Dispatcher
        {
            get { return CoreApplication.MainView.CoreWindow.Dispatcher; }
        }

        /// <summary>
        /// Runs the action on the main thread; on the main thread it runs at once. The task
        /// completes when the action has run.
        /// </summary>
        public static Task RunOnMainThreadAsync(Action action)
        {
            return RunOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            });
        }

        public static async Task RunOnMainThreadAsync(Func<Task> function)
        {
            CoreDispatcher dispatcher = Dispatcher;
            if (dispatcher.HasThreadAccess)
            {
                await function();
                return;
            }

            var completion = new TaskCompletionSource<bool>();
            await dispatcher.RunAsync(CoreDispatcherPriority.Normal, async () =>
            {
                try
                {
                    await function();
                    completion.SetResult(true);
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            });
            await completion.Task;
        }

        /// <summary>
        /// Runs the action on the UI thread and returns after it has run, so a worker thread can
        /// read what the action set.
        /// </summary>
        public static void RunOnUIThread(Action action)
        {
            CoreDispatcher dispatcher = Dispatcher;
            if (dispatcher.HasThreadAccess)
            {
                action();
                return;
            }
            dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => action()).AsTask().Wait();
        }

        /// <summary>
        /// A package URI for the path; with an assembly name the path is taken from that library's
        /// folder in the package, e.g. ("/Images/a.png", "TalkingFriends") gives
        /// ms-appx:///TalkingFriends/Images/a.png.
        /// </summary>
        public static Uri CreatePlatformUri(string path, string assembly = null)
        {
            string relativePath = path.TrimStart('/');
            if (!String.IsNullOrEmpty(assembly))
            {
                relativePath = assembly + "/" + relativePath;
            }
            return new Uri("ms-appx:///" + relativePath);
        }

        public static bool IsInternetConnectionAvailable()
        {
            ConnectionProfile connectionProfile = NetworkInformation.GetInternetConnectionProfile();
            return connectionProfile != null && connectionProfile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess;
        }

        public static async Task ShowNoInternetDialogAsync()
        {
            await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection, LocalizationManager.Ok);
        }

        public static double PreciseScreenWidth
        {
            get { return Window.Current.Bounds.Width; }
        }

        public static double PreciseScreenHeight
        {
            get { return Window.Current.Bounds.Height; }
        }

        public static int ScreenWidth
        {
            get { return (int)PreciseScreenWidth; }
        }

        public static int ScreenHeight
        {
            get { return (int)PreciseScreenHeight; }
        }

        /// <summary>
        /// Width over height, e.g. 0.6 for a 480x800 portrait screen.
        /// </summary>
        public static float ScreenRatio
        {
            get { return (float)(PreciseScreenWidth / PreciseScreenHeight); }
        }

        public static bool IsApplicationLandscape
        {
            get { return PreciseScreenWidth > PreciseScreenHeight; }
        }

        public static bool IsInDesignMode
        {
            get { return DesignMode.DesignModeEnabled; }
        }
    }
}
