/*
 * Holds the settings and factory data for the AdNetwork.SuperAwesome video network, and helpers
 * that shape an SAVideo's event stream for interstitial users. createCacheResultObs maps Loaded to
 * true and FailedToLoad to false and ignores other events; the single-subscriber helper gives show
 * callers one slot for events.
 */
using System;
using com.beltelor.LORVARELLib.dispose;
using com.beltelor.LORVARELLib.Reactive;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public class SuperAwesomeCfg {
    public readonly int interstitialVideoId;
    public readonly bool isParentalGateEnabled;

    public SuperAwesomeCfg(int interstitialVideoId, bool isParentalGateEnabled) {
      this.interstitialVideoId = interstitialVideoId; this.isParentalGateEnabled = isParentalGateEnabled;
    }
  }

  public static class SuperAwesomeAdNet {
    public class FactoryData {
      public readonly SuperAwesomeCfg cfg;
      public readonly bool testModeEnabled;
      public readonly AdsTracker tracker;

      public FactoryData(SuperAwesomeCfg cfg, bool testModeEnabled, AdsTracker tracker) {
        this.cfg = cfg; this.testModeEnabled = testModeEnabled; this.tracker = tracker;
      }
    }
  }

  class SuperAwesomeHelpers {
    protected static Subject<bool> createCacheResultObs(Subject<AdEvent> events) {
      var cacheResult = new Subject<bool>();
      events.subscribe(new DisposableTracker(), adEvent => {
        // Each later load result pushes again, and Subject keeps no last value, so subscribe
        // before loading.
        if (adEvent == AdEvent.Loaded) cacheResult.push(true);
        else if (adEvent == AdEvent.FailedToLoad) cacheResult.push(false);
      });
      return cacheResult;
    }

    /// <summary>Tracks every event and passes it to the latest subscriber only.</summary>
    protected static SingleSubscriber createSingleSubscriberAdEventListeners(SAVideo video, AdsTracker tracker) {
      var listeners = new SingleSubscriber();
      video.events.subscribe(new DisposableTracker(), adEvent => {
        tracker.track(video.network, adEvent);
        // Before any subscribe, events are still tracked but reach no callback.
        listeners.report?.Invoke(adEvent);
      });
      return listeners;
    }

    protected class SingleSubscriber {
      internal Action<AdEvent> report;
      public void subscribe(Action<AdEvent> report) => this.report = report;
    }
  }
}
