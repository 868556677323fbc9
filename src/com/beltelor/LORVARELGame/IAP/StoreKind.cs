/*
 * Store kinds for purchases; GooglePlay is the only one.
 */
namespace com.beltelor.LORVARELGame.IAP {
  public enum StoreKind { GooglePlay }
}
