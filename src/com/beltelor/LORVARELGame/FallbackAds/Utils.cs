/*
 * Shared steps for fallback ads: the Resources path of an ad set, a stored index that makes ads
 * take turns, putting a texture on a view, and opening an ad's link with a log line.
 */
using System.Collections.Immutable;
using com.beltelor.LORVARELGame.FallbackAds.views;
using com.beltelor.LORVARELLib.Collection;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Filesystem;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using UnityEngine;

namespace com.beltelor.LORVARELGame.FallbackAds {
  public enum FallbackAdType { Banner, Interstitial }

  public class FallbackAdPaths {
    public readonly PathStr runtimeResourcesAssetPath;
    public FallbackAdPaths(string name) { runtimeResourcesAssetPath = new PathStr("FallbackAds/" + name); }
  }

  static class Utils {
    /// <summary>
    /// Kept in PlayerPrefs under name + "_lastShownAdIdx"; the default −1 makes the first nextAd
    /// pick index 0.
    /// </summary>
    public static PrefVal<int> createLastShownAdIndexPreference(string name) =>
      PrefVal.player.integer(name + "_lastShownAdIdx", -1);

    /// <summary>Moves the index on, wrapping around, and returns that ad.</summary>
    public static FallbackAd nextAd(NonEmpty<ImmutableList<FallbackAd>> ads, Ref<int> lastShownAdIdx) {
      // E.g. 3 ads with last index 2: (2 + 1) % 3 = 0 wraps back to the first.
      var idx = (lastShownAdIdx.value + 1) % ads.a.Count;
      lastShownAdIdx.value = idx;
      return ads.a[idx];
    }

    public static void updateViewTexture(FallbackAdView view, Texture texture) => view.image.texture = texture;

    public static void openUrl(FallbackAd ad, FallbackAdType type) {
      Log.d.info($"Opening {type} fallback ad {ad}");
      Application.OpenURL((string) ad.link);
    }
  }
}
