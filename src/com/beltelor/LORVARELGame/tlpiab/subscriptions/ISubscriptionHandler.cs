/*
 * Empty interface for platform subscription handlers, such as SubscriptionHandlerAndroid.
 */
namespace com.beltelor.LORVARELGame.tlpiab.subscriptions {
  public interface ISubscriptionHandler {}
}
