using System;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.UI.Core;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Windows.UI;
using Renrebex.Ads;
using Renrebex.Core;
using Renrebex.Core.SoundProcessing;
using Renrebex.GameClient.Ads;
using Renrebex.Navigation;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Renrebex.WinUtils.Log;
using Renrebex.XAML;
using System.Threading.Tasks;
using Windows.Storage;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading;
using AppContext = Renrebex.Core.AppContext;

namespace Renrebex.GameClient
{
    public sealed partial class MainPage: Page, IEventListener
    {
        // IAP ID that is used when purchasing the premium product
        private const string productId = "com.renrebex.talkingsanta.upgrade";
        
        // MainPage singleton
        public static MainPage Instance { get; private set; }
        
        // Splash screen
        private SplashScreen splash;
        
        // TFAW engine
        private IEngine engine;

        // Game engine implementation
        private Main app;

        // Static constructor flags
        private static bool init = false;
        /// <summary>
        /// Set by Init so the body runs once per flag reset; the constructor clears it to force a
        /// fresh run for each new page instance.
        /// </summary>
        private static bool staticInit = false;
        private static bool splashShown = false;
        /// <summary>
        /// Single-slot semaphore, at most one holder at a time.
        /// </summary>
        private static SemaphoreSlim loadedSemaphore = new SemaphoreSlim(1, 1);

        // Perform static initialisation if not done before
        public static void Init()
        {
            // Guards against running the body twice, since both the static constructor and the
            // instance constructor call Init.
            if (staticInit)
                return;
            staticInit = true;

            // Init localization
            LocalizationManager.MasterLocalizationManager = new Localization.LocalizationManager();

            // Set app identifier
            AppConfiguration.ApplicationId = "o7wptalkingsanta";

            // Set application name
            AppConfiguration.ApplicationName = "Talking Santa";

            // Set footer copyright year
            AppConfiguration.InfoFooterYear = "2010-2015";

            // Set Video END frame name
            AppConfiguration.VideoEndFrameName = null;

            // Set Video END image uri
            AppConfiguration.VideoEndImageUri = new Uri("ms-appx:///Assets/Videos/padding.jpg");

            // Set shared video/photo filename
            AppConfiguration.SharedVideoFilename = AppConfiguration.SharedPhotoFilename = AppConfiguration.ApplicationName.Replace(" ", "");

            // Set the url to your own google api client secret json file.
            AppConfiguration.YouTubeClientSecretJSONUri = new Uri("ms-appx:///Assets/client_secret.json");

            // Sets your own youtube tags
            AppConfiguration.YoutubeTags = new string[] {
                "Talking Santa",
                "Talking Santa Claus",
                "santa, santa claus",
                "talking larry",
                "talking larry bird",
                "talking tom cat",
                "talking tom",
                "talking bird",
                "bird",
                "funny animation",
                "funny cartoon",
                "Renrebex",
                "RenrebexTalkingSanta"
            };

            // Set sound processing settings
            AppConfiguration.SoundProcessingSettings = new SoundProcessingSettings(
                true, // Recording is supported and allowed
                -4,   // Microphone gain dB
                -8,     // Speaker in-room gain dB
                0,    // Recording overal dB
                0     // Playback overal dB
            );

            // Allow push notifications
            AppConfiguration.AllowPush = true;

            // Set AppContext
            AppContext.Instance = new AppContext();

            // Disable Rate My App
            Info.AvailableItems.RemoveAll(e => e.EntryType == InfoEntryType.Rate);

            // Set Remove Ads handler
            Info.AvailableItems.Find(e => e.EntryType == InfoEntryType.RemoveAds).Handler = (s, eventArgs) => CommonUtils.RunOnMainThreadAsync(new Action(async () => await Instance.PurchaseUpgradeIAP()));

            // Remove some settings
            SettingsMenu.AvailableSettings.RemoveAll(se => se.Property == SettingsProperty.ChildMode || se.Property == SettingsProperty.Language || ((!AppConfiguration.AllowPush) && se.Property == SettingsProperty.Notifications));

            // Setup theme colors/fonts
            UITheme.AgeGateComboboxTextColor = Colors.White;
            UITheme.DefaultButtonTextColor = Color.FromArgb(255, 17, 69, 95);
            UITheme.InfoFooterLinksColor = Color.FromArgb(255, 255, 242, 42);

            // Setup theme pictures
            UITheme.InfoButtonStoreUri = CommonUtils.CreatePlatformUri("Assets/Shared/info_web_button_store.9.png");
            UITheme.AppUpdateDialogIconUri = CommonUtils.CreatePlatformUri("Assets/update_banner_icon_192.png");

            // Setup theme standard font
            UITheme.SharePostcardFont = new FontFamily(CommonUtils.CreatePlatformUri("Assets/fonts/MarkerFelt.ttf#MarkerFelt").ToString());
        }

        // Static constructor
        static MainPage()
        {
            // Runs Init before any member is used; the instance constructor then resets the flag
            // and runs it again.
            Init();
        }

        // Constructor
        public MainPage()
        {
            // Instance is assigned before Init runs, so the Remove Ads handler set up in Init
            // reaches this page through Instance.
            Logger.InfoT("MainPage.ctor", "ctor");

            // Set singleton instance
            Instance = this;

            // Reset static initializer
            staticInit = false;

            // Perform static init
            Init();

            // Load XAML markup; Content is the root grid from here on
            this.InitializeComponent();

            // Register with the navigation manager, modal views go into the root layout
            NavigationManager.RegisterPage(this, RootLayout);

            // Display splash
            if (!splashShown)
            {
                // The splash is added only for the first page ever built; later pages report the
                // splash as complete at once.
                splashShown = true;
                splash = new SplashScreen();
                ((Grid)Content).Children.Add(splash);
            }
            else
                SplashScreen.SplashScreenComplete();

            // Force external resizing
            ResizingDisabled = true;

            // Create GUI
            CreateGUI();

            // Start the game once the page is in the visual tree
            Loaded += MainPage_Loaded;
        }

        // Page loaded: start engine, game, ads and listeners
        private async void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            await loadedSemaphore.WaitAsync();
            try
            {
                Logger.InfoT("MainPage.Loaded", "loaded");

                // The engine exists once per process; later pages reuse it
                if (!init)
                {
                    init = true;
                    engine = EngineImpl.Initialize(new Uri("ms-appx:///Assets/Videos/animations.txt"), new Uri("ms-appx:///Assets/Videos/animations.ivf"));
                }
                else
                    engine = Engine.Instance;

                // Render into the engine canvas
                ((EngineImpl) engine).ContentElement = engineCanvas;

                // Create game
                app = Main.CreateInstance(RootLayout, scaledScene);

                // Register billing events and page event handler
                EventBus.Instance.AddListener(-202, this);
                EventBus.Instance.AddListener(CommonEvents.BILLING_BECOMES_AVAILABLE, this);
                NavigationManager.PageExit += PageExited;

                AppManager.BeforeMainLoaded(app);
                AppManager.BeforeMainLoadedContinue();
                AppManager.AfterEngineInitialized();

                // Start ads, the banner goes to the top of the page
                GameAdManager.Instance.Init(AppContext.Instance.UserData.IsIAPUser, new Uri("ms-appx:///Assets/Ads/OfflineBanner.png"));
                GameAdManager.Instance.CreateBanner(bannerGrid, VerticalAlignment.Top);
                UpdateIapStatus();

                AppManager.AfterMainLoaded();

                // Remove splash
                if (splash != null)
                {
                    ((Grid)Content).Children.Remove(splash);
                    SplashScreen.SplashScreenComplete();
                }

                // Enter game screen; AppManager starts the game when nothing holds it
                AppManager.EnterGameScreen("MainPage");
            }
            finally
            {
                loadedSemaphore.Release();
            }

            // Offer the report of a previous crash
            await CrashReports.ShowCrashReportIfAvailable();
        }

        // Root scene
        public Canvas RootScene
        {
            get { return scaledScene; }
        }

        // Unscaled root scene
        public Canvas UnscaledScene
        {
            get { return unscaledScene; }
        }
        
        // Surface overlay
        public Panel SurfaceOverlay
        {
            get { return surfaceOverlay; }
        }

        // ChildModeOff UI
        public ChildModeOff ChildModeControl { get; private set; }

        // Record button
        public ImageButton RecorderButton { get; private set; }

        // Video gallery button
        public ImageButton VideoGalleryButton { get; private set; }
        
        // Info button grid
        public Grid InfoButtonContainer { get; set; }

        // Info button
        public ImageButton InfoButton { get; private set; }

        // Give-out presents button
        public ImageButton GridButton { get; private set; }

        // Feeding button
        public ImageButton MilkAndCookiesButton { get; private set; }

        // Cuddle button
        public ImageButton PhotoTomButton { get; private set; }

        // Kick button
        public ImageButton PhotoAssButton { get; private set; }

        // Throw snowball button
        public ImageButton SnowballButton { get; private set; }

        // Present button
        public ImageButton PresentButton { get; private set; }
        
        // DoubleKeyframe for videoUpStoryboard Animation
        public DoubleKeyFrame VideoUpStoryboardKeyFrame
        {
            get { return videoUpStoryboardKeyFrame; }
        }
        
        // Video Up storyboard
        public Storyboard VideoUpStoryboard
        {
            get { return videoUpStoryboard; }
        }
        
        // DoubleKeyFrame for messageBoxUpStoryboard Animation
        public DoubleKeyFrame MessageBoxStoryboardKeyFrame
        {
            get { return messageBoxStoryboardKeyFrame; }
        }
        
        // Message box up storyboard
        public Storyboard MessageBoxUpStoryboard
        {
            get { return messageBoxUpStoryboard; }
        }

        // Photoshooting canvas
        public Canvas PhotoshootingCanvas
        {
            get { return photoshootingCanvas; }
        }

        // Photoshooting action grid
        public Grid PhotoshootingGrid
        {
            get { return photoshootingGrid; }
        }

        // Custom text-box Santa
        public TextBox PhotoshootingTextBox
        {
            get { return photoshootingTextBox; }
        }

        // Custom Text box Ass
        public TextBox PhotoshootingAssTextBox
        {
            get { return photoshootingAssTextBox; }
        }

        // Photoshooting button bar
        public Image LetterShareButtonBarImage { get; private set; }

        // Photoconfirmation refresh button
        public ImageButton LetterPhotoChangeButton { get; private set; }

        // Photoconfirmation share button
        public ImageButton LetterShareButton { get; private set; }

        // Photoconfirmation cancel button
        public ImageButton LetterCloseButton { get; private set; }
        
        // Create GUI
        private void CreateGUI()
        {
            SurfaceOverlay.Visibility = Visibility.Collapsed;

            // Set heights
            buttonGridBaseRow.MinHeight = 64;

            bool medOrFullMemAvail = true;

            ulong appMemoryUsageLimit = Windows.System.MemoryManager.AppMemoryUsageLimit;
            // More than 200 MB of app memory limit counts as medium or full memory. For example
            // 200 * 1024 * 1024 = 209715200 bytes, and a limit of exactly that value is not enough
            // to show the record button.
            medOrFullMemAvail = appMemoryUsageLimit > (200ul * 1024ul * 1024ul);

            // Create record button on supported platforms and asset set
            if (Recorder.IsVideoRecordingAvailable && medOrFullMemAvail)
            {
                // RecorderButton stays null when recording is unavailable or memory is low, so
                // every later use checks it for null.
                RecorderButton = new RecordButton();
                RecorderButton.Style = (Style)Resources["WhiteRecordActionButton"];
                RecorderButton.Visibility = Visibility.Collapsed;
                    // The record button is created collapsed and does not use a pressed state.
                    RecorderButton.UsePressedState = false;
                AddToGrid(RecorderButton, buttonGridBaseRow, 0, 0);
            }
            
            // Create youtube video sharing button
            VideoGalleryButton = CreateActionButton("button_video_sharing.png");
            // The gallery button is created before the gallery event is wired and updated, so
            // UpdateVideoGalleryButton finds it already there.
            AddToGrid(VideoGalleryButton, buttonGridBaseRow, 0, 1);

            // Set up callback and update its state
            AppManager.OnVideoGalleryReady += OnVideoGalleryReady;
            // Applies the current gallery state at once instead of waiting for the next ready
            // event.
            UpdateVideoGalleryButton();

            // Create ChildmodeOff UI and add it to the root layout
            ChildModeControl = new ChildModeOff();
            ChildModeControl.Visibility = Visibility.Collapsed;
            // ChildModeControl must exist before SettingsChanged runs, because that method only
            // touches it when it is not null.
            RootLayout.Children.Add(ChildModeControl);
            
            // Create info button container
            InfoButtonContainer = new Grid();
            InfoButtonContainer.Style = (Style)Resources["MainScreenButtonNarrow"];
            
            // Create actual info button
            InfoButton = new InfoButton();
            InfoButton.Style = (Style)Resources["WhiteInfoActionButton"];
            InfoButton.Visibility = Visibility.Collapsed;
            ((InfoButton) InfoButton).ChildModeOffUI = ChildModeControl;
            // The container gets its own narrow style, separate from the info button inside it.
            InfoButtonContainer.Children.Add(InfoButton);

            // Add info button container to bottom corner
            AddToGrid(InfoButtonContainer, buttonGridBaseRow, 0, 3);
            
            // Update settings
            SettingsChanged(SettingsProperty.ChildMode);

            // Ignore pointer events so we won't eat controller actions
            InfoButtonContainer.PointerPressed += (s, e) => e.Handled = true;
            
            // Create give presents button
            GridButton = CreateActionButton("grid_icon_placeholder.png");
            // Row 0 and columns 0, 1, 3 and 4 of buttonGridBaseRow hold the record, gallery, info
            // and grid buttons; column 2 is the star column that spreads them apart.
            AddToGrid(GridButton, buttonGridBaseRow, 0, 4);
            
            // Create feeding button
            MilkAndCookiesButton = CreateActionButton("button_milk_and_cookies.png");
            MilkAndCookiesButton.HorizontalAlignment = HorizontalAlignment.Left;
            // Row 3 of buttonGrid holds the four action buttons in its Auto columns 0, 2, 4 and 6,
            // with star columns between them. The outer buttons are pinned left and right so they
            // reach the edges.
            AddToGrid(MilkAndCookiesButton, buttonGrid, 3, 0);
            
            // Create cuddling button
            PhotoTomButton = CreateActionButton("button_photoshooting_tom.png");
            AddToGrid(PhotoTomButton, buttonGrid, 3, 2);
            
            // Create face slap button
            PhotoAssButton = CreateActionButton("button_photoshooting_ass.png");
            AddToGrid(PhotoAssButton, buttonGrid, 3, 4);
            
            // Create throw snowball button
            SnowballButton = CreateActionButton("button_snowball.png");
            SnowballButton.HorizontalAlignment = HorizontalAlignment.Right;
            AddToGrid(SnowballButton, buttonGrid, 3, 6);
            
            // Create present button
            PresentButton = CreateActionButton("button_present.png");
            // The present button sits on the scaled scene at fixed scene coordinates, so it moves
            // and scales with the scene transform rather than with the button grids.
            RootScene.Children.Add(PresentButton);
            Canvas.SetLeft(PresentButton, 222f);
            Canvas.SetTop(PresentButton, 337f);

            // Set photoconfirmation visibility
            PhotoshootingCanvas.Visibility = Visibility.Collapsed;
            PhotoshootingGrid.Visibility = Visibility.Collapsed;
            PhotoshootingTextBox.Visibility = Visibility.Collapsed;
            PhotoshootingAssTextBox.Visibility = Visibility.Collapsed;
            
            // Set text boxes, Santa first and then Ass
            UITheme.AssignFont(PhotoshootingTextBox, UITheme.SharePostcardFont);
            UITheme.AssignFont(PhotoshootingAssTextBox, UITheme.SharePostcardFont);
            // The postcard text boxes start disabled and collapsed, and both use the postcard
            // font.
            PhotoshootingTextBox.IsEnabled = false;
            PhotoshootingAssTextBox.IsEnabled = false;
            
            // Assign photoconfirmation control button bar
            LetterShareButtonBarImage = this.letterShareButtonBarImage;

            // Create refresh photoconfirmation button
            LetterPhotoChangeButton = CreateImageButton("letter_refresh.png", "/Assets/Shared/", (Style)Resources["PhotoshootingButton"]);
            AddToGrid(LetterPhotoChangeButton, photoshootingGrid, 0, 1);
            
            // Create share photoconfirmation button
            LetterShareButton = CreateImageButton("letter_share.png", "/Assets/Shared/", (Style)Resources["PhotoshootingButton"]);
            AddToGrid(LetterShareButton, photoshootingGrid, 0, 2);
            // Share is hidden in child mode; SettingsChanged at the end of CreateGUI applies the
            // same rule again.
            LetterShareButton.Hidden = TalkingFriendsApplicationSettings.IsChildMode;
            
            // Create close photoconfirmation button
            LetterCloseButton = CreateImageButton("letter_close.png", "/Assets/Shared/", (Style)Resources["PhotoshootingButton"]);
            AddToGrid(LetterCloseButton, photoshootingGrid, 0, 3);
            
            // Update settings
            SettingsChanged(SettingsProperty.ChildMode);
        }
        
        // Portrait mode alignments
        private void SetPortraitStyles()
        {
            SetStyles();
        }
        
        // Landscape mode alignments
        private void SetLandscapeStyles()
        {
            SetStyles("Landscape");
        }
        
        // Set styles according to orientation
        private void SetStyles(string orientation = "")
        {
            // InfoButton is set in CreateGUI, which the constructor runs, so this guard skips
            // restyling until the GUI exists and after CleanUp has cleared it.
            if (InfoButton == null)
                return;

            if (RecorderButton != null)
            {
                // Style keys are the base name plus the suffix, for example "ActionButton" in
                // portrait and "ActionButtonLandscape" in landscape. Every such key must exist in
                // the resources or the cast gets null.
                RecorderButton.Style = (Style) Resources["WhiteRecordActionButton" + orientation];
            }
            VideoGalleryButton.Style = (Style) Resources["ActionButton" + orientation];

            InfoButton.Style = (Style) Resources["WhiteInfoActionButton" + orientation];
            InfoButtonContainer.Style = (Style) Resources["MainScreenButtonNarrow" + orientation];
            GridButton.Style = (Style) Resources["ActionButton" + orientation];
            MilkAndCookiesButton.Style = (Style) Resources["ActionButton" + orientation];
            PhotoTomButton.Style = (Style) Resources["ActionButton" + orientation];
            PhotoAssButton.Style = (Style) Resources["ActionButton" + orientation];
            SnowballButton.Style = (Style) Resources["ActionButton" + orientation];
            PresentButton.Style = (Style) Resources["ActionButton" + orientation];
            
            LetterPhotoChangeButton.Style = (Style) Resources["PhotoshootingButton" + orientation];
            LetterShareButton.Style = (Style) Resources["PhotoshootingButton" + orientation];
            LetterCloseButton.Style = (Style) Resources["PhotoshootingButton" + orientation];
        }
        
        // Local settings changed
        private void SettingsChanged(SettingsProperty prop)
        {
            if (prop == SettingsProperty.ChildMode)
            {
                // Each control is checked for null because this runs both during CreateGUI, before
                // all controls exist, and from the settings event.
                if (RecorderButton != null)
                    RecorderButton.Hidden = TalkingFriendsApplicationSettings.IsChildMode;
                if (ChildModeControl != null)
                    ChildModeControl.Visibility = Visibility.Collapsed;
                if (LetterShareButton != null)
                    LetterShareButton.Hidden = TalkingFriendsApplicationSettings.IsChildMode;
                UpdateVideoGalleryButton();
            }
            else if (prop == SettingsProperty.UserRecordedVideos)
                UpdateVideoGalleryButton();
        }
        
        // Create simple image button
        private ImageButton CreateActionButton(string imageName, bool narrow = false, string path = null)
        {
            // A null path makes CreateImageButton fall back to the default buttons folder.
            return CreateImageButton(imageName, path, (Style) Resources[narrow ? "ActionButtonNarrow" : "ActionButton"]);
        }

        // Create image button
        private ImageButton CreateImageButton(string imageName, string path, Style style)
        {
            string imagePath = "/Assets/1024/buttons/";
            if (path != null)
                imagePath = path;
            imagePath = "ms-appx://" + imagePath;
            
            ImageButton imageButton = new ImageButton();
            imageButton.Style = style;
            imageButton.Source = new Uri(imagePath + imageName, UriKind.RelativeOrAbsolute);
            // Buttons start collapsed and are shown by other code.
            imageButton.Visibility = Visibility.Collapsed;
            return imageButton;
        }
        
        // Helper method to insert an element into grid at given row and column
        private void AddToGrid(FrameworkElement element, Grid grid, int row, int col)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, col);
            // Row and column are set before the element is added, so the grid places it straight
            // away.
            grid.Children.Add(element);
        }

        private async void OfflineAdBannerTapped(object sender, EventArgs e)
        {
            // Runs when the offline ad banner is tapped; it takes the same purchase path as the
            // Remove Ads info entry.
            await PurchaseUpgradeIAP();
        }

        // Update current IAP status
        private void UpdateIapStatus()
        {
            if (AppContext.Instance.UserData.IsIAPUser)
            {
                // For a user who has paid, the Remove Ads entry is hidden and all banner offsets
                // are reset to zero, because no banner will be shown.
                Info.AvailableItems.Find(entry => entry.EntryType == InfoEntryType.RemoveAds).Ignore = true;
                if (topRowButtonsStackPanel != null) topRowButtonsStackPanel.Margin = new Thickness(0.0f);
                if (ChildModeControl != null) ChildModeControl.TopOffset = 0.0f;
                AppUpdateDialog.TopOffset = 0.0f;
                GameAdManager.Instance.OnIapPurchased(this, EventArgs.Empty);
                Logger.InfoT("MainPage.UpdateIapStatus", "IAP Active: " + productId);
            }
            else
            {
                Logger.InfoT("MainPage.UpdateIapStatus", "IAP Inactive: " + productId);
            }
        }
        
        // Purchase full version product
        public async Task PurchaseUpgradeIAP()
        {
            Logger.InfoT("MainPage.PurchaseUpgradeIAP", "Starting purchase: " + productId);
            {
                // With no connection the game playback is paused while the dialog is open and
                // resumed after, using the same key for both calls. Nothing is bought.
                if (!CommonUtils.IsInternetConnectionAvailable())
                {
                    AppManager.PreventGamePlayback("RemoveAdsNoInternet");
                    await SystemDialog.ShowAsync("", LocalizationManager.BillingErrorMsg3, LocalizationManager.Ok);
                    AppManager.AllowGamePlayback("RemoveAdsNoInternet");
                    return;
                }
                
                // Run purchase
                PurchaseManager.Instance.Buy(productId);
            }
        }
        
        // The video gallery visibility has changed
        private void OnVideoGalleryReady(object sender, object e)
        {
            // Update button visibility
            CommonUtils.RunOnMainThreadAsync(() => UpdateVideoGalleryButton());
        }
        
        // Update video gallery button visibility
        private void UpdateVideoGalleryButton()
        {
            // The gallery button is hidden unless the gallery is ready, child mode is off and
            // user-recorded videos are enabled.
            if (VideoGalleryButton != null)
                VideoGalleryButton.Hidden = !AppManager.IsVideoGalleryReady || TalkingFriendsApplicationSettings.IsChildMode || !TalkingFriendsApplicationSettings.UserRecordedVideos;
        }
        
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Each handler is removed before it is added so that navigating to the page again does
            // not register it twice.
            Window.Current.SizeChanged -= WindowSizeChanged;
            Window.Current.SizeChanged += WindowSizeChanged;
            ApplicationView.GetForCurrentView().VisibleBoundsChanged -= VisibleBoundsChanged;
            ApplicationView.GetForCurrentView().VisibleBoundsChanged += VisibleBoundsChanged;
            // These handlers are added without removing them first. Each return to the page adds
            // another copy until OnNavigatingFrom removes one.
            GameAdManager.Instance.OfflineAdClicked += OfflineAdBannerTapped;
            GameAdManager.Instance.BannerLayoutChanged += OnBannerLayoutChanged;
            // The constructor already subscribed OnVideoGalleryReady once, so after navigation the
            // handler can be registered twice.
            AppManager.OnVideoGalleryReady += OnVideoGalleryReady;
            TalkingFriendsApplicationSettings.SettingsChanged += SettingsChanged;
            SettingsChanged(SettingsProperty.ChildMode);
            // Lays the page out at once for the current window. This does nothing while
            // ResizingDisabled is true, which the constructor sets.
            OnWindowSizeChanged();
        }
        
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
            Window.Current.SizeChanged -= WindowSizeChanged;
            ApplicationView.GetForCurrentView().VisibleBoundsChanged -= VisibleBoundsChanged;
            GameAdManager.Instance.OfflineAdClicked -= OfflineAdBannerTapped;
            GameAdManager.Instance.BannerLayoutChanged -= OnBannerLayoutChanged;
            AppManager.OnVideoGalleryReady -= OnVideoGalleryReady;
            TalkingFriendsApplicationSettings.SettingsChanged -= SettingsChanged;
        }
        
        // Engine event callback
        public void OnEvent(int eventId, object eventData)
        {
            switch (eventId)
            {
                // Purchase state changed event
                case -202:
                    // Repetetive, I know, but safer
                    UpdateIapStatus();

                    // The page updates IAP status on every purchase state change, but confirms and
                    // tracks the purchase only when the state is PURCHASED.
                    PurchaseStateChangeData purchaseData = eventData as PurchaseStateChangeData;
                    if (purchaseData != null && purchaseData.PurchaseState == PurchaseState.PURCHASED)
                    {
                        PurchaseManager.Instance.ConfirmPurchaseProcessed(purchaseData.TransactionId);
                        EventTracker.Instance.AddPurchaseEvent(purchaseData);
                    }

                    break;

                // Store data loaded: a licence restored from the store applies now
                case CommonEvents.BILLING_BECOMES_AVAILABLE:
                    UpdateIapStatus();
                    break;
            }
        }
        
        // Clean up game
        private void PageExited(Type pageType)
        {
            // Unregister billing events
            EventBus.Instance.RemoveListener(-202, this);
            EventBus.Instance.RemoveListener(CommonEvents.BILLING_BECOMES_AVAILABLE, this);

            // Billing events are always removed; the game itself is cleaned up only when the page
            // being left is MainPage.
            if (pageType == typeof(MainPage))
            {
                // Leave game screen
                AppManager.LeaveGameScreen("MainPage");

                // Clean up game
                CleanUp();
            }
        }
        
        // Clean up game
        private void CleanUp()
        {
            // Destruct the banner
            GameAdManager.Instance.CleanupBanner();

            // Unregister page event handler
            NavigationManager.PageExit -= PageExited;

            // Don't render and destroy
            if (engine != null && engine is EngineImpl)
                ((EngineImpl) engine).ContentElement = null;
            
            // Clear references
            Instance = null;
            // Instance is cleared here, so the Remove Ads handler set up in Init needs a newer
            // page to have set Instance again.
            splash = null;
            engine = null;
            app = null;
            if  (InfoButton != null)
            {
                ((InfoButton) InfoButton).ChildModeOffUI = null;
                // The info button's link to ChildModeControl is cleared before both references are
                // dropped.
                InfoButton = null;
            }
            ChildModeControl = null;
        }

        // Whether to bypass external resizing calls by the W8 environment
        public bool ResizingDisabled { get; set; }

        // Callback for banner changes
        private void OnBannerLayoutChanged(object sender, BannerLayoutChangedEventArgs e)
        {
            if (e.Visible)
            {
                // Calculate margin for the unscaled scene
                int height = (int)(((e.BannerHeight / this.RootLayout.Height) * 480));
                topRowButtonsStackPanel.Margin = new Thickness(0.0f, height, 0.0f, 0.0f);
            
                // The child mode control and the update dialog are moved down by the raw banner
                // height in pixels, not by the scaled value.
                ChildModeControl.TopOffset = (int)e.BannerHeight;
                AppUpdateDialog.TopOffset = (int)e.BannerHeight;
            }
            else
            {
                topRowButtonsStackPanel.Margin = new Thickness(0.0f);

                ChildModeControl.TopOffset = 0.0f;
                AppUpdateDialog.TopOffset = 0.0f;
            }
        }

        // Window size changed event called, reposition layout
        public void OnWindowSizeChanged()
        {
            // Set by the constructor so the host decides when layout happens; while it is true no
            // resize work and no WindowResizing/WindowResized events occur.
            if (ResizingDisabled)
                return;
            
            // WindowResizing is fired before the relayout and WindowResized after it, so listeners
            // see a before/after pair around each resize.
            EventBus.Instance.FireEvent(CommonEvents.WindowResizing);

            // Do resizing of the root layout
            ApplicationHelper.FitVideoToScreenInAspectRatio(this.RootLayout, 2f / 3f);
            
            ApplicationHelper.TransformElementToFitBounds(this.RootScene, this.RootLayout.Width, this.RootLayout.Height);
            
            // The button grids are placed using the scene transform set just before, so they line
            // up with the scaled scene.
            ApplicationHelper.PositionAndFitWidthAfterTransform(this.buttonGrid, this.RootScene.RenderTransform, this.RootLayout.Width, this.RootLayout.Height);
            
            ApplicationHelper.PositionAndFitWidthAfterTransform(this.photoshootingGrid, this.RootScene.RenderTransform, this.RootLayout.Width, this.RootLayout.Height);

            // WindowSizeChanged is the first place we're informed when container size changes. This is valid for entire app,
            // so we forward it to all modules that need to relayout themselves (that's mainly just banners as of now).
            GameAdManager.Instance.OnWindowSizeChanged(this.RootLayout.Width, this.RootLayout.Height);
            
            // Clip the layout for the Video to be able to bounce
            this.RootLayout.Clip = new RectangleGeometry()
            {
                Rect = new Rect(0, 0, RootLayout.Width + 2, RootLayout.Height + 2)
            };
            
            // Update styles
            if (CommonUtils.IsApplicationLandscape)
                SetLandscapeStyles();
            else
                SetPortraitStyles();


            // Styles are switched by orientation after layout, so the buttons get landscape or
            // portrait sizes for the new bounds.
            EventBus.Instance.FireEvent(CommonEvents.WindowResized);
        }

        // Window size changed (external)
        private void WindowSizeChanged(object sender, WindowSizeChangedEventArgs e)
        {
            OnWindowSizeChanged();
        }

        // Visible bounds changed (external)
        private void VisibleBoundsChanged(ApplicationView sender, object args)
        {
            OnWindowSizeChanged();
        }
    }
}
