// Stand-in for the analytics services the game reports to (Google Analytics and the crunchy
// server): keeps each event and confirms it through crunchyResult while `online`.
using System.Collections.Generic;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Analytics {
  public class AnalyticsService : LORVARELAnalytics {
    public readonly List<AnalyticsEvent> events = new();
    public bool online = true;

    public AnalyticsReport report(AnalyticsEvent analyticsEvent) {
      events.Add(analyticsEvent);
      var crunchyResult = new Future<bool>();
      crunchyResult.complete(online);
      return new AnalyticsReport(crunchyResult.some());
    }
  }
}
