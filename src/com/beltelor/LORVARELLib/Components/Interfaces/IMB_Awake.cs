/*
 * Lets components expose Unity's Awake message as an interface method.
 */
namespace com.beltelor.LORVARELLib.Components.Interfaces {
  public interface IMB_Awake { void Awake(); }
}
