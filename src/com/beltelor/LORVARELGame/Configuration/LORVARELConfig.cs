/*
 * Game configuration holding the SuperAwesomeCfg, which the ad factory reads through a selector.
 */
using com.beltelor.LORVARELGame.AdNetworks;

namespace com.beltelor.LORVARELGame.Configuration {
  public class LORVARELConfig {
    public readonly SuperAwesomeCfg superAwesome;
    public LORVARELConfig(SuperAwesomeCfg superAwesome) { this.superAwesome = superAwesome; }
  }
}
