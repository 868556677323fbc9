// Stand-in for the SuperAwesome video ads SDK: a load fills while `fill` is on; play shows the
// loaded ad and closes it.
using com.beltelor.LORVARELLib.Reactive;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public class SAVideo {
    public static bool fill = true;
    public readonly AdNetwork network;
    public readonly Subject<AdEvent> events = new Subject<AdEvent>();
    bool loaded;

    public SAVideo(
      AdNetwork network, int placementId, bool isParentalGateEnabled, bool testMode, string name, AdsTracker tracker
    ) { this.network = network; }

    public void load() {
      loaded = fill;
      events.push(fill ? AdEvent.Loaded : AdEvent.FailedToLoad);
    }

    public bool hasAvailable() => loaded;

    public void play() {
      if (!loaded) return;
      loaded = false;
      events.push(AdEvent.Shown);
      events.push(AdEvent.Closed);
    }
  }
}
