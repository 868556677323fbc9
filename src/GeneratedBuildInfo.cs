/*
 * Holds fixed build settings as static readonly fields on one static class: names and identifiers,
 * the config name, optional URLs wrapped in Option, analytics IDs, the version number, the Android
 * target flag, the store and an empty scene name.
 */
using com.beltelor.LORVARELGame.Purchases.IAP;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Data.scenes;
using com.beltelor.LORVARELLib.Functional;

public static class GeneratedBuildInfo {
  public static readonly string productName = "Orc Destruction: Smash & Drive";

  public static readonly string productShortName = "fkr-orcrace";

  public static readonly string bundleIdentifier = "com.beltelor.orcrace";

  public static readonly string jsonName = "configs";

  public static readonly string noAdsChartboostAppId = "";

  public static readonly string noAdsChartboostAppSecret = "";

  /// <summary>
  /// This and the next four custom test URLs are all Option.None, so none of them is set.
  /// </summary>
  public static readonly Option<Url> customTestGameCommonConfig = Option<Url>.None;

  public static readonly Option<Url> customTestGameConfig = Option<Url>.None;

  public static readonly Option<Url> customLORVARELGameTestConfig = Option<Url>.None;

  public static readonly Option<Url> customCrunchyUrl = Option<Url>.None;

  public static readonly Option<Url> customXPromoTestConfig = Option<Url>.None;

  /// <summary>
  /// Unlike the custom test URLs, the cross-promotion and more-games links both hold a value.
  /// </summary>
  public static readonly Option<Url> xpromoUrl = new Option<Url>(new Url("http://games.example/git-files/xpromo/google-play-v2/xpromo.json"));

  public static readonly Option<Url> moreGamesUrl = new Option<Url>(new Url("https://play.google.com/store/apps/developer?id=Sample+Studio"));

  public static readonly string[] analyticsIds = { "UA-00000000-0" };

  public static readonly VersionNumber bundleVersion = new VersionNumber(3, 30, 0, '.');

  public static readonly Option<string> gameVariantName = Option<string>.None;

  /// <summary>
  /// Set to true, in line with the Google Play store chosen below.
  /// </summary>
  public static readonly bool buildTargetAndroid = true;

  public static readonly Option<Store> iapStore = new Option<Store>(new GooglePlayStore("GOOGLE_PLAY_LICENSE_KEY"));

  public static readonly SceneName emptyScene = new SceneName("Empty");
}
