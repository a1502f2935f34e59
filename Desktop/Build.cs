using System;
using System.Globalization;
using System.IO;

namespace Desktop {
  /// <summary>
  /// What this build is and where it keeps its data. Debug builds are dev builds.
  /// </summary>
  internal static class Build {
    public static bool IsDevBuild() {
#if DEBUG
      return true;
#else
      return false;
#endif
    }

    public static string GetLocale() {
      return CultureInfo.CurrentUICulture.Name;
    }

    /// <summary>
    /// The per-user data folder, created on first use.
    /// </summary>
    public static string GetBaseDataPath() {
      return BaseDataPath.Value;
    }

    private static readonly Lazy<string> BaseDataPath = new Lazy<string>(() => {
      string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
          IsDevBuild() ? "JaltetraDev" : "Jaltetra");
      Directory.CreateDirectory(path);
      return path;
    });

    private static Version AssemblyVersion {
      get { return typeof(Build).Assembly.GetName().Version; }
    }

    /// <summary>
    /// Major.Minor.Build, for example "1.2.3".
    /// </summary>
    public static string GetVersion() {
      return AssemblyVersion.ToString(3);
    }

    public static int GetBuildNumber() {
      return AssemblyVersion.Revision;
    }

    /// <summary>
    /// The maker and model the firmware reports, or "Unknown" where it reports none.
    /// </summary>
    public static string GetMakeAndModel() {
      const string key = @"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS";
      string make = Microsoft.Win32.Registry.GetValue(key, "SystemManufacturer", null) as string;
      string model = Microsoft.Win32.Registry.GetValue(key, "SystemProductName", null) as string;
      string makeAndModel = ((make ?? "") + " " + (model ?? "")).Trim();
      return makeAndModel.Length > 0 ? makeAndModel : "Unknown";
    }
  }
}
