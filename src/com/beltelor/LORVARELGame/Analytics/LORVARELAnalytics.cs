/*
 * Defines the analytics interface the game reports through and the events it takes; each report
 * returns an AnalyticsReport. AE_Referrer carries a referrer with a flag the reporter sets when
 * the same referrer might already have been sent.
 */
using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Analytics {
  public interface LORVARELAnalytics { AnalyticsReport report(AnalyticsEvent analyticsEvent); }

  public abstract class AnalyticsEvent {}

  public class AE_Referrer : AnalyticsEvent {
    public readonly GAReferrer referrer;
    public readonly bool mightBeDuplicate;

    public AE_Referrer(GAReferrer referrer, bool mightBeDuplicate) {
      this.referrer = referrer; this.mightBeDuplicate = mightBeDuplicate;
    }
  }

  public class AnalyticsReport {
    /// <summary>Whether the crunchy server took the event, where it is asked.</summary>
    public readonly Option<Future<bool>> crunchyResult;
    public AnalyticsReport(Option<Future<bool>> crunchyResult) { this.crunchyResult = crunchyResult; }
  }
}
