/*
 * Builds an Android-only ad network factory that turns the network config into one video ad and
 * exposes it as interstitial functions for loading, showing, cache results and an availability
 * check. The init data supplies the config, the test-mode flag and the tracker.
 */
using com.beltelor.LORVARELGame.Configuration;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELGame.AdNetworks {
  class SuperAwesomeVideoAdNet : SuperAwesomeHelpers {
    public static AdNetworkProvider.IFactory factory(
      AdNetwork NETWORK, Fn<LORVARELConfig, SuperAwesomeCfg> getCfg
    ) => new AdNetworkProvider.Factory<SuperAwesomeAdNet.FactoryData>(
      NETWORK, new [] { RuntimePlatform.Android },
      initData => AdNetworkProviderHelpers.createData(new SuperAwesomeAdNet.FactoryData(
        getCfg(initData.cfg), LORVARELGame.adNetworkTestMode.value, initData.deps.adsTracker
      )),
      null,
      data => {
        var config = data.cfg;

        var video = new SAVideo(
          NETWORK, config.interstitialVideoId, config.isParentalGateEnabled,
          data.testModeEnabled, "Video", data.tracker
        );
        var cacheResultObs = createCacheResultObs(video.events);
        var eventListeners = createSingleSubscriberAdEventListeners(video, data.tracker);
        return AdNetworkProviderHelpers.interstitialFns(
          NETWORK, video.load,
          report => {
            // The report callback is subscribed before play, so events raised once playback starts
            // reach it.
            eventListeners.subscribe(report);
            video.play();
          },
          cacheResultObs,
          F.some<AdNetworkProviderHelpers.CheckIfHasAdNow>(video.hasAvailable)
        );
      },
      null, null
    );
  }
}
