/*
 * Picks the installed-app check by platform: the Android package manager on Android, and elsewhere
 * one that says no app is installed; each read builds a new one.
 */
using UnityEngine;

namespace com.beltelor.LORVARELLib.Platform {
  public interface IPlatformPackageManager { bool hasAppInstalled(string bundleIdentifier); }

  public static class PlatformPackageManager {
    public static IPlatformPackageManager packageManager =>
      Application.platform == RuntimePlatform.Android ? new AndroidPackageManager() : new NoApps();

    class NoApps : IPlatformPackageManager { public bool hasAppInstalled(string bundleIdentifier) => false; }
  }
}
