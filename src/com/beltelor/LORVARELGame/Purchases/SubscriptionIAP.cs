/*
 * Empty types naming a purchase state source and a subscription product.
 */
namespace com.beltelor.LORVARELGame.Purchases {
  public interface IAPStateProvider {}
  public class SubscriptionIAP {}
}
