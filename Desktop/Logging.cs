using System;
using System.IO;

namespace Desktop {
  /// <summary>
  /// Writes timestamped lines to Jaltetra.log in the data folder and to the console, once Main has
  /// turned logging on through ApplicationBridge.InitializeLogging.
  /// </summary>
  internal static class Logging {
    /// <summary>
    /// An exception that is reported in the log and does not count as a crash.
    /// </summary>
    public class NonFatalException : System.Exception {
      public NonFatalException(System.Exception inner) : base(inner.Message, inner) { }
    }

    private static readonly object _lock = new object();

    public static string LogPath { get { return Path.Combine(Build.GetBaseDataPath(), "Jaltetra.log"); } }

    private static void Write(string level, string message) {
      if (!ApplicationBridge.LoggingEnabled) return;
      string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}";
      lock (_lock) {
        Console.WriteLine(line);
        try {
          File.AppendAllText(LogPath, line + Environment.NewLine);
        } catch (IOException) {
          // The console still has the line.
        }
      }
    }

    public static void Info(string message) { Write("INFO", message); }
    public static void Warn(string message) { Write("WARN", message); }
    public static void Error(string message) { Write("ERROR", message); }
    public static void Data(string message) { Write("DATA", message); }

    public static void Exception(System.Exception e) {
      if (e is NonFatalException) {
        Write("NONFATAL", e.GetType().Name + ": " + e.InnerException);
      } else {
        Write("EXCEPTION", e.ToString());
      }
    }
  }
}
