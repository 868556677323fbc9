/*
 * Stores that purchases go through, each naming its StoreKind; GooglePlayStore also keeps the
 * license key it is given.
 */
using com.beltelor.LORVARELGame.IAP;

namespace com.beltelor.LORVARELGame.Purchases.IAP {
  public abstract class Store {
    public abstract StoreKind storeKind { get; }
  }

  public class GooglePlayStore : Store {
    public readonly string licenseKey;
    public GooglePlayStore(string licenseKey) { this.licenseKey = licenseKey; }
    public override StoreKind storeKind => StoreKind.GooglePlay;
  }
}
