/*
 * Defines the shapes in which ad networks offer ads, and a generic factory that builds a network's
 * interstitial. A Factory<Data> is given the platforms it runs on, a function that turns InitData
 * (the game config and the ads tracker) into network-specific data, and functions that build ad
 * functions from that data. createInterstitial checks the current platform, builds the data and
 * passes it to the interstitial builder. InterstitialFns bundles what callers use: load to fetch
 * an ad, show with a callback for ad events, cacheResult to hear whether a load worked, and an
 * optional check for an ad being ready now.
 */
using System;
using System.Linq;
using com.beltelor.LORVARELGame.Configuration;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public enum AdNetwork { SuperAwesome }
  public enum AdEvent { Loaded, FailedToLoad, Shown, Clicked, Closed }
  public enum AdShowResult { success }

  public class AdsTracker {
    public void track(AdNetwork network, AdEvent adEvent) => Debug.Log($"Ad {network}: {adEvent}");
  }

  public class BannerShowHideFns {
    public readonly Fn<AdShowResult> show;
    public readonly Action hide;
    public BannerShowHideFns(Fn<AdShowResult> show, Action hide) { this.show = show; this.hide = hide; }
  }

  public class InterstitialFns {
    public readonly AdNetwork network;
    public readonly Action load;
    public readonly Action<Action<AdEvent>> show;
    public readonly Subject<bool> cacheResult;
    public readonly Option<AdNetworkProviderHelpers.CheckIfHasAdNow> hasAdNow;

    public InterstitialFns(
      AdNetwork network, Action load, Action<Action<AdEvent>> show, Subject<bool> cacheResult,
      Option<AdNetworkProviderHelpers.CheckIfHasAdNow> hasAdNow
    ) {
      this.network = network; this.load = load; this.show = show; this.cacheResult = cacheResult; this.hasAdNow = hasAdNow;
    }
  }

  public static class AdNetworkProvider {
    public class Deps {
      public readonly AdsTracker adsTracker;
      public Deps(AdsTracker adsTracker) { this.adsTracker = adsTracker; }
    }

    public class InitData {
      public readonly LORVARELConfig cfg;
      public readonly Deps deps;
      public InitData(LORVARELConfig cfg, Deps deps) { this.cfg = cfg; this.deps = deps; }
    }

    public interface IFactory {
      AdNetwork network { get; }
      /// <summary>None off the factory's platforms or where it has no interstitial.</summary>
      Option<InterstitialFns> createInterstitial(InitData initData);
    }

    public class Factory<Data> : IFactory {
      public AdNetwork network { get; }
      readonly RuntimePlatform[] platforms;
      readonly Fn<InitData, Option<Data>> createData;
      readonly Fn<Data, InterstitialFns> interstitial;

      public Factory(
        AdNetwork network, RuntimePlatform[] platforms, Fn<InitData, Option<Data>> createData,
        Fn<Data, BannerShowHideFns> banner, Fn<Data, InterstitialFns> interstitial,
        Delegate rewardedVideo, Delegate offerwall
      ) {
        this.network = network; this.platforms = platforms; this.createData = createData; this.interstitial = interstitial;
      }

      /// <summary>
      /// Beyond the cases noted on the interface, this also gives None when createData gives None;
      /// the foreach over that Option returns on its single pass.
      /// </summary>
      public Option<InterstitialFns> createInterstitial(InitData initData) {
        if (interstitial != null && platforms.Contains(Application.platform))
          foreach (var data in createData(initData)) return interstitial(data).some();
        return Option<InterstitialFns>.None;
      }
    }
  }

  public static class AdNetworkProviderHelpers {
    public delegate bool CheckIfHasAdNow();

    /// <summary>
    /// Wraps any value, even null, as Some, so this data step never gives None.
    /// </summary>
    public static Option<A> createData<A>(A data) => data.some();

    public static InterstitialFns interstitialFns(
      AdNetwork network, Action load, Action<Action<AdEvent>> show, Subject<bool> cacheResult,
      Option<CheckIfHasAdNow> hasAdNow
    ) => new InterstitialFns(network, load, show, cacheResult, hasAdNow);
  }
}
