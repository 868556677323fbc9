/*
 * Loads an asset from Resources by the path's forward-slash form and returns the request with a
 * future: Right with the asset, or Left with a message when nothing of the asked type is there.
 */
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Filesystem;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELLib.ResourceReference {
  public static class ResourceReference {
    public static (ResourceRequest _1, Future<Either<string, A>> _2) loadAsync<A>(PathStr path) where A : Object {
      var request = Resources.LoadAsync<A>(path.unityPath);
      var future = new Future<Either<string, A>>();
      request.completed += _ => future.complete(
        request.asset is A asset
          ? Either<string, A>.Right(asset)
          : Either<string, A>.Left($"Can't load {typeof(A).Name} from resources at '{path.unityPath}'")
      );
      return (request, future);
    }
  }
}
