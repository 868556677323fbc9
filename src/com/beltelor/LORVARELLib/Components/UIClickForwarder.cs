/*
 * Turns pointer clicks on its UI object into pushes on onClick, which any number of observers can
 * follow.
 */
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.beltelor.LORVARELLib.Components {
  public class UIClickForwarder : MonoBehaviour, IPointerClickHandler {
    public readonly Subject<PointerEventData> onClick = new Subject<PointerEventData>();
    public void OnPointerClick(PointerEventData eventData) => onClick.push(eventData);
  }
}
