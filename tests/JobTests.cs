/*
 * xUnit tests that drive a simulated Unity-style runtime: each test sets static state such as the
 * platform, installed packages, prefs, resources and the ad fill flag, advances the clock with
 * Time.step, then checks components and the events they record. Test parallelization is turned off
 * because all tests share that static state. The two helpers, banners and superAwesome, rebuild
 * this state before each scenario.
 */
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
  [Fact]
  public void buildInfoIsRead() => Assert.Equal("3.30.0", GeneratedBuildInfo.bundleVersion.ToString());

  [Fact]
  public void continuousSoundPlaysOnEnableOnceAndFadesOutToAStop() {
    // The object stays inactive while the player is added and initialised, so the play on enable
    // happens at SetActive(true), after init.
    var go = new GameObject();
    go.SetActive(false);
    var player = go.AddComponent<ContinuousSoundPlayer>();
    player.init(new ContinuousSoundInfo(new AudioClip(), 0.5f), playOnEnable: true);
    go.SetActive(true);
    var source = go.GetComponent<AudioSource>();
    Assert.True(source.isPlaying && source.loop);
    // A second play on an already playing sound is expected to change nothing.
    player.play();
    player.setVolume(0.5f);
    // 0.25 is the clip's 0.5 multiplied by the 0.5 given to setVolume.
    Assert.Equal(0.25f, source.volume);
    player.fadeOut();
    // 0.3 seconds is long enough to finish the fade, after which the AudioSource component itself
    // is removed.
    Time.step(0.3f);
    Assert.False(source.isPlaying);
    Assert.Null(go.GetComponent<AudioSource>());
  }

  /// <summary>
  /// Resets the installed package set and the stored ad index, then builds an inactive prefab whose
  /// view is wired to a canvas, an image and a button. It registers textures a, b and c along with
  /// a FallbackBanners asset that lists them.
  /// </summary>
  static (Canvas, RawImage, UIClickForwarder) banners(params string[] installed) {
    Application.platform = RuntimePlatform.Android;
    AndroidPackageManager.installed.Clear();
    AndroidPackageManager.installed.UnionWith(installed);
    PlayerPrefs.SetInt("FallbackBannerAdsController_lastShownAdIdx", -1);
    var prefab = new GameObject();
    prefab.SetActive(false);
    var view = prefab.AddComponent<FallbackBannerAdView>();
    var image = new GameObject().AddComponent<RawImage>();
    image.transform.parent = new GameObject().transform;
    var parts = (new GameObject().AddComponent<Canvas>(), image, new GameObject().AddComponent<UIClickForwarder>());
    view.serialize("_canvas", parts.Item1);
    view.serialize("_image", image);
    view.serialize("_downloadGameButton", parts.Item3);
    view.serialize("_showNextBannerAfterXSec", 5f);
    // Iterating the string yields the characters a, b and c, and id + "" turns each one into a
    // string.
    foreach (var id in "abc") Resources.add("ads/" + id, new Texture { name = id + "" });
    Resources.add(FallbackBanners.fallbackAdPaths.runtimeResourcesAssetPath.unityPath, FallbackBanners.create(
      view, "abc".Select(id => new FallbackAd(new Url("store/" + id), id + "", new PathStr("ads/" + id)))
    ));
    return parts;
  }

  [Fact]
  public void fallbackBannersShowNotInstalledGamesInTurnAndOpenTheStore() {
    // With b installed, the rotation is expected to skip it and go a, then c.
    var (canvas, image, button) = banners("b");
    var controller = FallbackBannerAdsController.createFromResources(NoOpTiming.instance).get;
    Assert.False(canvas.gameObject.activeSelf);
    Assert.Equal(AdShowResult.success, controller.bannerShowHideFn.show());
    Assert.True(canvas.gameObject.activeSelf);
    Assert.Equal("a", image.texture.name);
    Time.step(1);
    Assert.Equal(Vector3.one, image.transform.parent.localScale);
    // After 1 + 4.1 = 5.1 seconds the 5-second interval has passed, so the next ad that is not
    // installed, c, is shown.
    Time.step(4.1f);
    Assert.Equal("c", image.texture.name);
    button.OnPointerClick(new PointerEventData());
    Assert.Equal("store/c", Application.openedUrls.Last());
    controller.Dispose();
    Assert.False(canvas.gameObject.activeSelf);
    Assert.Equal(Vector3.zero, image.transform.parent.localScale);
    // Once disposed, rotation stops, so waiting past the interval leaves c in place.
    Time.step(6);
    Assert.Equal("c", image.texture.name);
  }

  [Fact]
  public void fallbackBannersAreNoneWhenAllAreInstalledAndAMissingTextureIsLeft() {
    banners("a", "b", "c");
    Assert.True(FallbackBannerAdsController.createFromResources(NoOpTiming.instance).isNone);
    var error = "";
    // Nothing is registered under ads/d, so load completes with a Left error that names the path.
    new FallbackAd(new Url(""), "d", new PathStr("ads/d")).load().onComplete(texture => error = texture.__unsafeGetLeft);
    Assert.Contains("ads/d", error);
  }

  static Option<InterstitialFns> superAwesome(RuntimePlatform platform, List<bool> cached) {
    Application.platform = platform;
    var ad = LORVARELGame.adNetworks.Single(factory => factory.network == AdNetwork.SuperAwesome).createInterstitial(
      new AdNetworkProvider.InitData(new LORVARELConfig(new SuperAwesomeCfg(1, false)), new AdNetworkProvider.Deps(new AdsTracker()))
    );
    // The Option holds zero or one value, so the loop subscribes only when an ad exists.
    foreach (var fns in ad) fns.cacheResult.subscribe(new DisposableTracker(), cached.Add);
    return ad;
  }

  [Fact]
  public void superAwesomeInterstitialLoadsAndReportsToTheLatestShow() {
    var cached = new List<bool>();
    var ad = superAwesome(RuntimePlatform.Android, cached).get;
    ad.load();
    Assert.True(ad.hasAdNow.get());
    var first = new List<AdEvent>();
    ad.show(first.Add);
    ad.load();
    ad.show(_ => {});
    // The Loaded from the second load still reaches the first callback, because events go to the
    // latest show.
    Assert.Equal(new[] { AdEvent.Shown, AdEvent.Closed, AdEvent.Loaded }, first);
    Assert.Equal(new[] { true, true }, cached);
    Assert.False(ad.hasAdNow.get());
  }

  [Fact]
  public void superAwesomeWithoutFillCachesFalseAndOffAndroidIsNone() {
    var cached = new List<bool>();
    SAVideo.fill = false;
    superAwesome(RuntimePlatform.Android, cached).get.load();
    // The fill flag is restored because it is static and shared by the other tests.
    SAVideo.fill = true;
    Assert.Equal(new[] { false }, cached);
    Assert.True(superAwesome(RuntimePlatform.LinuxPlayer, cached).isNone);
  }

  [Fact]
  public void referrerIsMarkedReportedOnlyOnceTheServerConfirms() {
    var analytics = new AnalyticsService { online = false };
    var reported = PrefVal.player.boolean("test_referrerReported", false);
    foreach (var online in new[] { false, true, true }) {
      analytics.online = online;
      LORVARELAnalyticsReportReferrer.report(analytics, reported, new GAReferrer("utm_source=test").some());
      Assert.Equal(online, reported.value);
    }
    LORVARELAnalyticsReportReferrer.report(analytics, reported, Option<GAReferrer>.None);
    // The final None call adds no event, and only the call made after reported was already true is
    // flagged as a possible duplicate.
    Assert.Equal(new[] { false, false, true }, analytics.events.Cast<AE_Referrer>().Select(e => e.mightBeDuplicate));
  }

  [Fact]
  public void subscriptionHandlerOnAndroidIsTheAndroidOne() {
    Application.platform = RuntimePlatform.Android;
    Assert.IsType<SubscriptionHandlerAndroid>(SubscriptionHandler.factory.get(null, "player", [], new AnalyticsService()));
  }
}
