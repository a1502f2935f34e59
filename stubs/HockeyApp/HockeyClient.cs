// Stand-in for the HockeyApp crash-report service's client, which is not rebuilt: it hooks the
// process's unhandled, dispatcher and unobserved-task exceptions, calls the program's logic and keeps
// a crash report on disk; SendCrashesAsync answers whether reports of earlier runs were there and
// clears them. Nothing is sent anywhere.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Microsoft.HockeyApp {
  public class HockeyClient {
    public static HockeyClient Current { get; } = new HockeyClient();

    private string _reportFolder;
    private string[] _earlierReports = new string[0];

    public HockeyClient Configure(string appId) {
      _reportFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HockeyApp", appId);
      Directory.CreateDirectory(_reportFolder);
      _earlierReports = Directory.GetFiles(_reportFolder, "*.log");
      return this;
    }

    private void Keep(object exception) {
      File.WriteAllText(Path.Combine(_reportFolder, $"crash-{DateTime.UtcNow.Ticks}.log"), exception?.ToString() ?? "");
    }

    public HockeyClient RegisterCustomUnhandledExceptionLogic(Action<UnhandledExceptionEventArgs> logic) {
      AppDomain.CurrentDomain.UnhandledException += (sender, args) => { logic(args); Keep(args.ExceptionObject); };
      return this;
    }

    public HockeyClient RegisterCustomDispatcherUnhandledExceptionLogic(Action<DispatcherUnhandledExceptionEventArgs> logic) {
      Dispatcher.CurrentDispatcher.UnhandledException += (sender, args) => { logic(args); Keep(args.Exception); };
      return this;
    }

    public HockeyClient RegisterCustomUnobserveredTaskExceptionLogic(Action<UnobservedTaskExceptionEventArgs> logic) {
      TaskScheduler.UnobservedTaskException += (sender, args) => { logic(args); Keep(args.Exception); };
      return this;
    }

    public Task<bool> SendCrashesAsync(bool sendAutomatically) {
      return Task.Run(() => {
        var found = _earlierReports.Where(File.Exists).ToArray();
        foreach (var report in found) File.Delete(report);
        _earlierReports = new string[0];
        return found.Length > 0;
      });
    }
  }
}
