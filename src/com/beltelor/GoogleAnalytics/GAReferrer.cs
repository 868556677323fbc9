/*
 * Holds a referrer string for referrer analytics events.
 */
namespace com.beltelor.GoogleAnalytics {
  public class GAReferrer {
    public readonly string referrer;
    public GAReferrer(string referrer) { this.referrer = referrer; }
  }
}
