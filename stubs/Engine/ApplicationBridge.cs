// Stand-in for the native sync engine's application-wide calls (C++, not had). Compiled into
// Desktop from here, as it takes the program's own types. It keeps one database file per
// account under the data folder and reports what it knows; it does not sync.
extern alias native;

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Desktop;

public static class ApplicationBridge {
  public enum InitStatus {
    InitSuccess,
    InitFailedNewSqliteDatabaseAlreadyExists,
    InitFailedSqliteIsCorrupted,
    InitFailedSqliteVerificationFailed,
    InitFailedDataMigrationFailed,
    InitFailedError
  }

  internal static bool LoggingEnabled { get; private set; }

  internal static string DatabasePath(string userId, string basePath) {
    return Path.Combine(basePath, userId + ".db");
  }

  /// <summary>
  /// Deletes that user's database file under basePath; true when it is gone.
  /// </summary>
  public static bool WipeDatabase(string userId, string basePath) {
    string path = DatabasePath(userId, basePath);
    try {
      File.Delete(path);
    } catch (Exception e) {
      Logging.Error("Could not wipe database " + path + ": " + e.Message);
    }
    return !File.Exists(path);
  }

  public static unsafe string GenerateDiagnostic() {
    var report = new StringBuilder();
    DeviceVersion device = DeviceVersion.Instance();
    if (device != null) {
      // The version message as DeviceVersion.Init fills it: build number at 44, strings at 8, 28, 36.
      byte* message = (byte*)Marshal.AllocHGlobal(56);
      try {
        device.GetDeviceVersion((native::proto.api.DeviceVersion*)message);
        report.AppendLine("Version: " + Marshal.PtrToStringAnsi(*(IntPtr*)(message + 8)));
        report.AppendLine("Build: " + *(int*)(message + 44));
        report.AppendLine("OS: " + Marshal.PtrToStringAnsi(*(IntPtr*)(message + 28)));
        report.AppendLine("Device: " + Marshal.PtrToStringAnsi(*(IntPtr*)(message + 36)));
      } finally {
        Marshal.FreeHGlobal((IntPtr)message);
      }
    }
    foreach (Syncer syncer in Syncer.Initialized) {
      report.AppendLine("User: " + syncer.User.UserId + " " + DatabasePath(syncer.User.UserId, Build.GetBaseDataPath()) +
          " " + syncer.GetElementResourcesDirectory());
    }
    return report.ToString();
  }

  public static void InitializeLogging() {
    LoggingEnabled = true;
  }

  /// <summary>
  /// The engine's calls are not checked against the main thread here.
  /// </summary>
  public static void SetMainThread() {
  }
}
