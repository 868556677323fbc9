/*
 * Game-wide statics: a PlayerPrefs flag for ad network test mode, off by default, and the ad
 * network factories, here just one for AdNetwork.SuperAwesome.
 */
using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELLib.Data;

namespace com.beltelor.LORVARELGame {
  public static class LORVARELGame {
    public static readonly PrefVal<bool> adNetworkTestMode = PrefVal.player.boolean("LORVARELGame_adNetworkTestMode", false);

    public static readonly AdNetworkProvider.IFactory[] adNetworks = {
      SuperAwesomeVideoAdNet.factory(AdNetwork.SuperAwesome, cfg => cfg.superAwesome)
    };
  }
}
