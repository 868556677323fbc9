/*
 * Holds the scene references shared by fallback ad views: the canvas, the download button and the
 * image, plus the banner's rotation interval.
 */
using com.beltelor.LORVARELLib.Components;
using com.beltelor.LORVARELLib.Components.Interfaces;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace com.beltelor.LORVARELGame.FallbackAds.views {
  public abstract class FallbackAdView : MonoBehaviour, IMB_Awake {
    [SerializeField, NotNull] private Canvas _canvas;
    [SerializeField, NotNull] private UIClickForwarder _downloadGameButton;
    [SerializeField, NotNull] private RawImage _image;

    public void Awake() {
      // Starts hidden, so nothing shows until a controller activates the canvas, and keeps the
      // canvas across scene loads.
      _canvas.gameObject.SetActive(false);
      DontDestroyOnLoad(_canvas.gameObject); // Since this is a root element
    }

    public Canvas canvas => _canvas;
    public UIClickForwarder downloadGameButton => _downloadGameButton;
    public RawImage image => _image;
  }

  public class FallbackBannerAdView : FallbackAdView {
    [SerializeField] private float _showNextBannerAfterXSec;
    public float showNextBannerAfterXSec => _showNextBannerAfterXSec;
  }
}
