/*
 * Builds fallback ad controllers from an asset in Resources and runs a rotating fallback banner.
 * loadAndCreate loads the asset, keeps only ads for apps not installed on the device, clones the
 * view prefab and hands both to a factory, timing each step in its own frame scope.
 * FallbackBannerAdsController builds itself through loadAndCreate. Its show loads the next ad,
 * reveals the canvas with a scale pop-up once the first texture arrives and keeps swapping ads on
 * a timer, while hide and Dispose undo that.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELGame.FallbackAds.scriptable_objects;
using com.beltelor.LORVARELGame.FallbackAds.views;
using com.beltelor.LORVARELLib.Collection;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.dispose;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Filesystem;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Platform;
using com.beltelor.LORVARELLib.Tween.fun_tween;
using com.beltelor.LORVARELLib.Utilities;
using UnityEngine;

namespace com.beltelor.LORVARELGame.FallbackAds.controllers {
  public static class FallbackAdsController {
    public static Option<Controller> loadAndCreate<Controller, AdsAsset, View>(
      ITiming timing, PathStr adsAssetPath, Fn<View, NonEmpty<ImmutableList<FallbackAd>>, Controller> create
    ) where AdsAsset : FallbackAdsAsset<View> where View : FallbackAdView {
      AdsAsset adsAsset;
      using (timing.frameScope("load")) {
        adsAsset = Resources.Load<AdsAsset>(adsAssetPath.unityPath);
        // A missing asset yields None rather than an error, so callers must handle an absent
        // controller.
        if (!adsAsset) return Option<Controller>.None;
      }

      IPlatformPackageManager packageManager;
      using (timing.frameScope("packageManager"))
        packageManager = PlatformPackageManager.packageManager;

      NonEmpty<ImmutableList<FallbackAd>> notInstalledGameAds;
      using (timing.frameScope("notInstalledGameAds")) {
        var notInstalledGameAdsOpt =
          adsAsset.ads.Where(ad => !packageManager.hasAppInstalled(ad.appIdentifier)).ToImmutableList().toNonEmpty();
        // If every listed app is already installed there is nothing to advertise, so no view is
        // cloned and None is returned.
        if (notInstalledGameAdsOpt.isNone) return Option<Controller>.None;
        notInstalledGameAds = notInstalledGameAdsOpt.__unsafeGetValue;
      }

      View view;
      using (timing.frameScope("view"))
        view = adsAsset.prefab.prefab.clone();

      Option<Controller> result;
      using (timing.frameScope("create"))
        result = F.some(create(view, notInstalledGameAds));

      return result;
    }
  }

  public class FallbackBannerAdsController : IDisposable {
    public static Option<FallbackBannerAdsController> createFromResources(ITiming timing) =>
      FallbackAdsController.loadAndCreate<FallbackBannerAdsController, FallbackBanners, FallbackBannerAdView>(
        timing,
        FallbackBanners.fallbackAdPaths.runtimeResourcesAssetPath,
        (FallbackBannerAdView view, NonEmpty<ImmutableList<FallbackAd>> ads) =>
          new FallbackBannerAdsController(view, ads)
      );

    private readonly DisposableTracker tracker = new DisposableTracker();
    private readonly DisposableTracker currentlyShownAdTracker = new DisposableTracker();
    private readonly FallbackBannerAdView view;
    private readonly NonEmpty<ImmutableList<FallbackAd>> ads;
    /// <summary>
    /// Created by Utils.createLastShownAdIndexPreference and passed to Utils.nextAd on every load
    /// to choose the next ad.
    /// </summary>
    private readonly Ref<int> lastShownAdIdx;
    private readonly TweenManager popUpAnim;
    private Option<FallbackAd> currentAd = Option<FallbackAd>.None;
    public readonly BannerShowHideFns bannerShowHideFn;

    private FallbackBannerAdsController(FallbackBannerAdView view, NonEmpty<ImmutableList<FallbackAd>> ads) {
      this.view = view;
      this.ads = ads;

      lastShownAdIdx = Utils.createLastShownAdIndexPreference("FallbackBannerAdsController");
      // Scales the image's parent from zero to one with an elastic-out ease over 0.9. hide rewinds
      // it, so each show pops up from zero again.
      popUpAnim = Tweener.tweenScale(view.image.transform.parent, Vector3.zero, Vector3.one, Eases.elasticOut, 0.9f)
      .managed();

      view.downloadGameButton.onClick.subscribe(
        tracker, _ => {
          // Iterates the Option, so a click before any texture has loaded does nothing, and later
          // clicks open the ad whose texture is on screen.
          foreach (var ad in currentAd)
            Utils.openUrl(ad, FallbackAdType.Banner);
        }
      );

      bannerShowHideFn = new BannerShowHideFns(
        show: () => {
          // Reports success at once, before the asynchronous load has finished or succeeded.
          show();
          return AdShowResult.success;
        },
        hide: hide
      );
    }

    public void Dispose() {
      // hide runs first to stop rotation and hide the canvas, then tracker.Dispose ends the click
      // subscription.
      hide();
      tracker.Dispose();
    }

    private void show() {
      // Load initial add
      loadAndSetNext().onSuccess(_ => {
        view.canvas.gameObject.SetActive(true);
        popUpAnim.play();
      });

      // Show rotating ads
      currentlyShownAdTracker.track(
        ASync.EveryXSeconds(view.showNextBannerAfterXSec, () => {
          loadAndSetNext();
          return true;
        })
      );
    }

    private void hide() {
      view.canvas.gameObject.SetActive(false);
      popUpAnim.rewind();
      currentlyShownAdTracker.Dispose();
    }

    private Future<Either<string, Texture>> loadAndSetNext() {
      var ad = Utils.nextAd(ads, lastShownAdIdx);
      var loadFuture = ad.load();
      loadFuture.onSuccess((Texture texture) => {
        Utils.updateViewTexture(view, texture);
        // currentAd changes only after a successful load, so a failed load leaves the previous ad
        // displayed and clickable.
        currentAd = ad.some();
      });

      return loadFuture;
    }
  }
}
