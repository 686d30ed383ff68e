using System;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Renrebex.Core;
using Renrebex.TalkingFriends.Events;
using Renrebex.GameClient.Renrebex_GameClient_XamlTypeInfo;

namespace Renrebex.GameClient
{
    /// <summary>
    /// Application class: sets up the AppManager, shows MainPage in the window and hands suspend and
    /// resume to the event bus. The XAML type information of its own types comes from its own
    /// provider, which hands the rest to the shared library's.
    /// </summary>
    public sealed partial class App : Application, IXamlMetadataProvider
    {
        // XAML type information of the app's own types and, through it, of the shared library
        private XamlTypeInfoProvider xamlTypeInfoProvider;

        // Constructor
        public App()
        {
            this.InitializeComponent();

            this.Suspending += OnSuspending;
            this.Resuming += OnResuming;
            this.UnhandledException += OnUnhandledException;
        }

        protected override void OnLaunched(LaunchActivatedEventArgs e)
        {
            // Launch arguments come from a push notification tile or toast
            AppManager.ParseLaunchArguments(e.Arguments);

            Frame rootFrame = Window.Current.Content as Frame;

            // Set up the app only on the first launch, not when it is launched while running
            if (rootFrame == null)
            {
                AppManager.SetupRelease();

                rootFrame = new Frame();
                Window.Current.Content = rootFrame;

                // The MainPage constructor sets the app configuration and the AppContext (MainPage.Init)
                rootFrame.Navigate(typeof(MainPage), e.Arguments);

                AppManager.BeforeAppInit();
                AppManager.AfterAppInit();
            }

            Window.Current.Activate();
        }

        // Application suspended: pause the game and the app context
        private void OnSuspending(object sender, SuspendingEventArgs e)
        {
            var deferral = e.SuspendingOperation.GetDeferral();
            EventBus.Instance.FireEvent(CommonEvents.ApplicationDeactivated);
            deferral.Complete();
        }

        // Application resumed
        private void OnResuming(object sender, object e)
        {
            EventBus.Instance.FireEvent(CommonEvents.ApplicationActivated);
        }

        // Remember the crash for the report on the next start
        private void OnUnhandledException(object sender, Windows.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            CrashReports.OnUnhandledException(e.Exception);
        }

        #region IXamlMetadataProvider

        private XamlTypeInfoProvider Provider
        {
            get
            {
                if (xamlTypeInfoProvider == null)
                    xamlTypeInfoProvider = new XamlTypeInfoProvider();
                return xamlTypeInfoProvider;
            }
        }

        public IXamlType GetXamlType(Type type)
        {
            return Provider.GetXamlTypeByType(type);
        }

        public IXamlType GetXamlType(string fullName)
        {
            return Provider.GetXamlTypeByName(fullName);
        }

        public XmlnsDefinition[] GetXmlnsDefinitions()
        {
            return new XmlnsDefinition[0];
        }

        #endregion
    }

    /// <summary>
    /// Program entry, as the XAML compiler generates it: starts the XAML host with the App.
    /// </summary>
    public static class Program
    {
        static void Main(string[] args)
        {
            Application.Start((p) => new App());
        }
    }
}
