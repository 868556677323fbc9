/*
 * Defines ScriptableObject assets that pair a fallback ad view prefab with a list of ads, with one
 * subclass for banners and one for interstitials. Each subclass names its Resources location
 * through a static FallbackAdPaths. Its create factory builds an in-memory instance and copies the
 * given ads into an array.
 */
using System.Collections.Generic;
using System.Linq;
using com.beltelor.LORVARELGame.FallbackAds.views;
using com.beltelor.LORVARELLib.Data;
using JetBrains.Annotations;
using UnityEngine;

namespace com.beltelor.LORVARELGame.FallbackAds.scriptable_objects {
  public abstract class FallbackAdsAsset<View> : FallbackAdsAsset where View : FallbackAdView {
    [SerializeField, NotNull] protected View _prefab;
    /// <summary>
    /// Wraps the serialized prefab in a new TagPrefab on every read; the controller clones its view
    /// from this.
    /// </summary>
    public TagPrefab<View> prefab => TagPrefab.a(_prefab);
  }

  public class FallbackBanners : FallbackAdsAsset<FallbackBannerAdView> {
    public static readonly FallbackAdPaths fallbackAdPaths = new FallbackAdPaths("FallbackBanners");
    
    public static FallbackBanners create(
      FallbackBannerAdView fallbackBannerViewPrefab, IEnumerable<FallbackAd> banners
    ) {
      var asset = CreateInstance<FallbackBanners>();
      asset._prefab = fallbackBannerViewPrefab;
      asset._ads = banners.ToArray();
      return asset;
    }
  }

  public class FallbackInterstitials : FallbackAdsAsset<FallbackInterstitialAdView> {
    public static readonly FallbackAdPaths fallbackAdPaths = new FallbackAdPaths("FallbackInterstitials");
    
    public static FallbackInterstitials create(
      FallbackInterstitialAdView fallbackInterstitialViewPrefab, IEnumerable<FallbackAd> interstitials
    ) {
      var asset = CreateInstance<FallbackInterstitials>();
      asset._prefab = fallbackInterstitialViewPrefab;
      asset._ads = interstitials.ToArray();
      return asset;
    }
  }
}
