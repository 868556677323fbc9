using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Analytics {
  public static class LORVARELAnalyticsReportReferrer {
    /// <summary>
    /// Saved immediately so a confirmed report survives a crash.
    /// </summary>
    public static readonly PrefVal<bool> referrerReported =
      PrefVal.player.boolean("LORVARELAnalyticsReal_referrerReported", false, saveImmediately: true);

    public static void report(
      LORVARELAnalytics backing, Ref<bool> referrerReported, Option<GAReferrer> referrerOpt
    ) {
      // Empty option reports nothing.
      foreach (var referrer in referrerOpt) {
        var mightBeDuplicate = referrerReported.value;
        var report = backing.report(new AE_Referrer(referrer, mightBeDuplicate: mightBeDuplicate));
        // Unconfirmed reports wait for the result; once the flag is true later
        // reports carry mightBeDuplicate true and add no callback.
        if (!mightBeDuplicate) report.crunchyResult.get.onComplete(success => {
          // If this events succeeded to send or was crunchy, mark referrer as reported.
          if (success) referrerReported.value = true;
        });
      }
    }
  }
}
