using System.Diagnostics;
using System.Threading;

namespace Desktop {
  /// <summary>
  /// Assertions: a violated one is logged as an error with the stack of the caller.
  /// </summary>
  internal static class Check {
    private static int _mainThreadId;

    public static void SetMainThread() {
      _mainThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public static void MainThread() {
      True(Thread.CurrentThread.ManagedThreadId == _mainThreadId);
    }

    public static void NotMainThread() {
      True(Thread.CurrentThread.ManagedThreadId != _mainThreadId);
    }

    public static void True(bool condition) {
      if (!condition) {
        Logging.Error("Check failed at:\n" + new StackTrace(1, true));
      }
    }
  }
}
