/*
 * Adds the interstitial view's exit button and background image, and three inspector-editable
 * durations for appearing, staying on screen and closing, which default to one, three and one
 * second.
 */
using com.beltelor.LORVARELLib.Components;
using com.beltelor.LORVARELLib.Data;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace com.beltelor.LORVARELGame.FallbackAds.views {
  public class FallbackInterstitialAdView : FallbackAdView {
    [SerializeField, NotNull] private UIClickForwarder _exitButton;
    public UIClickForwarder exitButton => _exitButton;
    
    [SerializeField, NotNull] private Image _interstitialBackground;
    public Image interstitialBackground => _interstitialBackground;

    /// <summary>
    /// These defaults only apply to new components; values serialized in a prefab override them.
    /// </summary>
    [SerializeField] private Duration _interstitialAppearIn = 1.second();
    public Duration interstitialAppearIn => _interstitialAppearIn;
    [SerializeField] private Duration _interstitialShowFor = 3.seconds();
    public Duration interstitialShowFor => _interstitialShowFor;
    [SerializeField] private Duration _interstitialCloseIn = 1.second();
    public Duration interstitialCloseIn => _interstitialCloseIn;
  }
}
