// Stand-in for SOMAWP81, the Smaato ad SDK for Windows Phone 8.1 (banner SomaAd, SomaInterstitialAd
// and its AdViewer popup content). The SDK is not available here. This plain stand-in requests
// nothing and never fills an ad: no NewAdAvailable, AdError or AdClick is ever raised, so the
// ad managers' load timeout moves on to the next provider. Only the members the game calls.
using System;
using Windows.UI.Xaml.Controls;

namespace SOMAWP81
{
    public delegate void SomaAdErrorHandler(object sender, string ErrorCode, string ErrorDescription);

    public class SomaAd
    {
        public int Pub { get; set; }
        public int Adspace { get; set; }
        public bool Coppa { get; set; }
        public int AdInterval { get; set; }
        public bool LocationUseOK { get; set; }

        public string ErrorCode { get; private set; }
        public string ErrorDescription { get; private set; }
        public string AdType { get; private set; }
        public string Uri { get; private set; }
        public string AdImageFileName { get; private set; }

        public event EventHandler NewAdAvailable;
        public event SomaAdErrorHandler GetAdError;

        public void GetAd()
        {
        }

        public void Dispose()
        {
        }
    }

    public class SomaInterstitialAd
    {
        public int Pub { get; set; }
        public int Adspace { get; set; }
        public bool ShowErrors { get; set; }
        public bool LocationUseOK { get; set; }
        public bool FormatStrict { get; set; }

        public event EventHandler NewAdAvailable;
        public event SomaAdErrorHandler AdError;
        public event EventHandler AdClick;

        public void LoadInterstitial()
        {
        }

        public void ShowInterstitial()
        {
        }

        public void CloseInterstitial()
        {
        }
    }

    /// <summary>
    /// The control the SDK puts in its interstitial popup; Content is its layout.
    /// </summary>
    public class AdViewer : UserControl
    {
    }
}
