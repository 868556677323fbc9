/*
 * Android subscription handler that holds the purchase state source, the player's unique id, the
 * subscription products and the analytics sink it is made with. The constructor is private, so
 * create is the way to build one; it stores the arguments as given, so nulls pass through.
 */
using System.Collections.Generic;
using com.beltelor.LORVARELGame.Analytics;
using com.beltelor.LORVARELGame.Purchases;

namespace com.beltelor.LORVARELGame.tlpiab.subscriptions.android {
  public class SubscriptionHandlerAndroid : ISubscriptionHandler {
    public readonly IAPStateProvider iab;
    public readonly string uniqueId;
    public readonly ICollection<SubscriptionIAP> iaps;
    public readonly LORVARELAnalytics analytics;

    SubscriptionHandlerAndroid(
      IAPStateProvider iab, string uniqueId, ICollection<SubscriptionIAP> iaps, LORVARELAnalytics analytics
    ) {
      this.iab = iab; this.uniqueId = uniqueId; this.iaps = iaps; this.analytics = analytics;
    }

    public static SubscriptionHandlerAndroid create(
      IAPStateProvider iab, string uniqueId, ICollection<SubscriptionIAP> iaps, LORVARELAnalytics analytics
    ) => new SubscriptionHandlerAndroid(iab, uniqueId, iaps, analytics);
  }
}
