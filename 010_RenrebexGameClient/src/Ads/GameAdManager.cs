/*
 * Connects the shared ad base class to this game's events. Closing the info menu or the recorder
 * sharing list triggers an interstitial, both grid load events feed OnGridDataLoaded, and entering
 * or leaving the game screen is passed on to AppManager. Each instance subscribes to the
 * AppManager events in its constructor.
 */
using System;
using Newtonsoft.Json.Linq;
using Renrebex.Core;
using Renrebex.Ads;
using Renrebex.Core.Utils;
using AppContext = Renrebex.Core.AppContext;

namespace Renrebex.GameClient.Ads
{
  public class GameAdManager : GameAdManagerBase
  {
    public static GameAdManager Instance = new GameAdManager();

    public GameAdManager()
    {
      
      AppManager.OnInfoMenuClose += AppManager_TriggerInterstitial;
      AppManager.OnRecorderSharingListClose += AppManager_TriggerInterstitial;
    }

    private void AppManager_TriggerInterstitial(object sender, EventArgs e)
    {
      // Permission for the next interstitial is granted before the show request, so that request
      // sees it.
      AllowNextInterstitial();
      ShowInterstitialIfReady();
    }

    protected override void RegisterGridEvents()
    {
      // Removing before adding keeps each handler subscribed once even if registration runs
      // repeatedly; in C#, removing a handler that was never added does nothing.
      AppContext.Instance.GridManager.OnFreshGridDataDownload -= OnGridDataLoaded;
      AppContext.Instance.GridManager.OnGridDataLoad -= OnGridDataLoaded;
      AppContext.Instance.GridManager.OnFreshGridDataDownload += OnGridDataLoaded;
      AppContext.Instance.GridManager.OnGridDataLoad += OnGridDataLoaded;
    }

    protected override void UnregisterGridEvents()
    {
      AppContext.Instance.GridManager.OnFreshGridDataDownload -= OnGridDataLoaded;
      AppContext.Instance.GridManager.OnGridDataLoad -= OnGridDataLoaded;
    }

    protected override void LeaveGameScreen(string callerId)
    {
      AppManager.LeaveGameScreen(callerId);
    }

    protected override void EnterGameScreen(string callerId)
    {
      AppManager.EnterGameScreen(callerId);
    }
  }
}
