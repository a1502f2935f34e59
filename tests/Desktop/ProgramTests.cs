/*
 * Checks Desktop's persisted settings, the login file behind Accounts, id classification, scaling,
 * logging, folder deletion and the diagnostic upload. Several tests share process-wide state:
 * Settings.Default, Accounts.Instance with its login file, and the single log file at
 * Logging.LogPath. LogAfter turns logging on, notes the log's length, runs an action and returns
 * only the text appended after that point, so lines from earlier tests are not counted. Upload
 * starts a local HttpListener at Host.WebBaseUrl, answers the one request with a chosen status and
 * body, and returns the error text the upload callback received.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Desktop;
using Desktop.Properties;
using Xunit;

namespace Tests.Desktop {
  public class ProgramTests {
    [Fact]
    public void WindowLayoutAndRecentListComeBackFromTheSettingsFile() {
      var layout = new WindowState();
      layout.OpenWindows.Add(new WindowState.OpenWindow {
        State = FormWindowState.Maximized, RestoreToMaximized = true, Location = new Point(10, 20),
        Size = new Size(1024, 700), ObjectId = "AbCdEfGhIjK", UserId = "user1"
      });
      Settings.Default.WindowState = layout;
      // The entry itself contains commas, so the list must come back as one intact string rather
      // than being split.
      Settings.Default.Recent = new List<string> { "AbCdEfGhIjK,Plans, draft" };
      Settings.Default.Save();
      // Clearing both values in memory before Reload ensures the asserts below can only pass if
      // the values were read back from the saved file.
      Settings.Default.WindowState = null;
      Settings.Default.Recent = null;

      Settings.Default.Reload();

      var window = Settings.Default.WindowState.OpenWindows.Single();
      Assert.Equal(FormWindowState.Maximized, window.State);
      Assert.True(window.RestoreToMaximized);
      Assert.Equal(new Point(10, 20), window.Location);
      Assert.Equal(new Size(1024, 700), window.Size);
      Assert.Equal("AbCdEfGhIjK", window.ObjectId);
      Assert.Equal("user1", window.UserId);
      Assert.Equal(new[] { "AbCdEfGhIjK,Plans, draft" }, Settings.Default.Recent);
    }

    [Fact]
    public void DefaultSettingsNeedAnUpgradeAndDoNotTurnLoggingOn() {
      var property = Settings.Default.Properties["DiagnosticTime"];
      var diagnosticTime = DateTime.Parse((string)property.DefaultValue);
      // The default DiagnosticTime must lie at least ten minutes in the past.
      Assert.True(DateTime.Now.Subtract(diagnosticTime).TotalMinutes >= 10);
      // DefaultValue is compared with the string "True" because that is the form the default is
      // held in here.
      Assert.Equal("True", Settings.Default.Properties["UpgradeRequired"].DefaultValue);
    }

    [Fact]
    public void AccountsAreKeptInTheLoginFileUntilRemoved() {
      Accounts.AddAccount(new User { UserId = "u1", AuthToken = "t1", Email = "a@example.com", IsEmployee = true }, "m1");
      // The second account passes null for the multi-account id; the assertion below expects this
      // to leave "m1" in place.
      Accounts.AddAccount(new User { UserId = "u2", AuthToken = "t2", Email = "b@example.com", IsTester = true }, null);
      try {
        Accounts.Instance.Clear();
        // Clear followed by Load ensures the users, tokens and flags below come from the login
        // file, not from memory.
        Accounts.Instance.Load();
        Assert.Equal(new[] { "u1", "u2" }, Accounts.Instance.Users.Select(u => u.UserId));
        Assert.Equal("m1", Accounts.Instance.MultiAccountId);
        Assert.Equal("t2", Accounts.Instance.Users[1].AuthToken);
        Assert.True(Accounts.HasEmployeeAccount());
        Assert.True(Accounts.HasTesterAccount());

        Accounts.AddAccount(new User { UserId = "u2", AuthToken = "t3" }, null);
        // Single throws if u2 appears twice, so this also checks that adding an existing UserId
        // replaces that account's token instead of adding a second entry.
        Assert.Equal("t3", Accounts.Instance.Users.Single(u => u.UserId == "u2").AuthToken);

        Accounts.RemoveAccount("u1");
        Accounts.Instance.Load();
        // After u1 is removed, u2 is the only account left, so it must be the one ArbitraryUser
        // returns.
        Assert.Equal("u2", Accounts.ArbitraryUser.UserId);
        Assert.False(Accounts.HasEmployeeAccount());
        Assert.True(Accounts.IsLoggedIn());
      } finally {
        // Deleting the file and reloading leaves Accounts.Instance empty for later tests; the
        // assertion after finally confirms that.
        Accounts.DeleteLoginFile();
        Accounts.Instance.Load();
      }
      Assert.False(Accounts.IsLoggedIn());
    }

    [Fact]
    public void ElevenCharactersIsADocumentAndTwelveAThread() {
      // Classification is by length alone: 11 characters give DOCUMENT, 12 give THREAD and 3 give
      // UNKNOWN.
      Assert.Equal(Ids.Type.DOCUMENT, Ids.GetType("AbCdEfGhIjK"));
      Assert.Equal(Ids.Type.THREAD, Ids.GetType("AbCdEfGhIjKl"));
      Assert.Equal(Ids.Type.UNKNOWN, Ids.GetType("AbC"));
    }

    [Fact]
    public void DeviceIndependentUnitsRoundTripThroughPixels() {
      using (var form = new Form()) {
        var size = new Size(1024, 700);
        var point = new Point(33, 17);
        // Both values must come back exactly, so any rounding in Dp2Px and Px2Dp has to cancel out
        // at this form's scale.
        Assert.Equal(size, Scaling.Px2Dp(Scaling.Dp2Px(size, form), form));
        Assert.Equal(point, Scaling.Px2Dp(Scaling.Dp2Px(point, form), form));
      }
    }

    private static string LogAfter(Action action) {
      ApplicationBridge.InitializeLogging();
      // A missing log file counts as length 0, so everything written during the action is
      // returned.
      long start = File.Exists(Logging.LogPath) ? new FileInfo(Logging.LogPath).Length : 0;
      action();
      using (var stream = File.OpenRead(Logging.LogPath)) {
        stream.Seek(start, SeekOrigin.Begin);
        return new StreamReader(stream).ReadToEnd();
      }
    }

    /// <summary>
    /// Runs inside the new domain through DoCallBack, so it is static to give a delegate that can
    /// cross domains; the domain name tags each line so the test can tell them apart.
    /// </summary>
    private static void LogBeforeAndAfterTurningLoggingOn() {
      Logging.Info("before " + AppDomain.CurrentDomain.FriendlyName);
      ApplicationBridge.InitializeLogging();
      Logging.Info("after " + AppDomain.CurrentDomain.FriendlyName);
    }

    [Fact]
    public void NothingIsLoggedUntilLoggingIsTurnedOn() {
      // A domain of its own starts with logging off, whatever the other tests turned on.
      string name = "logging-" + Guid.NewGuid();
      // Copying the current setup information lets the new domain load the same assemblies and
      // write to the same log path.
      var domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
      try {
        string log = LogAfter(() => domain.DoCallBack(LogBeforeAndAfterTurningLoggingOn));
        Assert.DoesNotContain("before " + name, log);
        Assert.Contains("after " + name, log);
      } finally {
        AppDomain.Unload(domain);
      }
    }

    [Fact]
    public void NonFatalExceptionsAreLoggedAsNonFatal() {
      string log = LogAfter(() => {
        Logging.Exception(new Logging.NonFatalException(new IOException("disk full")));
        Logging.Exception(new InvalidOperationException("broken"));
      });
      // A wrapped exception is logged with a NONFATAL prefix and the wrapper's type; a plain one
      // gets the EXCEPTION prefix and its own type.
      Assert.Contains("NONFATAL NonFatalException: System.IO.IOException: disk full", log);
      Assert.Contains("EXCEPTION System.InvalidOperationException: broken", log);
    }

    [Fact]
    public void AViolatedCheckIsLoggedWithTheCallersStack() {
      string log = LogAfter(() => Check.True(false));
      Assert.Contains("Check failed at:", log);
      // The stack written with the failure must include the calling test method's name.
      Assert.Contains(nameof(AViolatedCheckIsLoggedWithTheCallersStack), log);
    }

    [Fact]
    public async System.Threading.Tasks.Task DeletingTheDataFolderRemovesItsFilesAndFolders() {
      string folder = Path.Combine(Path.GetTempPath(), "delete-" + Guid.NewGuid());
      // A file at the top and another in a nested folder mean the deletion has to be recursive.
      Directory.CreateDirectory(Path.Combine(folder, "resources", "u1"));
      File.WriteAllText(Path.Combine(folder, "u1.db"), "x");
      File.WriteAllText(Path.Combine(folder, "resources", "u1", "a.png"), "x");
      await SquirrelUtility.DeleteDirectoryWithFallbackToNextReboot(folder);
      Assert.False(Directory.Exists(folder));
    }

    private static string Upload(HttpStatusCode status, string answer, out string received) {
      var listener = new HttpListener();
      listener.Prefixes.Add(Host.WebBaseUrl + "/");
      listener.Start();
      try {
        // Starting with "unset" instead of null makes a callback that never ran distinguishable
        // from a successful upload.
        string error = "unset";
        var done = new ManualResetEventSlim();
        Api.UploadDiagnostic("token1", "report & more", e => { error = e; done.Set(); });
        // GetContext blocks until the upload started on the line above arrives.
        var context = listener.GetContext();
        received = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " +
            context.Request.Headers["Authorization"] + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
        context.Response.StatusCode = (int)status;
        byte[] body = System.Text.Encoding.UTF8.GetBytes(answer);
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
        // Waits up to ten seconds for the callback after the response is closed and sent.
        Assert.True(done.Wait(10000));
        return error;
      } finally {
        // Closing the listener frees the prefix, so later calls can listen on it again, and
        // afterwards nothing answers at that address.
        listener.Close();
      }
    }

    [Fact]
    public void TheDiagnosticReportReachesTheWebServiceWithTheToken() {
      string received;
      Assert.Null(Upload(HttpStatusCode.OK, "", out received));
      // The body is form-encoded, so "report & more" is sent as report+%26+more.
      Assert.Equal("POST /-/diagnostic Bearer token1 report=report+%26+more", received);
    }

    [Fact]
    public void ErrorsComeBackAsText() {
      string received;
      Assert.Equal("token expired", Upload(HttpStatusCode.Forbidden, "token expired", out received));

      string error = null;
      var done = new ManualResetEventSlim();
      // Upload's finally has already closed the listener, so this request reaches no server and
      // the callback must receive error text.
      Api.UploadDiagnostic("token1", "report", e => { error = e; done.Set(); });
      Assert.True(done.Wait(10000));
      Assert.False(string.IsNullOrEmpty(error));
    }
  }
}
