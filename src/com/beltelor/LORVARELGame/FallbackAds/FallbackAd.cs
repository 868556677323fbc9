/*
 * Describes one fallback ad as a serializable value: a link, an app identifier and a Resources
 * path to its artwork. load fetches the texture asynchronously and logs any failure, passing the
 * result through unchanged. Equality, hashing and the == and != operators all compare the same
 * three fields, so two separately built ads with equal data count as the same ad.
 */
using System;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Filesystem;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using com.beltelor.LORVARELLib.ResourceReference;
using UnityEngine;

namespace com.beltelor.LORVARELGame.FallbackAds {
  [Serializable]
  public class FallbackAd : IEquatable<FallbackAd> {
    [SerializeField] private Url _link;
    public Url link => _link;

    [SerializeField] private string _appIdentifier;
    public string appIdentifier => _appIdentifier;

    /// <summary>
    /// Kept private, so outside code reaches the artwork only through load.
    /// </summary>
    [SerializeField] private PathStr pathInResources;

    public Future<Either<string, Texture>> load() {
      // Only the second element of the pair returned by loadAsync is used. The map returns the
      // Either as it is, so callers still get the error on the Left and the Texture on the Right.
      return ResourceReference.loadAsync<Texture>(pathInResources)._2.map(errorOrTexture => {
        // Do if error
        if (errorOrTexture.isLeft) {
          Log.d.error($"Error while loading {this}: {errorOrTexture.__unsafeGetLeft}");
        }
        return errorOrTexture;
      });
    }

    public FallbackAd(Url _link, string _appIdentifier, PathStr pathInResources) {
      this._link = _link;
      this._appIdentifier = _appIdentifier;
      this.pathInResources = pathInResources;
    }

    public override string ToString() {
      return $"{nameof(FallbackAd)}(" +
             $"{nameof(this._link)}: {(string) this._link}, " +
             $"{nameof(this._appIdentifier)}: {this._appIdentifier}, " +
             $"{nameof(this.pathInResources)}: {(string) this.pathInResources})";
    }

    public override int GetHashCode() {
      unchecked {
        var hashCode = 0;
        // Each field is folded in with a multiply by 397 and an xor inside unchecked, so overflow
        // wraps instead of throwing; a null app identifier contributes 0.
        hashCode = (hashCode * 397) ^ this._link.GetHashCode();
        hashCode = (hashCode * 397) ^ (this._appIdentifier == null ? 0 : this._appIdentifier.GetHashCode());
        hashCode = (hashCode * 397) ^ this.pathInResources.GetHashCode();
        return hashCode;
      }
    }

    public bool Equals(FallbackAd other) {
      return this._link.Equals(other._link) && string.Equals(this._appIdentifier, other._appIdentifier) && this.pathInResources.Equals(other.pathInResources);
    }

    public override bool Equals(object obj) {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      return obj is FallbackAd && Equals((FallbackAd) obj);
    }

    public static bool operator ==(FallbackAd left, FallbackAd right) {
      return object.Equals(left, right);
    }

    public static bool operator !=(FallbackAd left, FallbackAd right) {
      return !object.Equals(left, right);
    }
  }
}
