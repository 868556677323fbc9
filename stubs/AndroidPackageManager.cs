// Stand-in for an Android device's package manager: an app is installed when the host lists its id.
using System.Collections.Generic;

namespace com.beltelor.LORVARELLib.Platform {
  public class AndroidPackageManager : IPlatformPackageManager {
    public static readonly HashSet<string> installed = new();
    public bool hasAppInstalled(string bundleIdentifier) => installed.Contains(bundleIdentifier);
  }
}
