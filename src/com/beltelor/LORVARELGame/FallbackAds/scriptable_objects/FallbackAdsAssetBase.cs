/*
 * Base asset holding a serialized array of fallback ads behind a getter-only property.
 */
using UnityEngine;

namespace com.beltelor.LORVARELGame.FallbackAds.scriptable_objects {
  public abstract class FallbackAdsAsset : ScriptableObject {
    [SerializeField] protected FallbackAd[] _ads;
    public FallbackAd[] ads => _ads;
  }
}
