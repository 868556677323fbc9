/*
 * Component that exposes its Inspector-assigned spinner Image through a read-only property.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LORVARELGameBlockUI : MonoBehaviour {
  [SerializeField] Image _spinner;
  public Image spinner { get { return _spinner; } }
}
