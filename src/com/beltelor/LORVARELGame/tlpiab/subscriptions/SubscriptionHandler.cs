/*
 * Decides once, on first use of the class, how subscription handlers are created: on Android with
 * a Google Play IAP store it wraps the Android handler's create method, otherwise it leaves no
 * factory, so callers must handle the empty option.
 */
using System.Collections.Generic;
using com.beltelor.LORVARELGame.Analytics;
using com.beltelor.LORVARELGame.Purchases;
using com.beltelor.LORVARELGame.tlpiab.subscriptions.android;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELGame.tlpiab.subscriptions {
  public static class SubscriptionHandler {
    public delegate ISubscriptionHandler Factory(
      IAPStateProvider iab, string uniqueId, ICollection<SubscriptionIAP> iaps,
      LORVARELAnalytics analytics
    );

    public static readonly Option<Factory> factory;

    static SubscriptionHandler() {
      // Both checks must pass, so an Android build set up for another store also gets None.
      factory =
        Application.platform == RuntimePlatform.Android
        && GeneratedBuildInfo.iapStore.exists(s => s.storeKind == IAP.StoreKind.GooglePlay)
          ? new Factory(SubscriptionHandlerAndroid.create).some()
          : Option<Factory>.None;
    }
  }
}
