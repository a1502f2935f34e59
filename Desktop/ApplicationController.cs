/*
 * Runs the desktop app as a single-instance Windows Forms application context that owns every
 * MainWindow and one Syncer per initialized account, keyed by user id. Main stores command-line
 * arguments as pending imports, takes a per-user mutex and builds the controller. The constructor
 * then upgrades and restores settings, starts CEF, loads accounts, creates the syncers and queues
 * the restore of saved windows. Syncer callbacks arrive off the main thread and are marshalled
 * through the Dispatcher to the windows of the matching user. Timers switch syncers between
 * foreground and background and run Squirrel update checks; a downloaded update is applied by
 * restarting the app, and window layout, recent documents and settings backups persist through
 * Settings.Default.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Shell;
using System.Windows.Threading;
using CefSharp;
using Desktop.Properties;
using static Desktop.Win32;
using H.NotifyIcon;
using Microsoft.HockeyApp;
using Squirrel;
using Application = System.Windows.Forms.Application;
using Timer = System.Timers.Timer;


namespace Desktop {
  /// <summary>
  /// Process-wide singleton reached through Instance. Calling ExitThread on this context ends
  /// Application.Run in Main and raises Application.ApplicationExit, which OnApplicationExit
  /// handles.
  /// </summary>
  internal class ApplicationController : ApplicationContext {

    /// <summary>
    /// Assigned once in Main before Application.Run. The nested tray commands and callers outside
    /// this class reach the controller through it.
    /// </summary>
    public static ApplicationController Instance { get; private set; }
    /// <summary>
    /// Captured in the constructor, which runs on the main thread. Every InvokeAsync in this class
    /// uses it to move work from timer, syncer or other threads onto that thread.
    /// </summary>
    public Dispatcher Dispatcher { get; private set; }

    /// <summary>
    /// How long the app may sit out of the foreground before syncers are told to enter the
    /// background. UpdateBackgroundState checks it every five seconds, so the switch happens up to
    /// about five seconds after the limit.
    /// </summary>
    private const double BackgroundGracePeriodMinutes = 5;
    /// <summary>
    /// SetForegroundObject keeps only this many of the newest entries in Settings.Default.Recent,
    /// and the jump list is built from that list.
    /// </summary>
    private const int MaxRecentItems = 5;
    private const bool MultiThreadedMessageLoop = true;
    private readonly Mutex _singleInstanceMutex;
    /// <summary>
    /// Keyed by user id. A count above zero is used throughout as the test for "some account is
    /// signed in". ShutDownSyncers empties it, and InitializeSyncer adds to it.
    /// </summary>
    private readonly Dictionary<string, Syncer> _syncers;

    /// <summary>
    /// Dev builds poll every 60000 ms (one minute); other builds poll every 30 * 60000 = 1,800,000
    /// ms (30 minutes). The same value bounds the random first delay set in the constructor.
    /// </summary>
    private readonly int _updateCheckIntervalMs = AppUpdateDisabled ? 60000 : 30 * 60000;
    /// <summary>
    /// Five-minute retry interval that DoBackgroundCheckForUpdates uses while a window has focus in
    /// editable content, so the restart prompt waits for the user to stop editing.
    /// </summary>
    private readonly int _updateCheckDelayIntervalMs = 5 * 60000;
    /// <summary>
    /// Refreshed on window activation and on each five-second tick while the app owns the
    /// foreground window. UpdateBackgroundState measures the grace period from it.
    /// </summary>
    private DateTime _lastForegroundTime;
    /// <summary>
    /// Becomes true once a check has downloaded an update and never resets. After that,
    /// DoCheckForUpdates skips the network and reports Success, and closing the last window or
    /// restoring a minimized one triggers the restart path.
    /// </summary>
    private bool _autoUpdateSuccess;
    /// <summary>
    /// True only while DoCheckForUpdates is inside its try block. A second check started during
    /// that time returns Running instead of starting another Squirrel update.
    /// </summary>
    private bool _autoUpdateRunning;
    /// <summary>
    /// Tray icon, created the first time a syncer is initialized. ShutDownSyncers only
    /// collapses it, so later sign-ins make the same instance visible again. OnApplicationExit
    /// disposes it.
    /// </summary>
    private TaskbarIcon _taskbarIcon;
    /// <summary>
    /// Set by RestartForAutoUpdate just before Exit. OnApplicationExit checks it after releasing
    /// the mutex and relaunches through Squirrel.
    /// </summary>
    private bool _restarting;
    /// <summary>
    /// User id of the account whose only remaining window was closed. InitialWindow reopens a
    /// window for that account and then clears it. Sign-out paths clear it as well.
    /// </summary>
    private string _lastWindowUserId = null;
    /// <summary>
    /// Keeps the database-write-error dialog to at most one showing per process.
    /// </summary>
    private bool _hasShownWriteErrorDialog;
    /// <summary>
    /// Repeating update-check timer. It is static and created only when the randomized first delay
    /// elapses, so DoBackgroundCheckForUpdates can rely on it existing whenever it runs from a
    /// timer.
    /// </summary>
    private static Timer autoUpdateTimer;

    /// <summary>
    /// Dev builds skip Squirrel checks and Squirrel event handling, and use the one-minute polling
    /// interval.
    /// </summary>
    private static bool AppUpdateDisabled { get { return Build.IsDevBuild(); } }

    /// <summary>
    /// Wraps Squirrel failures so Logging.Exception records them as non-fatal instead of as
    /// crashes.
    /// </summary>
    public class NonFatalSquirrelException : Logging.NonFatalException {
      public NonFatalSquirrelException(Exception inner) : base(inner) { }
    }

    /// <summary>
    /// Wraps jump-list failures so InitJumpList can log them without aborting startup or the
    /// settings update that triggered the rebuild.
    /// </summary>
    public class NonFatalJumpListException : Logging.NonFatalException {
      public NonFatalJumpListException(Exception inner) : base(inner) { }
    }

    /// <summary>
    /// The steps run in a dependency order. The WPF Application must exist before styles or the
    /// jump list are used. Settings are upgraded and restored before the jump list reads Recent.
    /// CEF is started before any window is created. Accounts are loaded before syncers are built.
    /// Window restoration is queued only after syncers are initialized.
    /// </summary>
    private ApplicationController(Mutex singleInstanceMutex) {
      _singleInstanceMutex = singleInstanceMutex;
      _syncers = new Dictionary<string, Syncer>();
      Dispatcher = Dispatcher.CurrentDispatcher;
      InitWpfApplication();
      InitHockeyApp();

      // UpgradeSettings runs first. RestoreSettingsAfterUpdate then overwrites the current
      // per-user settings file with the backup written before an update, if that backup exists,
      // and reloads it.
      UpgradeSettings();
      RestoreSettingsAfterUpdate();
      InitJumpList();

      CefSharpSettings.WcfTimeout = TimeSpan.Zero;
      var settings = new CefSettings {
        LogSeverity = LogSeverity.Error,
        LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cef.log"),
        CachePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache"),
        Locale = Build.GetLocale(),
        MultiThreadedMessageLoop = MultiThreadedMessageLoop,
        FocusedNodeChangedEnabled = true
      };
      // When the DisableSpellcheck setting is on, CEF's locales directory is pointed at a subpath
      // named NO_SUCH_FILE under the base directory instead of the default.
      if (Settings.Default.DisableSpellcheck) {
        settings.LocalesDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NO_SUCH_FILE");
      }
      settings.CefCommandLineArgs["touch-events"] = "enabled";
      settings.CefCommandLineArgs["allow-file-access-from-files"] = "1";  // Needed for CORS.
      settings.CefCommandLineArgs["disable-databases"] = "1";
      // A false result is fatal: the exception leaves the constructor, so Main never reaches
      // Application.Run.
      var success = Cef.Initialize(settings);
      if (!success)
        throw new Exception("Failed to initialze CEF");
      // Registered before any window opens, so every exit path, including ExitThread from Exit and
      // OnWindowClosed, goes through the cleanup.
      Application.ApplicationExit += OnApplicationExit;

      // Load
      Accounts.Instance.Load();

      // Creates an invisible window. Due to a bug in Windows, a "top level" window must be active
      // for JumpList updates to take effect. We want to update the Recent list as soon as we enter the GUI
      // thread, so we create an invisible window right after load.
      new ApplicationHiddenWindow().Show();

      // If the user held Ctrl or Shift and confirmed the wipe dialog, MaybeWipeDb has already
      // re-initialized syncers and queued login windows, so no restore happens. Otherwise syncers
      // are built here. If that fails, HandleSyncerInitError has already shown its dialog and the
      // saved windows are not restored.
      if (!MaybeWipeDb(initializeSyncers: true) && InitializeSyncers()) {
        Dispatcher.InvokeAsync(RestoreWindowState);
      }

      // The five-second timer fires on a thread-pool thread; the handler only posts
      // UpdateBackgroundState to the Dispatcher.
      _lastForegroundTime = DateTime.Now;
      var timer = new Timer(5000);
      timer.Elapsed += UpdateBackgroundState;
      timer.Enabled = true;

      // The first check waits a random time in [0, interval). For example, with the 30-minute
      // interval the delay falls somewhere between 0 and 1,799,999 ms. The one-shot timer then
      // hands over to the repeating autoUpdateTimer in StartBackgroundCheckForUpdates.
      Logging.Info($"UPDATE Update check interval is {_updateCheckIntervalMs / 1000.0}s");
      var rand = new Random();
      var updateDelay = rand.Next(_updateCheckIntervalMs);
      Logging.Info($"UPDATE Checking for update in {updateDelay / 1000.0}s");
      var backgroundCheckForUpdatesTimer = new Timer(updateDelay);
      backgroundCheckForUpdatesTimer.Elapsed += StartBackgroundCheckForUpdates;
      backgroundCheckForUpdatesTimer.AutoReset = false;
      backgroundCheckForUpdatesTimer.Enabled = true;
    }

    /// <summary>
    /// Constructing the WPF Application sets System.Windows.Application.Current. DoInitJumpList
    /// passes that object to JumpList.SetJumpList, and WPF resources such as styles are resolved
    /// through it.
    /// </summary>
    private static void InitWpfApplication() {
      new WpfApplication();  // Needed for style to load.
    }

    /// <summary>
    /// HockeyApp is configured only outside dev builds. Each custom handler only logs the
    /// exception. Windows Forms UI-thread exceptions are switched to CatchException, so they go to
    /// Application_ThreadException and are logged instead of ending the process. Crash reports left
    /// from earlier runs are sent last.
    /// </summary>
    private static void InitHockeyApp() {
      if (Build.IsDevBuild()) return;

      HockeyClient.Current.Configure("YOUR_HOCKEYAPP_APP_ID")
          .RegisterCustomUnhandledExceptionLogic(args => {
            Logging.Error($"HockeyClient: UnhandledException: {args.ExceptionObject}");
          }).RegisterCustomDispatcherUnhandledExceptionLogic(args => {
            Logging.Error($"HockeyClient: DispatcherUnhandledException: {args.Exception}");
          }).RegisterCustomUnobserveredTaskExceptionLogic(args => {
            Logging.Error($"HockeyClient: UnobservedTaskException: {args.Exception}");
          });

      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      Application.ThreadException += Application_ThreadException;

      SendCrashReports();
    }

    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
      Logging.Exception(e.Exception);
    }

    /// <summary>
    /// ToList returns a new list on each call, so callers such as DoSignOut and
    /// HandleSyncerInitError can close windows while they iterate over it.
    /// </summary>
    public static List<MainWindow> OpenWindows { get { return Application.OpenForms.OfType<MainWindow>().ToList(); } }

    /// <summary>
    /// The tray icon is disposed and CEF shut down before syncers are told the app is exiting. A
    /// throw from one syncer's ApplicationExiting stops the loop for the rest and is only logged.
    /// The mutex is released before any restart, so the relaunched process can acquire it in Main.
    /// </summary>
    private void OnApplicationExit(object sender, EventArgs e) {
      if (_taskbarIcon != null) {
        _taskbarIcon.Dispose();
        _taskbarIcon = null;
      }
      Cef.Shutdown();
      if (_syncers.Count > 0) {
        try {
          // ReSharper disable once PossibleNullReferenceException
          foreach (var syncer in _syncers.Values) syncer.ApplicationExiting();
        } catch (Exception exc) {
          Logging.Warn("Error shutting down syncer: " + exc);
        }
      }
      _singleInstanceMutex.ReleaseMutex();

      if (_restarting) {
        UpdateManager.RestartApp();
      }
    }

    private static string ExtractJaltetraId(string file) {
      foreach (string scheme in new[] {"jaltetra:", "quipdev:"}) {
        if (file.StartsWith(scheme)) {
          var possibleJaltetraId = file.Substring(scheme.Length).Trim('/');
          if (possibleJaltetraId.Length == 11 || possibleJaltetraId.Length == 12) {
            return possibleJaltetraId;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Returns the redirect_uri of a login deep link only when it points back to Host.WebBaseUrl on
    /// the path /-/login/google. It returns null if the link or the redirect is missing, is not a
    /// valid absolute URI or points anywhere else.
    /// </summary>
    private static string ExtractJaltetraLoginUrl(string file) {
      if (!file.StartsWith("jaltetra-login:")) {
        return null;
      }
      Uri uri;
      try {
        uri = new Uri(file);
      } catch (UriFormatException) {
        return null;
      }
      NameValueCollection queryParameters = HttpUtility.ParseQueryString(uri.Query);
      string redirectUriString = queryParameters.Get("redirect_uri");
      if (redirectUriString == null) {
        return null;
      }
      Uri redirectUri;
      try {
        redirectUri = new Uri(redirectUriString);
      } catch (UriFormatException) {
        return null;
      }

      string redirectHost = redirectUri.Scheme + "://" + redirectUri.Host;
      if (redirectUri.Port > -1 && !redirectUri.IsDefaultPort) {
        redirectHost += ":" + redirectUri.Port;
      }

      if (redirectHost != Host.WebBaseUrl || redirectUri.AbsolutePath != "/-/login/google") {
        return null;
      }

      return redirectUriString;
    }

    /// <summary>
    /// Dispatches each pending import or deep link. It returns false only when the array is empty,
    /// which callers treat as "nothing handled" and answer by opening a default window. The
    /// canUpdateWindow flag lets only the first logged-out link open or retarget a login window;
    /// later ones in the same batch are dropped.
    /// </summary>
    private bool NewImportWindows(string[] filePaths, MainWindow window = null) {
      Check.MainThread();
      if (!filePaths.Any()) return false;

      bool canUpdateWindow = true;
      foreach (var file in filePaths) {
        // Deep link of form jaltetra:{jaltetra_id}.
        var jaltetraId = ExtractJaltetraId(file);
        var jaltetraLoginUrl = ExtractJaltetraLoginUrl(file);
        if (jaltetraId != null) {
          // An 11-character id is opened as a document object id, a 12-character id as a thread
          // id.
          var docId = jaltetraId.Length == 11 ? jaltetraId : null;
          var threadId = jaltetraId.Length == 12 ? jaltetraId : null;
          if (_syncers.Count > 0) {
            // Logged in scenario, we want to launch into the document.
            NewWindowForSyncer(_syncers[NewWindowUser()], docId, threadId, false, false);
          } else if(canUpdateWindow) {
            // Logged out scenario, we want to open the login window.
            if (window == null) {
              InitialWindow(docId, threadId);
            } else {
              window.updateObjectIdAndSecretPath(docId, threadId);
            }
            canUpdateWindow = false;
          }
        } else if (jaltetraLoginUrl != null) {
          // Reuse an open login window, or open a new one.
          var loginWindow =
              OpenWindows.LastOrDefault((w) => w.Syncer == null) ?? ShowLogin();
          loginWindow.LoadUrl(jaltetraLoginUrl);
        } else if (_syncers.Count > 0) {
          // A desktop file link while logged in.
          var dstWindow = NewWindowForSyncer(_syncers[NewWindowUser()]);
          dstWindow.ImportFile(file);
        } else if (canUpdateWindow) {
          // A desktop file link while not logged in.
          if (window == null) {
            InitialWindow();
          } else {
            window.updateObjectIdAndSecretPath(null, null);
          }
          canUpdateWindow = false;
        }
      }

      return true;
    }

    /// <summary>
    /// Picks the user of the most recently opened window that has one. With no such window it falls
    /// back to Accounts.ArbitraryUser. The result is used as a key into _syncers.
    /// </summary>
    private static string NewWindowUser() {
      return OpenWindows.Where(w => w != null && w.UserId != null)
          .Select(w => w.UserId).DefaultIfEmpty(Accounts.ArbitraryUser.UserId).Last();
    }

    /// <summary>
    /// Lets each public ShowLogin overload configure the new login window before it is sized and
    /// shown.
    /// </summary>
    private delegate void ShowLoginDelegate(MainWindow window);

    /// <summary>
    /// Login windows are MainWindows with no syncer, object or secret path. They are wired through
    /// NewWindow like any other window, so closing them is tracked by OnWindowClosed.
    /// </summary>
    private MainWindow ShowLogin(ShowLoginDelegate setupWindow) {
      Check.MainThread();
      MainWindow window = new MainWindow(null, null, null, false, false);
      if (setupWindow != null) {
        setupWindow(window);
      }
      
      // 1024 x 700 is given in device-independent units and converted to pixels for the window's
      // own display scaling.
      window.Size = Scaling.Dp2Px(new System.Drawing.Size(1024, 700), window);
      NewWindow(window);
      return window;
    }

    public MainWindow ShowLogin(string email = null, string companyId = null) {
      return ShowLogin((window) => window.SetLoginParams(email, companyId));
    }

    public MainWindow ShowLogin(User user) {
      return ShowLogin((window) => window.Login(user));
    }

    /// <summary>
    /// Wipes local data only when forced or when Ctrl or Shift is held at the moment of the call
    /// and the user confirms the dialog. It returns true when a wipe happened, so callers skip
    /// their normal window opening. A cancelled dialog returns false.
    /// </summary>
    public bool MaybeWipeDb(bool force = false, bool initializeSyncers = false) {
      if (force || (Keyboard.Modifiers & ModifierKeys.Control) > 0 ||
          (Keyboard.Modifiers & ModifierKeys.Shift) > 0) {
        WipeDbDialog dialog = new WipeDbDialog();
        dialog.ShowDialog();
        if (dialog.DialogResult.GetValueOrDefault(false)) {
          // The user list and multi-account id are copied first because DoSignOut clears Accounts.
          // The copies are used to re-add each account and show its login afterwards.
          List<User> users = new List<User>(Accounts.Instance.Users);
          var multiAccountId = Accounts.Instance.MultiAccountId;
          DoSignOut(true, true);
          // When syncer initialization after the wipe fails, HandleSyncerInitError has already
          // reacted, so no login windows are queued.
          if (initializeSyncers && !InitializeSyncers()) {
            return true;
          }
          // Queued on the Dispatcher so the login windows open after the current call returns.
          // With no saved users, a single empty login window opens.
          Dispatcher.InvokeAsync(() => {
            if (users == null || users.Count == 0) {
              ShowLogin();
            } else {
              foreach (User user in users) {
                Accounts.AddAccount(user, multiAccountId);
                ShowLogin(user);
              }
            }
          });
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Prefers a window of that user already showing the thread in the foreground, then one with a
    /// chat mole for the thread open, then any window of that user. Only when none exists does it
    /// open a new window with the mole open. GetSyncerForUserId throws if the user has no syncer.
    /// </summary>
    public void OpenChatMole(string userId, string threadId, string secretPath, string messageId) {
      var documentWindow = OpenWindows.LastOrDefault(
        w => w.UserId == userId && w.ForegroundObjectId != null && w.ForegroundObjectId == threadId);
      if (documentWindow != null) {
        documentWindow.FocusMessage(messageId);
        User32.SetForegroundWindow(documentWindow.Handle);
        return;
      }
      var moleWindow = OpenWindows.LastOrDefault(
        w => w.UserId == userId && w.OpenMoleObjectIds.Contains(threadId));
      if (moleWindow == null) {
        moleWindow = OpenWindows.LastOrDefault(w => w.UserId == userId);
      }
      if (moleWindow != null) {
        moleWindow.OpenChatMole(threadId, messageId);
        User32.SetForegroundWindow(moleWindow.Handle);
        return;
      }

      NewWindowForSyncer(GetSyncerForUserId(userId), threadId, secretPath, false, true);
    }

    /// <summary>
    /// Reuses a window of the user that already shows the thread in the foreground; otherwise it
    /// opens a new window for that thread without the mole.
    /// </summary>
    public void OpenMessageWindow(string userId, string threadId, string secretPath, string messageId) {
      var documentWindow = OpenWindows.LastOrDefault(
        w => w.UserId == userId && w.ForegroundObjectId != null && w.ForegroundObjectId == threadId);
      if (documentWindow != null) {
        documentWindow.FocusMessage(messageId);
        User32.SetForegroundWindow(documentWindow.Handle);
        return;
      }
      documentWindow = NewWindowForSyncer(GetSyncerForUserId(userId), threadId, secretPath, false, false);
    }

    /// <summary>
    /// A null syncer creates a window with no account, the same kind ShowLogin builds. The window
    /// is sized to 1024 x 700 device-independent units and shown through NewWindow.
    /// </summary>
    public MainWindow NewWindowForSyncer(Syncer syncer, string objectId = null, string secretPath = null, bool openSignalsBell = false, bool openMole = false) {
      Check.MainThread();

      var window = new MainWindow(syncer, objectId, secretPath, openSignalsBell, openMole);
      window.Size = Scaling.Dp2Px(new System.Drawing.Size(1024, 700), window);
      NewWindow(window);

      return window;
    }

    /// <summary>
    /// Every MainWindow must pass through here so that closing, resizing, state changes and
    /// activation reach the controller. WindowStateChanged both saves the layout and may show the
    /// update prompt when the window leaves the minimized state.
    /// </summary>
    public void NewWindow(MainWindow window) {
      Check.MainThread();
      window.FormClosed += OnWindowClosed;
      window.ResizeEnd += SaveWindowState;
      window.WindowStateChanged += SaveWindowState;
      window.WindowStateChanged += ShowAppUpdate;
      window.Activated += OnWindowActivated;
      window.Show();
      User32.SetForegroundWindow(window.Handle);
    }

    /// <summary>
    /// Preview windows get none of the handlers NewWindow attaches.
    /// </summary>
    public void NewPdfPreviewWindow(PdfPreviewWindow window) {
      Check.MainThread();

      window.Show();
      User32.SetForegroundWindow(window.Handle);
    }

    /// <summary>
    /// Always runs on the Dispatcher. For an account that already has a syncer, it focuses that
    /// account's newest window or opens one, and shows signals when there are unseen ones. For an
    /// unknown account it records the multi-account id only if none is set yet, then opens a login
    /// window prefilled with the email and company.
    /// </summary>
    public void SwitchAccount(string userId, string email, string companyId, string multiAccountIdToSet) {
      Instance.Dispatcher.InvokeAsync(() => {
        if (_syncers.ContainsKey(userId)) {
          var syncer = _syncers[userId];
          var existingWindow = OpenWindows.LastOrDefault(w => w.UserId == userId);
          if (existingWindow == null) {
            NewWindowForSyncer(syncer, openSignalsBell: syncer.HasUnseenSignals());
          } else {
            User32.SetForegroundWindow(existingWindow.Handle);
            if (syncer.HasUnseenSignals()) existingWindow.OpenSignals();
          }
        } else {
          if (multiAccountIdToSet != null && Accounts.Instance.MultiAccountId == null) {
            Accounts.Instance.SetMultiAccountId(multiAccountIdToSet);
          }
          ShowLogin(email, companyId);
        }
      });
    }

    /// <summary>
    /// Signs out every account at once. Account windows always close, and login windows close only
    /// when closeLoginWindows is true. Accounts and the login file are cleared, and every syncer is
    /// shut down. Databases are deleted only when deleteDatabase is true.
    /// </summary>
    public void DoSignOut(bool deleteDatabase, bool closeLoginWindows) {
      Check.MainThread();
      foreach (MainWindow window in OpenWindows) {
        if (window.Syncer != null || closeLoginWindows) {
          window.Close();
        }
      }
      _lastWindowUserId = null;

      // User ids and resource directories are captured first because Clear empties the accounts
      // and ShutDownSyncers empties _syncers, and WipeDatabase needs both afterwards. Accounts
      // without a syncer, as at start or after a failed initialization, are wiped as well.
      List<Tuple<string, string>> wipeList = new List<Tuple<string, string>>();
      foreach (var entry in _syncers) {
        wipeList.Add(Tuple.Create(entry.Key, entry.Value.GetElementResourcesDirectory()));
      }
      foreach (var user in Accounts.Instance.Users.Where(u => !_syncers.ContainsKey(u.UserId))) {
        wipeList.Add(Tuple.Create(user.UserId, new Syncer(user).GetElementResourcesDirectory()));
      }
      Accounts.Instance.Clear();
      Accounts.DeleteLoginFile();

      ShutDownSyncers();
      Host.Instance.ClearProto();

      // Dev builds keep their CEF cookies on sign-out.
      if (!Build.IsDevBuild()) {
        Cef.GetGlobalCookieManager().VisitAllCookies(new DeleteCookieVisitor());
      }

      if (deleteDatabase) {
        foreach (var entry in wipeList) {
          WipeDatabase(entry.Item1, entry.Item2);
        }
      }
    }

    /// <summary>
    /// Must be called off the main thread; the dialog itself runs on the Dispatcher. With more than
    /// one account, the user chooses between signing out this account and signing out all of them,
    /// and cancelling does nothing. With one account, it signs out and shows login directly.
    /// </summary>
    public void SignOutPrompt(string userId, bool deleteDatabase) {
      Check.NotMainThread();
      Dispatcher.InvokeAsync(() => {
        if (Accounts.Instance.Users.Count > 1) {
          SignOut signOut = new SignOut();
          if (signOut.ShowDialog() == true) {
            if (signOut.AllAccounts) {
              DoSignOut(deleteDatabase, true);
              ShowLogin();
            } else {
              DoSignOutAccount(userId, deleteDatabase);
            }
          }
        } else {
          SignOut(deleteDatabase);
        }
      });
    }

    /// <summary>
    /// Signs out a single account. Only that account's windows close. Linked-account data and the
    /// resource directory are read before the syncer is shut down and removed, because both come
    /// from the syncer. Cookies are deleted in every build here, unlike DoSignOut. Throws
    /// KeyNotFoundException if userId has no syncer.
    /// </summary>
    public void DoSignOutAccount(string userId, bool deleteDatabase) {
      Check.MainThread();
      foreach (MainWindow window in OpenWindows) {
        if (window.Syncer != null && window.Syncer.User.UserId == userId) {
          window.Close();
        }
      }
      Accounts.RemoveAccount(userId);
      var initializationData = _syncers[userId].GetLinkedAccountInitializationData(signOut: true);
      var elementResourcesDirectory = _syncers[userId].GetElementResourcesDirectory();
      ShutDownSyncer(_syncers[userId]);
      _syncers.Remove(userId);
      if (_lastWindowUserId == userId) _lastWindowUserId = null;

      // Delete cookies, then wipe the database if needed.
      Cef.GetGlobalCookieManager().VisitAllCookies(new DeleteCookieVisitor());

      if (deleteDatabase) {
        WipeDatabase(userId, elementResourcesDirectory);
      }

      // Sends the sign-out form of the linked-account data to the remaining windows of other
      // accounts. SyncerUpdateLinkedAccount is a syncer callback, so it is called off the main
      // thread.
      Task.Run(() => SyncerUpdateLinkedAccount(initializationData, userId));
    }

    // Removes the database file for a user from disk.
    private void WipeDatabase(string userId, string elementResourcesDirectory) {
      // If the bridge reports that it could not wipe the database, the element resources directory
      // is left in place. A failure while deleting the directory is only logged.
      if (!ApplicationBridge.WipeDatabase(userId, Build.GetBaseDataPath()))
        return;

      try {
        // If we don't have an element resources directory, we won't have a
        // database either (since we have one database per element resources
        // directory, and the element resources directory is created on-demand).
        //
        // This means we can skip wiping the directory.
        if (Directory.Exists(elementResourcesDirectory))
          Directory.Delete(elementResourcesDirectory, true);
      } catch (Exception e) {
        Logging.Exception(e);
      }
    }

    // Like SignOut, but no UI control is allowed. Posts the request
    // to the main queue instead of executing the request in-place.
    public void SyncerSignOut(bool deleteDatabase) {
      // Syncer callbacks arrive off the main thread; the actual sign-out and login window run
      // later on the Dispatcher.
      Check.NotMainThread();
      Dispatcher.InvokeAsync(() => SignOut(deleteDatabase));
    }

    /// <summary>
    /// Signs out every account, closes every window and leaves a single fresh login window.
    /// </summary>
    public void SignOut(bool deleteDatabase) {
      Check.MainThread();
      DoSignOut(deleteDatabase, true);
      ShowLogin();
    }

    /// <summary>
    /// Shows a modal update dialog. If no check is running, a check is queued first; it runs while
    /// the modal dialog pumps messages and writes its result to AppUpdate.Instance when that is
    /// set. If a check is already running, the dialog is shown without starting another.
    /// </summary>
    public void CheckForUpdates(Form fromWindow) {
      Check.MainThread();
      AppUpdate dialog = new AppUpdate(fromWindow);
      if (_autoUpdateRunning) {
        dialog.ShowDialog();
      } else {
        Dispatcher.InvokeAsync(async () => {
          var result = await CheckForUpdates();
          if (AppUpdate.Instance != null) {
            AppUpdate.Instance.Result = result;
          }
        });
        dialog.ShowDialog();
      }
    }

    /// <summary>
    /// ExitThread ends the message loop started in Main, which raises ApplicationExit and so runs
    /// OnApplicationExit.
    /// </summary>
    public void Exit() {
      Dispatcher.InvokeAsync(ExitThread);
    }

    /// <summary>
    /// The flag is set on the Dispatcher before Exit, so OnApplicationExit sees it and relaunches
    /// through Squirrel after cleanup.
    /// </summary>
    public void RestartForAutoUpdate() {
      Dispatcher.InvokeAsync(() => {
        _restarting = true;
        Exit();
      });
    }

    /// <summary>
    /// When the last window is being closed after an update was downloaded, the app restarts.
    /// SilentRestart makes the next launch skip restoring windows.
    /// </summary>
    public void UserClosingWindow() {
      Check.MainThread();
      if (OpenWindows.Count == 1 && _autoUpdateSuccess) {
        Settings.Default.SilentRestart = true;
        Settings.Default.Save();
        RestartForAutoUpdate();
      }
    }

    /// <summary>
    /// Marks the syncer inactive only when no other open window belongs to the same user. If this
    /// is the last window, its user is remembered, so the next InitialWindow, for example from the
    /// tray, reopens that account.
    /// </summary>
    public void WindowWillClose(MainWindow window) {
      if (window != null && window.Syncer != null) {
        bool becomeInactive = true;
        foreach (var other in OpenWindows) {   // This includes the current window.
          if (other != window && other.UserId == window.UserId) {
            becomeInactive = false;
          }
        }
        if (becomeInactive) {
          window.Syncer.BecomeInactive();
        }
        if (OpenWindows.Count == 1) {
          // The user is closing the only remaining window. We allow the app to
          // exit, and remember which account was active, so an empty window
          // will be re-opened for that account.
          _lastWindowUserId = window.UserId;
        }
      }
    }

    /// <summary>
    /// Brings every non-minimized window to the front. If all are minimized, they are restored
    /// instead. Pending file imports are then handled; a default window opens only when there were
    /// no imports and no windows at all.
    /// </summary>
    public void Activate() {
      Dispatcher.InvokeAsync(() => {
        var windows = OpenWindows;
        var nonMinimized = windows.Where(w => w.WindowState != FormWindowState.Minimized).ToList();
        var minimized = windows.Except(nonMinimized).ToList();
        MainWindow window = null;
        if (nonMinimized.Any()) {
          nonMinimized.ForEach(w => User32.SetForegroundWindow(w.Handle));
          window = nonMinimized[0];
        } else if (minimized.Any()) {
          minimized.ForEach(w => User32.ShowWindow(w.Handle, (uint)User32.SW_RESTORE));
          if (window == null) {
            window = minimized[0];
          }
        }
        if (!NewImportWindows(ClearFileImports(), window) && window == null) {
          InitialWindow();
        }
      });
    }

    /// <summary>
    /// Opens a window for the remembered last account, otherwise for the first syncer the
    /// dictionary enumerates, otherwise a login window. The object id and secret path pass through
    /// to the new window. A confirmed database wipe replaces all of this.
    /// </summary>
    private void InitialWindow(string objectId = null, string secretPath = null) {
      if (MaybeWipeDb()) {
        return;
      }
      if (_lastWindowUserId != null && _syncers.ContainsKey(_lastWindowUserId)) {
        NewWindowForSyncer(_syncers[_lastWindowUserId], objectId, secretPath);
      } else if (_syncers.Any()) {
        NewWindowForSyncer(_syncers.Values.First(), objectId, secretPath);
      } else {
        NewWindowForSyncer(null, objectId, secretPath);
      }
      _lastWindowUserId = null;
    }

    /// <summary>
    /// Dictionary indexer: throws KeyNotFoundException for a user without a syncer.
    /// </summary>
    public Syncer GetSyncerForUserId(string userId) {
      return _syncers[userId];
    }

    /// <summary>
    /// Initializing the same user twice is a no-op that reports success. On failure, a diagnostic
    /// report upload starts with a callback that ignores the result, and the syncer is neither
    /// stored nor subscribed. On success, callbacks are attached before the syncer is stored, so
    /// ShutDownSyncer can detach them all later, and the tray icon is shown.
    /// </summary>
    public ApplicationBridge.InitStatus InitializeSyncer(User user) {
      if (_syncers.ContainsKey(user.UserId)) {
        return ApplicationBridge.InitStatus.InitSuccess;  // Don't re-initialize.
      }

      var syncer = new Syncer(user);
      var initStatus = syncer.Initialize();
      if (initStatus != ApplicationBridge.InitStatus.InitSuccess) {
        UploadDiagnostic(error => { });
        return initStatus;
      }

      syncer.ToJsMessageDelegate += SyncerToJsMessage;
      syncer.SignOutDelegate += SyncerSignOut;
      syncer.NotificationDelegate += SyncerShowNotification;
      syncer.UpdateLinkedAccountDelegate += SyncerUpdateLinkedAccount;
      syncer.UpdateUnsavedChangesDelegate += SyncerUpdateUnsavedChanges;
      syncer.WarnDatabaseWriteErrorDelegate += SyncerHandleDatabaseWriteError;

      _syncers[user.UserId] = syncer;
      ShowTaskbarIcon();
      return ApplicationBridge.InitStatus.InitSuccess;
    }

    /// <summary>
    /// All or nothing. Existing syncers are shut down first, and the first account that fails to
    /// initialize causes every syncer to be shut down again and the error dialog to be shown. On
    /// success with at least one account, the tray icon is created once or made visible again.
    /// </summary>
    public bool InitializeSyncers() {
      ShutDownSyncers();
      foreach (var user in Accounts.Instance.Users) {
        var status = InitializeSyncer(user);
        if (status != ApplicationBridge.InitStatus.InitSuccess) {
          ShutDownSyncers();
          HandleSyncerInitError(user, status);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Creates the tray icon once, or makes it visible again. The icon is built in code and never
    /// placed in a visual tree, so it is created explicitly.
    /// </summary>
    private void ShowTaskbarIcon() {
      if (_taskbarIcon == null) {
        var menu = new System.Windows.Controls.ContextMenu();
        menu.Items.Add(new System.Windows.Controls.MenuItem { Header = Localization._("Exit Jaltetra"), Command = new ExitCommand() });
        _taskbarIcon = new TaskbarIcon(){
          Icon = Build.IsDevBuild() ? Resources.DevIcon : Resources.Icon, ToolTipText = "Jaltetra",
          ContextMenu = menu, LeftClickCommand = new ActivateCommand()
        };
        _taskbarIcon.ForceCreate(false);
      } else {
        _taskbarIcon.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// Callbacks are detached before ShutDown, so a syncer that is shutting down cannot post
    /// messages, notifications or sign-outs back into the controller.
    /// </summary>
    private void ShutDownSyncer(Syncer syncer)
    {
      syncer.ToJsMessageDelegate -= SyncerToJsMessage;
      syncer.NotificationDelegate -= SyncerShowNotification;
      syncer.SignOutDelegate -= SyncerSignOut;
      syncer.UpdateLinkedAccountDelegate -= SyncerUpdateLinkedAccount;
      syncer.UpdateUnsavedChangesDelegate -= SyncerUpdateUnsavedChanges;
      syncer.WarnDatabaseWriteErrorDelegate -= SyncerHandleDatabaseWriteError;

      syncer.ShutDown();
    }

    /// <summary>
    /// Empties _syncers and collapses the tray icon without disposing it, so InitializeSyncers can
    /// show the same icon again later.
    /// </summary>
    private void ShutDownSyncers() {
      if (_syncers.Count > 0) {
        // ReSharper disable once PossibleNullReferenceException
        foreach (var syncer in _syncers.Values) {
          ShutDownSyncer(syncer);
        }
        _syncers.Clear();
      }

      if (_taskbarIcon != null) {
        _taskbarIcon.Visibility = Visibility.Collapsed;
      }
    }

    /// <summary>
    /// With two or more accounts, a window for one account is sent the linked-account data of every
    /// other account. Login windows and single-account setups receive nothing.
    /// </summary>
    public void InitializeLinkedAccountData(MainWindow window) {
      if (_syncers.Count > 1 && window.UserId != null) {
        foreach (var syncer in _syncers.Values) {
          if (syncer.User.UserId != window.UserId) {
            var messagePbLiteBase64 = syncer.GetLinkedAccountInitializationData(signOut: false);
            window.ToJsMessage(messagePbLiteBase64);
          }
        }
      }
    }

    /// <summary>
    /// Called from syncer threads. The message is forwarded on the Dispatcher to every open window
    /// of that user.
    /// </summary>
    private void SyncerToJsMessage(string messagePbLiteBase64, string userId) {
      Check.NotMainThread();
      Dispatcher.InvokeAsync(() => {
        foreach (MainWindow window in OpenWindows) {
          if (window.UserId == userId) {
            window.ToJsMessage(messagePbLiteBase64);
          }
        }
      });
    }

    /// <summary>
    /// The bubble is suppressed when a window of the recipient shows the same object and is the
    /// current foreground window. A timeout of zero or below passes no timeout to the tray balloon.
    /// Without a tray icon, nothing is shown.
    /// </summary>
    private void SyncerShowNotification(string objectId, string messageId, string title, string text, string pictureHash, string recipientId, int timeoutMs) {
      Check.NotMainThread();
      Dispatcher.InvokeAsync(() => {
        foreach (var window in OpenWindows) {
          if (window.ForegroundObjectId != null && window.ForegroundObjectId == objectId &&
              window.UserId == recipientId && window.Handle == User32.GetForegroundWindow()) {
            return;
          }
        }
        NotificationBubble bubble = new NotificationBubble();
        bubble.ObjectId = objectId;
        bubble.MessageId = messageId;
        bubble.PictureHash = pictureHash;
        bubble.RecipientId = recipientId;
        bubble.NotificationTitle.Text = title;
        bubble.NotificationSnippet.Text = text;
        bubble.Init();
        int? timeout = null;
        if (timeoutMs > 0) timeout = timeoutMs;
        if (_taskbarIcon != null) {
          _taskbarIcon.ShowCustomBalloon(bubble, PopupAnimation.Fade, timeout);
        }
      });
    }

    /// <summary>
    /// Forwards the unsaved-changes message to every window of the given user, on the Dispatcher.
    /// </summary>
    public void SyncerUpdateUnsavedChanges(
        string messagePbLiteBase64, string userId) {
      Check.NotMainThread();
      Dispatcher.InvokeAsync(() => {
        foreach (var window in OpenWindows) {
          if (window.UserId == userId) {
            window.ToJsMessage(messagePbLiteBase64);
          }
        }
      });
    }

    /// <summary>
    /// Sends to windows of every other signed-in account, skipping login windows and the account
    /// that changed, so they can update their view of linked accounts.
    /// </summary>
    public void SyncerUpdateLinkedAccount(string messagePbLiteBase64, string userId) {
      Check.NotMainThread();
      Dispatcher.InvokeAsync(() => {
        foreach (var window in OpenWindows) {
          if (window.UserId != null && window.UserId != userId) {
            window.ToJsMessage(messagePbLiteBase64);
          }
        }
      });
    }

    /// <summary>
    /// Runs after a window has closed, so OpenWindows no longer includes it. The app exits only
    /// when no account is signed in and no window remains. With accounts signed in, it keeps
    /// running in the tray and saves the reduced layout.
    /// </summary>
    private void OnWindowClosed(object sender, EventArgs e) {
      // Last window is closed. Exit the program.
      if (!Accounts.Instance.Users.Any() && OpenWindows.Count == 0) {
        ExitThread();
      } else {
        SaveWindowState();
      }
    }

    /// <summary>
    /// Activation resets the background grace period, moves syncers to the foreground and closes a
    /// tray balloon that belongs to the object this window shows.
    /// </summary>
    private void OnWindowActivated(object sender, EventArgs e) {
      _lastForegroundTime = DateTime.Now;
      EnterForeground(true);
      MainWindow window = sender as MainWindow;
      if (window != null && window.ForegroundObjectId != null) {
        DismissNotificationsFor(window.ForegroundObjectId);
      }
    }

    /// <summary>
    /// Timers.Timer raises Elapsed on a thread-pool thread; the work is posted to the Dispatcher.
    /// </summary>
    private void UpdateBackgroundState(object source, ElapsedEventArgs e) {
      Dispatcher.InvokeAsync(UpdateBackgroundState);
    }

    /// <summary>
    /// While another process owns the foreground window, syncers are sent to the background once
    /// more than five minutes have passed since the app was last in front. While the app is in
    /// front, each tick refreshes the timestamp and calls EnterForeground(true) again.
    /// </summary>
    private void UpdateBackgroundState() {
      Check.MainThread();
      if (!ApplicationIsActive()) {
        double minutesSinceLastForeground = (DateTime.Now - _lastForegroundTime).TotalMinutes;
        if (minutesSinceLastForeground > BackgroundGracePeriodMinutes && _syncers.Count > 0) {
          EnterBackground();
        }
      } else {
        _lastForegroundTime = DateTime.Now;
        EnterForeground(true);
      }
    }

    private void EnterForeground(bool updateInbox) {
      // ReSharper disable once PossibleNullReferenceException
      foreach (Syncer syncer in _syncers.Values) {
        syncer.EnterForeground(updateInbox);
      }
    }

    private void EnterBackground() {
      // ReSharper disable once PossibleNullReferenceException
      foreach (var syncer in _syncers.Values) {
        syncer.EnterBackground();
      }
    }


    /// <summary>
    /// The app counts as active only when the foreground window belongs to this process. With no
    /// foreground window, it is inactive.
    /// </summary>
    private static bool ApplicationIsActive() {
      var hWnd = User32.GetForegroundWindow();
      if (hWnd != IntPtr.Zero) {
        var processId = 0;
        User32.GetWindowThreadProcessId(hWnd, out processId);
        return processId == Process.GetCurrentProcess().Id;
      }
      return false;

    }

    /// <summary>
    /// Runs the settings Upgrade once, while UpgradeRequired is set. Corrupt previous settings are
    /// logged and defaults kept. The flag is cleared in both cases, so the attempt is not repeated.
    /// </summary>
    private static void UpgradeSettings() {
      if (!Settings.Default.UpgradeRequired) return;
      try {
        Settings.Default.Upgrade();
      } catch (ConfigurationErrorsException) {
        // Can happen in cases where the settings are corrupted, e.g. due to antivirus fishiness.
        Logging.Error("Could not load previous settings, using default.");
      }
      Settings.Default.UpgradeRequired = false;
      Settings.Default.Save();
    }

    /// <summary>
    /// async void: exceptions from SendCrashesAsync are not observed by the caller.
    /// </summary>
    private static async void SendCrashReports() {
      var unsentReportsFound = await HockeyClient.Current.SendCrashesAsync(true);
      if (unsentReportsFound) Logging.Warn("Found and reported crashes.");
    }

    /// <summary>
    /// Runs once when the randomized first delay elapses. It creates the repeating timer at the
    /// normal interval and runs the first check right away.
    /// </summary>
    private void StartBackgroundCheckForUpdates(object source, ElapsedEventArgs e) {
      autoUpdateTimer = new Timer(_updateCheckIntervalMs);
      autoUpdateTimer.Elapsed += BackgroundCheckForUpdates;
      autoUpdateTimer.Enabled = true;
      BackgroundCheckForUpdates(null, null);
    }

    /// <summary>
    /// Dispatcher.Invoke blocks the timer thread until DoBackgroundCheckForUpdates reaches its
    /// first await on the main thread.
    /// </summary>
    private void BackgroundCheckForUpdates(object source, ElapsedEventArgs e) {
      Dispatcher.Invoke(DoBackgroundCheckForUpdates);
    }

    /// <summary>
    /// When the update dialog is open, the result goes to it. After a successful download, with
    /// windows open, the restart prompt appears only when the user has a non-minimized window and
    /// no window has focus in editable content. While editing, the next check comes in five
    /// minutes. With no windows open, the app restarts silently right away.
    /// </summary>
    private async void DoBackgroundCheckForUpdates() {
      Check.MainThread();
      var result = await CheckForUpdates();
      // For the AppUpdate dialog.
      if (AppUpdate.Instance != null) {
        AppUpdate.Instance.Result = result;
      }
      else if (result == AppUpdateResult.Success) {
        // If user is not active, automatically restart to update
        // (but only if there's a window for the user, not while users have opened the login prompt)
        if (OpenWindows.Any()) {
          // If every window is minimized, the user is treated as away and the prompt waits for a
          // later tick or for ShowAppUpdate when a window is restored.
          var activeWindow = OpenWindows.FirstOrDefault(w=>w.WindowState != FormWindowState.Minimized);
          if (null == activeWindow) {
            // User is not active. Move to the next cycle.
            return;
          }

          // User is active. Are they editing anything significant?
          foreach (var w in OpenWindows) {
            // Since _autoUpdateSuccess is now set, the shorter-interval retry skips the network
            // and only re-evaluates whether the user is still editing.
            if (w.FocusEditableContent) {
              // User is editing, set a shorter check interval to wait for idle.
              autoUpdateTimer.Stop();
              autoUpdateTimer.Interval = _updateCheckDelayIntervalMs;
              autoUpdateTimer.Start();
              return;
            }
          }

          // Otherwise pop up the restart/exit prompt.
          // Also, if we delayed the timer on editing before, revert back to the main polling interval
          if (autoUpdateTimer.Interval < _updateCheckIntervalMs) {
            autoUpdateTimer.Stop();
            autoUpdateTimer.Interval = _updateCheckIntervalMs;
            autoUpdateTimer.Start();
          }

          new AppUpdate(activeWindow) { Result = AppUpdateResult.Success, Topmost = false }.ShowDialog();
        }
        else {
          // Silent restart: no windows are visible, and RestoreWindowState will skip restoring on
          // the next launch.
          Settings.Default.SilentRestart = true;
          Settings.Default.Save();
          RestartForAutoUpdate();
        }
      }
    }

    /// <summary>
    /// A file one directory above the executable's directory, so it stays in place when an update
    /// moves the app into a new directory.
    /// </summary>
    private static string GetPersistentSettingsFilePath() {
      return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\..\\last.config";
    }

    private static string GetCurrentSettingsFilePath() {
      // Path of the per-user settings file for the running executable.
      Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
      return config.FilePath;
    }

    /// <summary>
    /// Copies the current settings to the persistent file after an update downloads.
    /// RestoreSettingsAfterUpdate on the next launch copies it back. A failed copy is logged and
    /// the backup skipped.
    /// </summary>
    private static void BackUpSettingsBeforeUpdate() {
      var src = GetCurrentSettingsFilePath();
      var dst = GetPersistentSettingsFilePath();
      try {
        File.Copy(src, dst, overwrite: true);
      } catch (Exception e) {
        Logging.Exception(e);
        return;
      }
      Logging.Info("Copied settings file to " + dst);
    }

    /// <summary>
    /// Runs at every startup but acts only when a backup exists. The backup is copied over the
    /// current settings path, deleted and then reloaded. Any failing step is logged and stops the
    /// rest, so Reload runs only after the copy and the delete both succeed.
    /// </summary>
    private static void RestoreSettingsAfterUpdate() {
      var dst = GetCurrentSettingsFilePath();
      var src = GetPersistentSettingsFilePath();
      if (!File.Exists(src)) return;
      try {
        Directory.CreateDirectory(Path.GetDirectoryName(dst));
      } catch (Exception e) {
        Logging.Exception(e);
        return;
      }
      try {
        File.Copy(src, dst, overwrite: true);
      } catch (Exception e) {
        Logging.Exception(e);
        return;
      }
      try {
        File.Delete(src);
      } catch (Exception e) {
        Logging.Exception(e);
        return;
      }
      Settings.Default.Reload();
      Settings.Default.Save();
    }

    /// <summary>
    /// Records a successful download in _autoUpdateSuccess, which later checks, the window-closing
    /// path and ShowAppUpdate depend on.
    /// </summary>
    private async Task<AppUpdateResult> CheckForUpdates() {
      Check.MainThread();
      var result = await DoCheckForUpdates();
      if (result == AppUpdateResult.Success) {
        _autoUpdateSuccess = true;
      }
      Logging.Data($"UPDATE Check result: {result}");
      return result;
    }

    /// <summary>
    /// Guards run in order: dev builds report Debug, an already downloaded update reports Success
    /// without a network call, and a check in progress reports Running. Only after these does the
    /// running flag go up. Errors from UpdateApp give Error. The outer catch turns errors from
    /// creating or disposing the manager into a non-fatal Squirrel exception.
    /// </summary>
    private async Task<AppUpdateResult> DoCheckForUpdates() {
      if (AppUpdateDisabled) return AppUpdateResult.Debug;
      if (_autoUpdateSuccess) {
        Logging.Error("UPDATE Skipping network check, already updated.");
        return AppUpdateResult.Success;
      }
      if (_autoUpdateRunning) return AppUpdateResult.Running;

      _autoUpdateRunning = true;
      try {
        // Each access of the UpdateManager property builds a new manager with current account
        // headers; using disposes it after the check.
        using (var updateManager = UpdateManager) {
          try {
            ReleaseEntry updateInfo = await updateManager.UpdateApp();
            // A non-null release entry is treated as a downloaded update, and settings are backed
            // up before Success is reported.
            if (updateInfo != null) {
              BackUpSettingsBeforeUpdate();
              return AppUpdateResult.Success;
            } else {
              return AppUpdateResult.UpToDate;
            }
          } catch (Exception e) {
            Logging.Error("UPDATE Error checking for updates: " + e);
            return AppUpdateResult.Error;
          }
        }
      } catch (Exception e) {
        Logging.Exception(new NonFatalSquirrelException(e));
        return AppUpdateResult.Error;
      } finally {
        // Cleared on every path, including errors, so a failed check does not block later ones.
        _autoUpdateRunning = false;
      }
    }

    /// <summary>
    /// Forwards the script to every other window of the same user as the invoking window; the
    /// invoking window itself is skipped.
    /// </summary>
    public void UpdateFromHandler(string js, MainWindow invokedIn) {
      // ReSharper disable once PossibleNullReferenceException
      foreach (MainWindow window in OpenWindows) {
        if (window != invokedIn && window.UserId == invokedIn.UserId) {
          window.UpdateFromHandler(js);
        }
      }
    }

    /// <summary>
    /// When a window leaves the minimized state after an update has downloaded, and no update
    /// dialog is already open, the restart prompt is shown over that window.
    /// </summary>
    private void ShowAppUpdate(object source, MainWindow.WindowStateChangedEventArgs e) {
      if (e.PreviousState == FormWindowState.Minimized && _autoUpdateSuccess && AppUpdate.Instance == null) {
        new AppUpdate(e.Form) { Result = AppUpdateResult.Success, Topmost = false }.ShowDialog();
      }
    }

    private void SaveWindowState(object source, EventArgs e) {
      SaveWindowState();
    }

    /// <summary>
    /// Saves one entry per open window in device-independent units, so a restore on a display with
    /// other scaling keeps the same logical size. With no syncers, an empty state is saved, which
    /// clears any earlier layout.
    /// </summary>
    public void SaveWindowState() {
      var windowState = new WindowState();
      if (_syncers.Count > 0) {
        // ReSharper disable once PossibleNullReferenceException
        foreach (var window in OpenWindows) {
          var windowPlacement = new User32.WINDOWPLACEMENT();
          windowPlacement.length = (uint)Marshal.SizeOf(windowPlacement);
          User32.GetWindowPlacement(window.Handle, out windowPlacement);
          var restoreToMaximized =
            ((User32.WindowPlacementFlag)windowPlacement.flags).HasFlag(User32.WindowPlacementFlag.WPF_RESTORETOMAXIMIZED);
          // Minimized or maximized windows store RestoreBounds, so the saved size is the normal
          // size the window returns to.
          var position = window.WindowState == FormWindowState.Normal ? window.Location : window.RestoreBounds.Location;
          var size = window.WindowState == FormWindowState.Normal ? window.Size : window.RestoreBounds.Size;
          windowState.OpenWindows.Add(new WindowState.OpenWindow {
            State = window.WindowState,
            RestoreToMaximized = restoreToMaximized,
            Location = Scaling.Px2Dp(position, window),
            Size = Scaling.Px2Dp(size, window),
            ObjectId = window.ForegroundObjectId,
            UserId = window.UserId,
          });
        }
      }
      Settings.Default.WindowState = windowState;
      Settings.Default.Save();
    }

    /// <summary>
    /// Closes the tray balloon only when it holds a notification bubble for this object; other
    /// balloons stay open.
    /// </summary>
    public void DismissNotificationsFor(string objectId) {
      if (_taskbarIcon != null && _taskbarIcon.CustomBalloon != null && _taskbarIcon.CustomBalloon.Child is NotificationBubble) {
        NotificationBubble bubble = (NotificationBubble)_taskbarIcon.CustomBalloon.Child;
        if (bubble.ObjectId == objectId) {
          _taskbarIcon.CloseBalloon();
        }
      }
    }

    /// <summary>
    /// Jump-list tasks launch the assembly itself in dev builds. Otherwise they launch Update.exe
    /// from the parent directory, and a missing updater throws; InitJumpList catches and logs that.
    /// </summary>
    private static string GetApplicationPath() {
      string entryPath = Assembly.GetExecutingAssembly().Location;
      if (Build.IsDevBuild()) {
        return entryPath;
      } else {
        string updaterPath = Path.Combine(Path.GetDirectoryName(entryPath), @"..\Update.exe");
        System.IO.FileInfo updater = new System.IO.FileInfo(updaterPath);
        if (!updater.Exists) {
          throw new Exception("Update.exe not found at: " + updaterPath);
        }
        return updater.FullName;
      }
    }

    /// <summary>
    /// In installed builds the URL is wrapped in Squirrel's --processStart arguments, after -a.
    /// JumpList_JumpItemsRejected later recovers the URL as the last space-separated token.
    /// </summary>
    private static string GetApplicationArguments(string url) {
      if (Build.IsDevBuild()) {
        return url;
      } else {
        return "--processStart Jaltetra.exe -a " + url;
      }
    }

    /// <summary>
    /// Any failure is logged as non-fatal, so startup and the settings changes that trigger a
    /// rebuild continue.
    /// </summary>
    private void InitJumpList() {
      try {
        DoInitJumpList();
      } catch (Exception e) {
        Logging.Exception(new NonFatalJumpListException(e));
      }
    }

    /// <summary>
    /// Rebuilds the whole jump list from Settings.Default.Recent, whose entries have the form
    /// "id,title". A null entry or one without a comma marks the list as corrupt; the stored list
    /// is then cleared and an empty jump list applied.
    /// </summary>
    private void DoInitJumpList() {
      if (Settings.Default.Recent == null) {
        Settings.Default.Recent = new List<string>();
        Settings.Default.Save();
      }

      string applicationPath = GetApplicationPath();
      JumpList jumpList = new JumpList();

      bool corrupt = false;
      // Recent is kept oldest first, so it is reversed to add the newest document first.
      foreach (string item in Settings.Default.Recent.AsEnumerable().Reverse()) {
        if (item == null) {
          corrupt = true;
          break;
        }
        // Splitting into at most two parts keeps commas inside the title. For example, "abc,Q3,
        // draft" gives id "abc" and title "Q3, draft".
        string[] values = item.Split(separator: new char[] {','}, count: 2);
        if (values.Length != 2) {
          corrupt = true;
          break;
        }

        string id = values[0];
        string title = values[1];
        JumpTask task = new JumpTask {
          Title = title,
          Arguments = GetApplicationArguments("jaltetra://" + id),
          CustomCategory = Localization._("Recent"),
          IconResourcePath = Assembly.GetExecutingAssembly().Location,
          ApplicationPath = applicationPath,
        };
        jumpList.JumpItems.Add(task);
      }

      if (corrupt) {
        Settings.Default.Recent.Clear();
        Settings.Default.Save();
        jumpList.JumpItems.Clear();
        Logging.Error("Corrupt recents list detected, clearing.");
      }

      jumpList.ShowFrequentCategory = true;
      jumpList.ShowRecentCategory = true;
      jumpList.JumpItemsRejected += JumpList_JumpItemsRejected;
      // Applied to the WPF Application created in InitWpfApplication.
      JumpList.SetJumpList(System.Windows.Application.Current, jumpList);
    }

    /// <summary>
    /// Drops documents that Windows refused from Recent, then rebuilds the jump list without them.
    /// A rejected item that is not a JumpTask, or whose last argument lacks the URL prefix, clears
    /// Recent entirely instead.
    /// </summary>
    private void JumpList_JumpItemsRejected(object sender, JumpItemsRejectedEventArgs e) {
      HashSet<string> existing = new HashSet<string>();
      foreach (JumpItem item in e.RejectedItems) {
        if (item.GetType() != typeof(JumpTask)) {
          Logging.Error("Unexpected item: " + item);
          Settings.Default.Recent.Clear();
          Settings.Default.Save();
          break;
        }
        JumpTask task = (JumpTask)item;
        // The URL is the last space-separated token in both argument forms from
        // GetApplicationArguments.
        string args = task.Arguments.Split().Last();
        const string prefix = "jaltetra://";
        if (!args.StartsWith(prefix)) {
          Logging.Error("Invalid arguments: " + args);
          Settings.Default.Recent.Clear();
          Settings.Default.Save();
          break;
        }
        existing.Add(args.Substring(prefix.Length));
      }

      List<string> newRecent = new List<string>();
      // Entries are matched on the part before the first comma; everything whose id was rejected
      // is removed.
      foreach (string item in Settings.Default.Recent) {
        string[] idAndTitle = item.Split(separator: new char[] {','}, count: 2);
        if (!existing.Contains(idAndTitle[0])) {
          newRecent.Add(item);
        }
      }
      Settings.Default.Recent = newRecent;
      Settings.Default.Save();

      // Rebuilding can raise this event again if more items are rejected, which repeats the
      // pruning.
      InitJumpList();
    }

    // Adds the document to the recent items list.
    public void SetForegroundObject(string id, string title) {
      // Only document ids with a title are recorded; other objects leave the list unchanged.
      if (id == null || title == null || Ids.GetType(id) != Ids.Type.DOCUMENT) return;
      List<string> recent = new List<string>();
      foreach (string item in Settings.Default.Recent) {
        string[] values = item.Split(separator: new char[] {','}, count: 2);
        if (id != values[0]) {
          recent.Add(item);
        }
      }

      recent.Add(id + "," + title);
      // An existing entry for the id is removed, the new one is appended and only the newest five
      // are kept, oldest first. For example, with A,B,C,D,E stored, adding F gives B,C,D,E,F, and
      // re-adding C to A,B,C,D,E gives A,B,D,E,C.
      Settings.Default.Recent = recent.AsEnumerable().Reverse().Take(MaxRecentItems).Reverse().ToList();
      Settings.Default.Save();

      InitJumpList();
    }

    /// <summary>
    /// Queued from the constructor after syncers exist. After a silent restart, the flag is cleared
    /// and nothing is restored, not even a default window. Otherwise up to the last eight saved
    /// windows reopen; then pending imports are handled, and a default window opens only when
    /// neither produced a window.
    /// </summary>
    private void RestoreWindowState() {
      if (Settings.Default.SilentRestart) {
        Settings.Default.SilentRestart = false;
        Settings.Default.Save();
        return;
      }

      int restoredWindows = 0;
      const int maxWindowsToRestore = 8;

      if (_syncers.Count > 0) {
        WindowState windowState = Settings.Default.WindowState;
        if (windowState != null) {
          // ReSharper disable once PossibleNullReferenceException
          for (int i = Math.Max(0, windowState.OpenWindows.Count - maxWindowsToRestore); i < windowState.OpenWindows.Count; i++) {
            WindowState.OpenWindow openWindow = windowState.OpenWindows[i];
            // User is still logged in.
            if (openWindow.UserId != null) {
              if (!_syncers.ContainsKey(openWindow.UserId)) {
                Logging.Error("No syncer for user ID " + openWindow.UserId + " despite window.");
                continue;
              }
              Syncer syncer = _syncers[openWindow.UserId];
              var window = new MainWindow(syncer, openWindow.ObjectId, null) {
                WindowState = openWindow.State,
                StartPosition = FormStartPosition.Manual,
              };

              // To avoid double-scaling issues, reset the location & size.
              var location = Scaling.Dp2Px(openWindow.Location, window);
              var size = Scaling.Dp2Px(openWindow.Size, window);
              // A normal window gets its bounds before it is shown. For minimized or maximized
              // windows, the bounds are set through BeginInvoke once the window is shown, so they
              // become the restore bounds instead of being overridden by the state change.
              if (window.WindowState == FormWindowState.Normal) {
                window.Location = location;
                window.Size = size;
              } else {
                // Otherwise set the custom sizes before opening. 
                window.BeginInvoke(new MethodInvoker(() => {
                  window.Location = location;
                  window.Size = size;
                }));
              }

              if (openWindow.RestoreToMaximized) {
                window.BeginInvoke(new MethodInvoker(() => {
                  // set flag to specify that the next time the window
                  // restores from minimize that it should place it
                  // in the maximized state.  Otherwise it will
                  // have no size or location since minimize state
                  // is basically off screen and Windows is smart and
                  // won't actually move the window to where it was if the
                  // user minimized it
                  var placement = new User32.WINDOWPLACEMENT();
                  placement.length = (uint)Marshal.SizeOf(placement);
                  User32.GetWindowPlacement(window.Handle, out placement);
                  placement.flags |=
                    (uint)User32.WindowPlacementFlag.WPF_RESTORETOMAXIMIZED;
                  User32.SetWindowPlacement(window.Handle, ref placement);
                }));
              }

              restoredWindows++;
              NewWindow(window);
            }
          }
        }
      }
      // No windows, open a new one.
      if (!NewImportWindows(ClearFileImports()) && restoredWindows == 0) {
        InitialWindow();
      }
    }

    /// <summary>
    /// Only for failed statuses. Every open window closes before a dialog explains the failure. For
    /// a locked database, Retry restarts the app and Cancel signs out while keeping data. For
    /// corruption, verification, migration or generic errors, OK signs out and wipes the database
    /// and Cancel signs out without wiping.
    /// </summary>
    public void HandleSyncerInitError(User user, ApplicationBridge.InitStatus status)
    {
      Check.True(status != ApplicationBridge.InitStatus.InitSuccess);

      foreach (MainWindow window in OpenWindows) {
        window.Close();
      }

      string caption = Localization._("Critical Error");
      switch (status) {
        case ApplicationBridge.InitStatus.InitFailedNewSqliteDatabaseAlreadyExists:
          // We didn't expect the database to exist (because Akita said we don't have it), but it does.
          // This often means that someone is holding on to the database file (because another
          // application called open() on it), which is why the SQLite interface does not want
          // us to open the database and just thinks it's broken (the file header is locked).

          string message = Localization._("We could not load your documents because another program has " +
                                            "locked your Jaltetra database. Please close any other programs which might " +
                                            "have access to your database file, and then retry.");
          message += "\n\n";
          message += Localization._("Restarting your computer will likely fix this problem.");

          DialogResult result2 = System.Windows.Forms.MessageBox.Show(
              message, caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

          // The restart goes through the same flag-and-exit path used for updates.
          if (result2 == DialogResult.Retry) {
            RestartForAutoUpdate();
          } else {
            SignOut(false);
          }
          break;

        // These cases all still require offering to wipe the database.

        case ApplicationBridge.InitStatus.InitFailedSqliteIsCorrupted:
        case ApplicationBridge.InitStatus.InitFailedSqliteVerificationFailed:
        case ApplicationBridge.InitStatus.InitFailedDataMigrationFailed:
        case ApplicationBridge.InitStatus.InitFailedError:
          message = Localization._("We could not load your documents because your Jaltetra database has become corrupted. Would you like to try clearing your database?");
          message += "\n\n";
          message += Localization._("Don't worry, all the documents and messages you've already saved to the cloud will be safe, and will be synced back to this computer once the problem is resolved.");
          result2 = System.Windows.Forms.MessageBox.Show(
              message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
          SignOut(result2 == DialogResult.OK);
          break;
      }
    }

    /// <summary>
    /// Runs on a syncer thread and shows the message box there. Repeated errors after the first are
    /// ignored, and the app exits once the box is dismissed.
    /// </summary>
    public void SyncerHandleDatabaseWriteError()
    {
      Check.NotMainThread();

      if (_hasShownWriteErrorDialog)
        return;
      _hasShownWriteErrorDialog = true;

      string caption = Localization._("Critical Error");

      string message = Localization._("We could not write the latest changes to the database. Please quit the app and contact support@example.com if this error persists.");

      System.Windows.Forms.MessageBox.Show(
          message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

      Exit();
    }

    /// <summary>
    /// Lets Squirrel run install, update and uninstall hooks before the single-instance check. On
    /// install and update a shortcut is created. An update also puts the execution stub at the root
    /// as the main executable when none is there. Uninstall removes shortcuts and registry entries,
    /// signals with a window message, waits five seconds and deletes the data directory.
    /// </summary>
    private static void HandleAppUpdateEvents() {
      if (AppUpdateDisabled) return;

      using (var updateManager = UpdateManager) {
        SquirrelAwareApp.HandleEvents(
            onInitialInstall: v => {
              updateManager.CreateShortcutForThisExe();
            },
            onAppUpdate: v => {
              updateManager.CreateShortcutForThisExe();

              var exeBaseName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
              var baseDir = updateManager.RootAppDirectory;
              var exePath = Path.Combine(baseDir, exeBaseName + ".exe");
              if (!File.Exists(exePath)) {
                // The per-version directory comes from Major.Minor.Build; for example, version
                // 2.3.4 gives "app-2.3.4" under the root directory.
                var platformDir = Path.Combine(baseDir, "app-" + v.Major + "." + v.Minor + "." + v.Build);
                if (Directory.Exists(platformDir)) {
                  var stubPath = Path.Combine(platformDir, exeBaseName + "_ExecutionStub.exe");
                  if (File.Exists(stubPath)) {
                    File.Move(stubPath, exePath);
                  }                  
                }
              }
            },
            onAppObsoleted: null,
            onAppUninstall: v => {
              try {
                updateManager.RemoveShortcutForThisExe();
              } catch (Exception e) {
                // Squirrel requires a .lnk file, throws FileNotFoundException under debug builds
                Logging.Error("Could not remove shortcuts, is this a debug build? " + e);
              }
              Registry.RemoveProgId();
              User32.PostMessage((IntPtr)0xffff, Win32.WM_EXIT_JALTETRA, IntPtr.Zero, IntPtr.Zero);
              Thread.Sleep(5000);
              DeleteBaseDataPath();
            },
            onFirstRun: null,
            arguments: null);
      }
    }

    /// <summary>
    /// Blocks the calling thread until the async directory deletion completes.
    /// </summary>
    private static void DeleteBaseDataPath() {
      Task.Run(async () => {
        await SquirrelUtility.DeleteDirectoryWithFallbackToNextReboot(Build.GetBaseDataPath());
      }).GetAwaiter().GetResult();
    }


    // Launches the diagnostic uploader and passes the report to the given response
    public static void UploadDiagnostic(Action<string> _callback) {
      Action<string> callback = (error) => {
        if (!String.IsNullOrEmpty(error)) {
          Logging.Error("Could not upload diagnostic report: " + error);
        } else {
          Logging.Info("Diagnostic report uploaded.");
        }
        _callback(error);
      };

      User firstUser = Accounts.ArbitraryUser;
      if (firstUser == null || firstUser.AuthToken == null) {
        callback("Invalid auth token");
        return;
      }

      // Recorded before generating the report. Main enables logging on launches within ten minutes
      // of this time.
      Settings.Default.DiagnosticTime = DateTime.Now;
      Settings.Default.Save();

      string report = ApplicationBridge.GenerateDiagnostic();
      if (string.IsNullOrEmpty(report)) {
        callback("Could not generate diagnostic report.");
        return;
      }

      Api.UploadDiagnostic(firstUser.AuthToken, report, callback);
    }

    /// <summary>
    /// Builds "{WebBaseUrl}/downloads/updater/{version}"; for example, with version 1.2.3 the path
    /// ends in /downloads/updater/1.2.3.
    /// </summary>
    private static string UpdateUrl() {
      const string url = "{0}/downloads/updater/{1}";
      return String.Format(url, Host.WebBaseUrl, Build.GetVersion());
    }

    /// <summary>
    /// Builds a new manager on each access. Account details are sent as request headers: employee
    /// and tester flags when signed in with such accounts, and a comma-separated list of every
    /// signed-in user id. For example, two accounts u1 and u2 give "u1,u2".
    /// </summary>
    private static UpdateManager UpdateManager {
      get {
        bool employee = Accounts.IsLoggedIn() && Accounts.HasEmployeeAccount();
        bool tester = Accounts.IsLoggedIn() && Accounts.HasTesterAccount();
        var userIds = Accounts.Instance.Users.Select(u => u.UserId);

        var webClient = IoUtils.CreateWebClient();

        if (employee) {
          webClient.Headers["X-Jaltetra-Employee"] = "1";
        }
        if (tester) {
          webClient.Headers["X-Jaltetra-Trusted-Tester"] = "1";
        }
        if (userIds.Any()) {
          webClient.Headers["X-Jaltetra-Users"] = String.Join(",", userIds);
        }

        return new UpdateManager(urlOrPath: UpdateUrl(), applicationName: null, rootDirectory: null, urlDownloader: new FileDownloader(webClient));
      }
    }

    [STAThread]
    private static void Main() {
      if (Settings.Default.ShowConsole) {
        Kernel32.AllocConsole();
      }
      // Logging turns on in dev builds or within ten minutes of the last diagnostic upload, for
      // example a launch seven minutes after an upload.
      bool recentDiagnostic = DateTime.Now.Subtract(Settings.Default.DiagnosticTime).TotalMinutes < 10;
      if (Build.IsDevBuild() || recentDiagnostic) {
        ApplicationBridge.InitializeLogging();
        if (recentDiagnostic) {
          Logging.Warn("Enabling logging due to recent diagnostic report.");
        }
      }

      HandleAppUpdateEvents();

      // The first argument is the executable path; Squirrel's first-run flag is dropped so it is
      // not treated as an import.
      AddFileImports(Environment.GetCommandLineArgs().Skip(1).Where(s => s != "--squirrel-firstrun").ToArray());

      // The mutex name includes machine, user, assembly and build kind, so each user and each dev
      // or release build has its own single instance. When it is already held, an activation
      // message is posted and this process ends.
      var singleInstanceMutex = new Mutex(true, MutexName(""));
      if (!singleInstanceMutex.WaitOne(TimeSpan.Zero, true)) {
        User32.PostMessage((IntPtr)0xffff, Win32.WM_ACTIVATE_JALTETRA, IntPtr.Zero, IntPtr.Zero);
        return;
      }

      Application.EnableVisualStyles();
      Check.SetMainThread();
      ApplicationBridge.SetMainThread();

      // Loads translations on a background thread so the UI does not wait for them.
      Task.Run(() => Localization.Translations.Value);  // Initializes the UI language and preloads the translations.
      DeviceVersion.Init(Build.GetVersion(), Build.GetBuildNumber(),
        Environment.OSVersion.Version.ToString(), Build.GetMakeAndModel());
      Registry.UpdateRegistry();
      // Instance is assigned before Run because windows and commands reach the controller through
      // it.
      Instance = new ApplicationController(singleInstanceMutex);
      Application.Run(Instance);
    }

    /// <summary>
    /// File named Flags next to the executable; it holds pending imports, one per line.
    /// </summary>
    private static string FileImportsName() {
      return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Flags");
    }

    /// <summary>
    /// Appends to any paths already waiting, so launches that happen quickly one after another do
    /// not overwrite each other. A separate named mutex guards the file across processes. If it
    /// cannot be taken within five seconds, the new paths are dropped and logged.
    /// </summary>
    private static void AddFileImports(string[] filePaths) {
      if (!filePaths.Any()) return;

      Logging.Info("IMPORT: Storing files for import: " + string.Join(", ", filePaths.Select(s => "\"" + s + "\"")));

      var flagsMutex = new Mutex(false, MutexName("_Import"));
      if (flagsMutex.WaitOne(TimeSpan.FromSeconds(5), true)) {
        try {
          var ofd = new FileInfo(FileImportsName());
          if (ofd.Exists) {
            filePaths = File.ReadAllLines(ofd.FullName).ToList().Concat(filePaths).ToArray();
          }
          File.WriteAllLines(FileImportsName(), filePaths);
        } catch (Exception exc) {
          Logging.Exception(exc);
        } finally {
          flagsMutex.ReleaseMutex();
        }
      } else {
        Logging.Error("Could not acquire import lock, skipping file import.");
      }
    }

    /// <summary>
    /// Reads and deletes the pending-import file under the same cross-process mutex. A read error
    /// or a lock timeout yields no imports. Only the first five lines are returned; any lines
    /// beyond them are lost because the file is already deleted.
    /// </summary>
    private static string[] ClearFileImports() {
      // At most 5 files are imported per launch.
      string[] filePaths = new string[]{};
      var flagsMutex = new Mutex(false, MutexName("_Import"));
      if (flagsMutex.WaitOne(TimeSpan.FromSeconds(5), true)) {
        try {
          var ofd = new FileInfo(FileImportsName());
          if (ofd.Exists) {
            filePaths = File.ReadAllLines(ofd.FullName);
            ofd.Delete();
          }
        } catch (Exception exc) {
          filePaths = new string[]{};
          Logging.Exception(exc);
        } finally {
          flagsMutex.ReleaseMutex();
        }
      } else {
        Logging.Error("Could not acquire import lock, skipping file import.");
      }
      if (filePaths.Any()) {
        Logging.Info("IMPORT: Retrieved files for import: " + string.Join(", ", filePaths.Select(s => "\"" + s + "\"")));
      }
      return filePaths.Take(5).ToArray();
    }

    /// <summary>
    /// Joins machine, user, assembly name and the dev-build flag, then the suffix. For example,
    /// "{machine}_{user}_{assembly}_False" names the single-instance mutex, and the same name with
    /// "_Import" appended guards the import file.
    /// </summary>
    private static string MutexName(string suffix) {
      return String.Format("{0}_{1}_{2}_{3}{4}", Environment.MachineName, Environment.UserName,
        Path.GetFileName(Assembly.GetEntryAssembly().GetName().Name), Build.IsDevBuild(), suffix);
    }

    internal static readonly string[] ImportFileExtensions = { ".csv", ".doc", ".docx", ".odf",
      ".ods", ".odt", ".pdf", ".htm", ".html", ".rtf", ".txt", ".xls", ".xlsx", ".pptx" };

    /// <summary>
    /// Tray left-click command. It is always executable, so CanExecuteChanged never needs to be
    /// raised and its accessors do nothing.
    /// </summary>
    private class ActivateCommand : ICommand {
      public bool CanExecute(object parameter) {
        return true;
      }
      public void Execute(object parameter) {
        Instance.Activate();
      }
      public event EventHandler CanExecuteChanged {
        add { }
        remove { }
      }
    }

    /// <summary>
    /// Tray menu Exit command. The menu is collapsed first so it does not linger while the exit is
    /// queued on the Dispatcher.
    /// </summary>
    private class ExitCommand : ICommand {
      public bool CanExecute(object parameter) {
        return true;
      }
      public void Execute(object parameter) {
        Instance._taskbarIcon.ContextMenu.Visibility = Visibility.Collapsed;
        Instance.Exit();
      }
      public event EventHandler CanExecuteChanged {
        add { }
        remove { }
      }
    }
  }
}
