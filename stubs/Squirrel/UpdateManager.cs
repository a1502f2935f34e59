// Stand-in for Squirrel (the installer and updater for Windows programs), which is not served here.
// Written from the calls in Desktop: the update check reads the RELEASES list at the update URL
// and downloads a newer full release into the root folder's packages; shortcuts are plain
// .url files; the install, update and uninstall hooks follow the --squirrel-* arguments.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Squirrel {
  public class FileDownloader {
    public FileDownloader(WebClient webClient) {
      WebClient = webClient;
    }

    public WebClient WebClient { get; }
  }

  /// <summary>
  /// One line of a RELEASES file: "SHA1 file-name size", the name ending in "-{version}-full.nupkg"
  /// for a full release.
  /// </summary>
  public class ReleaseEntry {
    public string SHA1 { get; private set; }
    public string Filename { get; private set; }
    public Version Version { get; private set; }
    public bool IsDelta { get; private set; }

    public static ReleaseEntry ParseReleaseEntry(string line) {
      string[] parts = line.Trim().Split(new[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
      if (parts.Length != 3 || parts[0].Length != 40) throw new FormatException("Invalid release entry: " + line);
      string name = Path.GetFileNameWithoutExtension(parts[1]);
      bool delta = name.EndsWith("-delta");
      if (!delta && !name.EndsWith("-full")) throw new FormatException("Invalid release file name: " + parts[1]);
      name = name.Substring(0, name.LastIndexOf('-'));
      return new ReleaseEntry {
        SHA1 = parts[0], Filename = parts[1], IsDelta = delta,
        Version = new Version(name.Substring(name.LastIndexOf('-') + 1))
      };
    }
  }

  public class UpdateManager : IDisposable {
    private readonly string _urlOrPath;
    private readonly string _applicationName;
    private readonly FileDownloader _downloader;

    public UpdateManager(string urlOrPath, string applicationName, string rootDirectory, FileDownloader urlDownloader) {
      _urlOrPath = urlOrPath.TrimEnd('/', '\\') + "/";
      _applicationName = applicationName ?? Path.GetFileNameWithoutExtension(ExecutablePath);
      RootAppDirectory = rootDirectory ?? Path.GetDirectoryName(Path.GetDirectoryName(ExecutablePath));
      _downloader = urlDownloader ?? new FileDownloader(new WebClient());
    }

    public string RootAppDirectory { get; }

    private static string ExecutablePath {
      get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location; }
    }

    private static Version CurrentVersion {
      get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version; }
    }

    /// <summary>
    /// Downloads the newest full release above the running version and returns its entry, or
    /// returns null when there is none. Network, parse and checksum errors throw.
    /// </summary>
    public async Task<ReleaseEntry> UpdateApp() {
      var client = _downloader.WebClient;
      var baseUri = new Uri(_urlOrPath);
      string releases = await client.DownloadStringTaskAsync(new Uri(baseUri, "RELEASES"));
      ReleaseEntry newest = releases.Split('\n').Where(l => l.Trim().Length > 0)
          .Select(ReleaseEntry.ParseReleaseEntry).Where(e => !e.IsDelta && e.Version > CurrentVersion)
          .OrderBy(e => e.Version).LastOrDefault();
      if (newest == null) return null;

      string packages = Path.Combine(RootAppDirectory, "packages");
      Directory.CreateDirectory(packages);
      string target = Path.Combine(packages, newest.Filename);
      await client.DownloadFileTaskAsync(new Uri(baseUri, newest.Filename), target);
      string sha1;
      using (var stream = File.OpenRead(target))
      using (var hash = SHA1.Create()) {
        sha1 = BitConverter.ToString(hash.ComputeHash(stream)).Replace("-", "");
      }
      if (!sha1.Equals(newest.SHA1, StringComparison.OrdinalIgnoreCase)) {
        File.Delete(target);
        throw new InvalidDataException("Checksum mismatch for " + newest.Filename);
      }
      return newest;
    }

    private IEnumerable<string> ShortcutPaths() {
      foreach (var folder in new[] {Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolder.Programs}) {
        yield return Path.Combine(Environment.GetFolderPath(folder), _applicationName + ".url");
      }
    }

    public void CreateShortcutForThisExe() {
      foreach (var path in ShortcutPaths()) {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "[InternetShortcut]\r\nURL=" + new Uri(ExecutablePath).AbsoluteUri + "\r\n");
      }
    }

    public void RemoveShortcutForThisExe() {
      foreach (var path in ShortcutPaths()) {
        if (!File.Exists(path)) throw new FileNotFoundException("No shortcut", path);
        File.Delete(path);
      }
    }

    public void Dispose() {
      _downloader.WebClient.Dispose();
    }

    /// <summary>
    /// Starts the program again, with no arguments.
    /// </summary>
    public static void RestartApp() {
      string host = Process.GetCurrentProcess().MainModule.FileName;
      string exe = ExecutablePath;
      bool hosted = !string.Equals(Path.GetFullPath(host), Path.GetFullPath(exe), StringComparison.OrdinalIgnoreCase);
      Process.Start(host, hosted ? "\"" + exe + "\"" : "");
    }
  }

  public static class SquirrelAwareApp {
    /// <summary>
    /// Calls the handler that matches the first argument with the version that follows it. The
    /// install, update, obsolete and uninstall events end the process once handled.
    /// </summary>
    public static void HandleEvents(Action<Version> onInitialInstall = null, Action<Version> onAppUpdate = null,
        Action<Version> onAppObsoleted = null, Action<Version> onAppUninstall = null, Action onFirstRun = null,
        string[] arguments = null) {
      string[] args = arguments ?? Environment.GetCommandLineArgs().Skip(1).ToArray();
      if (args.Length == 0) return;
      if (args[0] == "--squirrel-firstrun") {
        onFirstRun?.Invoke();
        return;
      }
      var handlers = new Dictionary<string, Action<Version>> {
        {"--squirrel-install", onInitialInstall}, {"--squirrel-updated", onAppUpdate},
        {"--squirrel-obsolete", onAppObsoleted}, {"--squirrel-uninstall", onAppUninstall},
      };
      if (args.Length < 2 || !handlers.ContainsKey(args[0])) return;
      handlers[args[0]]?.Invoke(new Version(args[1]));
      Environment.Exit(0);
    }
  }
}
