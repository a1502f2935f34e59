using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using CefSharp.WinForms;

namespace Desktop {
  /// <summary>
  /// A browser window on the web app at Host.WebBaseUrl, for one account, or the login window when
  /// there is no syncer. Values go to the page as the URL it loads or as calls on its desktopApp
  /// object; the page calls back through the PageBridge registered as "desktop".
  /// </summary>
  internal class MainWindow : Form {
    public class WindowStateChangedEventArgs : EventArgs {
      public FormWindowState PreviousState { get; set; }
      public MainWindow Form { get; set; }
    }

    public event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;

    private readonly ChromiumWebBrowser _browser;
    private FormWindowState _lastWindowState;
    private string _objectId;
    private string _secretPath;

    public MainWindow(Syncer syncer, string objectId, string secretPath, bool openSignalsBell = false, bool openMole = false) {
      Syncer = syncer;
      _objectId = objectId;
      _secretPath = secretPath;
      Text = "Jaltetra";
      string url = PageUrl(objectId, secretPath);
      if (openMole || openSignalsBell) {
        url += "?" + (openMole ? "mole=1" : "signals=1");
      }
      if (openMole && objectId != null) OpenMoleObjectIds.Add(objectId);
      _browser = new ChromiumWebBrowser(url) { Dock = DockStyle.Fill };
      _browser.RegisterJsObject("desktop", new PageBridge(this));
      _browser.FrameLoadEnd += (sender, e) => OnMainThread(() => ApplicationController.Instance.InitializeLinkedAccountData(this));
      _browser.TitleChanged += (sender, e) => OnMainThread(() => OnTitleChanged(e.Title));
      _browser.FocusedNodeChanged += (sender, e) => FocusEditableContent = e.IsEditable;
      Controls.Add(_browser);
      _lastWindowState = WindowState;
    }

    public Syncer Syncer { get; }
    public string UserId { get { return Syncer?.User.UserId; } }
    public string ForegroundObjectId { get; private set; }
    public HashSet<string> OpenMoleObjectIds { get; } = new HashSet<string>();
    public bool FocusEditableContent { get; private set; }
    internal ChromiumWebBrowser Browser { get { return _browser; } }

    /// <summary>
    /// A thread is opened by its secret path, a document by its object id. Login windows go to the
    /// login page, which continues to that object once signed in.
    /// </summary>
    private string PageUrl(string objectId, string secretPath) {
      string path = secretPath ?? objectId;
      if (Syncer == null) {
        return Host.WebBaseUrl + "/-/login" + (path != null ? "?continue=" + HttpUtility.UrlEncode("/" + path) : "");
      }
      return Host.WebBaseUrl + "/" + path;
    }

    private void OnMainThread(Action action) {
      if (InvokeRequired) {
        BeginInvoke(action);
      } else {
        action();
      }
    }

    private static string Script(string function, params string[] arguments) {
      var quoted = Array.ConvertAll(arguments, a => HttpUtility.JavaScriptStringEncode(a, true));
      return "desktopApp." + function + "(" + string.Join(",", quoted) + ");";
    }

    private void RunScript(string function, params string[] arguments) {
      _browser.ExecuteScriptAsync(Script(function, arguments));
    }

    /// <summary>
    /// The page's object is the last part of its path; where the path is this window's secret
    /// path, it is the window's object id.
    /// </summary>
    private void OnTitleChanged(string title) {
      Text = title;
      string path = new Uri(_browser.Address).AbsolutePath.Trim('/');
      ForegroundObjectId = path.Length > 0 && !path.StartsWith("-") ? path.Substring(path.LastIndexOf('/') + 1) : null;
      if (_objectId != null && _secretPath != null && path == _secretPath.Trim('/')) ForegroundObjectId = _objectId;
      ApplicationController.Instance.SetForegroundObject(ForegroundObjectId, title);
    }

    public void updateObjectIdAndSecretPath(string objectId, string secretPath) {
      _objectId = objectId;
      _secretPath = secretPath;
      LoadUrl(PageUrl(objectId, secretPath));
    }

    public void LoadUrl(string url) {
      _browser.Load(url);
    }

    /// <summary>
    /// The window may be new: the script waits until its page has loaded.
    /// </summary>
    public void ImportFile(string path) {
      _browser.ExecuteScriptAsyncWhenPageLoaded(Script("importFile", path));
    }

    public void SetLoginParams(string email, string companyId) {
      string url = PageUrl(_objectId, _secretPath);
      string separator = url.Contains("?") ? "&" : "?";
      if (email != null) {
        url += separator + "email=" + HttpUtility.UrlEncode(email);
        separator = "&";
      }
      if (companyId != null) url += separator + "company_id=" + HttpUtility.UrlEncode(companyId);
      LoadUrl(url);
    }

    public void Login(User user) {
      SetLoginParams(user.Email, null);
    }

    public void FocusMessage(string messageId) {
      RunScript("focusMessage", messageId);
    }

    public void OpenChatMole(string threadId, string messageId) {
      OpenMoleObjectIds.Add(threadId);
      RunScript("openChatMole", threadId, messageId);
    }

    public void OpenSignals() {
      RunScript("openSignals");
    }

    public void ToJsMessage(string messagePbLiteBase64) {
      RunScript("toJsMessage", messagePbLiteBase64);
    }

    public void UpdateFromHandler(string js) {
      _browser.ExecuteScriptAsync(js);
    }

    protected override void OnFormClosing(FormClosingEventArgs e) {
      base.OnFormClosing(e);
      if (e.Cancel) return;
      ApplicationController.Instance.UserClosingWindow();
      ApplicationController.Instance.WindowWillClose(this);
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      if (WindowState != _lastWindowState) {
        var args = new WindowStateChangedEventArgs { PreviousState = _lastWindowState, Form = this };
        _lastWindowState = WindowState;
        WindowStateChanged?.Invoke(this, args);
      }
    }

    /// <summary>
    /// What the page may call. The browser calls in from its own thread: calls the controller makes
    /// on the main thread are marshalled there, the others go straight through.
    /// </summary>
    public class PageBridge {
      private readonly MainWindow _window;

      public PageBridge(MainWindow window) {
        _window = window;
      }

      private static ApplicationController Controller { get { return ApplicationController.Instance; } }

      /// <summary>
      /// Keeps the account, starts its syncer and opens its window in place of this login window.
      /// </summary>
      public void SignIn(string userId, string authToken, string email, bool isEmployee, bool isTester, string multiAccountId) {
        var user = new User { UserId = userId, AuthToken = authToken, Email = email, IsEmployee = isEmployee, IsTester = isTester };
        Accounts.AddAccount(user, multiAccountId);
        _window.OnMainThread(() => {
          var status = Controller.InitializeSyncer(user);
          if (status != ApplicationBridge.InitStatus.InitSuccess) {
            Controller.HandleSyncerInitError(user, status);
            return;
          }
          Controller.NewWindowForSyncer(Controller.GetSyncerForUserId(userId), _window._objectId, _window._secretPath);
          _window.Close();
        });
      }

      public void SignOutPrompt(bool deleteDatabase) {
        Controller.SignOutPrompt(_window.UserId, deleteDatabase);
      }

      public void SwitchAccount(string userId, string email, string companyId, string multiAccountIdToSet) {
        Controller.SwitchAccount(userId, email, companyId, multiAccountIdToSet);
      }

      public void CheckForUpdates() {
        _window.OnMainThread(() => Controller.CheckForUpdates(_window));
      }

      public void OpenChatMole(string threadId, string secretPath, string messageId) {
        _window.OnMainThread(() => Controller.OpenChatMole(_window.UserId, threadId, secretPath, messageId));
      }

      public void OpenMessageWindow(string threadId, string secretPath, string messageId) {
        _window.OnMainThread(() => Controller.OpenMessageWindow(_window.UserId, threadId, secretPath, messageId));
      }

      public void NewWindow(string objectId, string secretPath) {
        _window.OnMainThread(() => Controller.NewWindowForSyncer(_window.Syncer, objectId, secretPath));
      }

      public void OpenPdfPreview(string url, string title) {
        _window.OnMainThread(() => Controller.NewPdfPreviewWindow(new PdfPreviewWindow(url, title)));
      }

      /// <summary>
      /// The page gets the outcome through desktopApp.diagnosticUploaded(error or null).
      /// </summary>
      public void UploadDiagnostic() {
        ApplicationController.UploadDiagnostic(error => _window._browser.ExecuteScriptAsync(
            "desktopApp.diagnosticUploaded(" + (error == null ? "null" : HttpUtility.JavaScriptStringEncode(error, true)) + ");"));
      }

      public void UpdateFromHandler(string js) {
        _window.OnMainThread(() => Controller.UpdateFromHandler(js, _window));
      }
    }
  }
}
