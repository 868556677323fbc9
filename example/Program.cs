// Plays Unity's part: builds what the scene, the prefabs and the Resources folder would hold, runs
// frames, taps, and calls the game's entry points as on a phone.
Application.platform = RuntimePlatform.Android;
Console.WriteLine($"{GeneratedBuildInfo.productName} {GeneratedBuildInfo.bundleVersion}");
var blockUI = new GameObject().AddComponent<LORVARELGameBlockUI>();
// serialize sets a non-public field by name through reflection, walking up base classes; a name
// that matches nothing is silently ignored.
blockUI.serialize("_spinner", blockUI.gameObject.AddComponent<Image>());
Console.WriteLine($"block UI spinner set: {(bool) blockUI.spinner}");

var music = new GameObject();
// Inactive first, so AddComponent sends no Awake or OnEnable and init runs before the OnEnable
// that SetActive(true) sends.
music.SetActive(false);
var player = music.AddComponent<ContinuousSoundPlayer>();
player.init(new ContinuousSoundInfo(new AudioClip(), 0.8f), playOnEnable: true);
music.SetActive(true);
var source = music.GetComponent<AudioSource>();
Console.WriteLine($"music playing: {source.isPlaying}, volume {source.volume}");
player.setVolume(0.5f);
Console.WriteLine($"music volume: {source.volume}");
player.fadeOut();
// Time.step advances 1/60 s per frame until 0.3 s pass, resuming each coroutine whose wait is due.
Time.step(0.3f);
Console.WriteLine($"music playing after fade out: {source.isPlaying}");

var prefab = new GameObject();
prefab.SetActive(false);
var view = prefab.AddComponent<FallbackBannerAdView>();
var canvas = new GameObject().AddComponent<Canvas>();
var image = new GameObject().AddComponent<RawImage>();
// The scale printed later is read from this parent's transform.
image.transform.parent = new GameObject().transform;
var download = new GameObject().AddComponent<UIClickForwarder>();
view.serialize("_canvas", canvas);
view.serialize("_image", image);
view.serialize("_downloadGameButton", download);
view.serialize("_showNextBannerAfterXSec", 10f);
string[] games = ["com.example.racer", "com.example.tanks", "com.example.farm"];
// Only the first game counts as installed; each texture is named after its game id, so the prints
// show which ad is up.
AndroidPackageManager.installed.Add(games[0]);
foreach (var game in games) Resources.add("FallbackAds/" + game, new Texture { name = game });
// Resources are looked up by exact key, so the asset sits under the forward-slash path that loads
// use.
Resources.add(FallbackBanners.fallbackAdPaths.runtimeResourcesAssetPath.unityPath, FallbackBanners.create(view, games.Select(
  game => new FallbackAd(new Url("market://details?id=" + game), game, new PathStr("FallbackAds/" + game))
)));
var banners = FallbackBannerAdsController.createFromResources(NoOpTiming.instance).get;
Console.WriteLine($"banner: {banners.bannerShowHideFn.show()}, showing {image.texture.name}");
Time.step(1);
Console.WriteLine($"banner scale {image.transform.parent.localScale.x}");
Time.step(9.1f);
Console.WriteLine($"banner rotated to {image.texture.name}");
// OpenURL appends to Application.openedUrls, so Last reads the most recent one and throws if none
// was opened.
download.OnPointerClick(new PointerEventData());
Console.WriteLine($"tap opened {Application.openedUrls.Last()}");
banners.bannerShowHideFn.hide();
Console.WriteLine($"banner hidden: {!canvas.gameObject.activeSelf}");

// get throws on None unless Application.platform, set to Android at the top, is one of the
// factory's platforms.
var interstitial = LORVARELGame.adNetworks[0].createInterstitial(new AdNetworkProvider.InitData(
  new LORVARELConfig(new SuperAwesomeCfg(30479, false)), new AdNetworkProvider.Deps(new AdsTracker())
)).get;
// Subject keeps no past values, so subscribe before load pushes a result.
interstitial.cacheResult.subscribe(new DisposableTracker(), loaded => Console.WriteLine($"interstitial loaded: {loaded}"));
interstitial.load();
interstitial.show(adEvent => Console.WriteLine($"interstitial report: {adEvent}"));

var analytics = new AnalyticsService();
var reported = LORVARELAnalyticsReportReferrer.referrerReported;
LORVARELAnalyticsReportReferrer.report(analytics, reported, new GAReferrer("utm_source=example").some());
Console.WriteLine($"referrer events: {analytics.events.Count}, reported: {reported.value}");

var handler = SubscriptionHandler.factory.get(null, "player-1", [], analytics);
Console.WriteLine($"subscription handler: {handler.GetType().Name}");
