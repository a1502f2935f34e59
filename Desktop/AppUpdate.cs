using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Desktop {
  /// <summary>
  /// The update dialog. It shows a check in progress until Result is set; Success offers the
  /// restart. Instance is this dialog from when it is made until it closes.
  /// </summary>
  internal class AppUpdate : Window {
    public static AppUpdate Instance { get; private set; }

    private readonly TextBlock _message;
    private readonly Button _restart;
    private AppUpdateResult _result = AppUpdateResult.Running;

    public AppUpdate(System.Windows.Forms.Form owner) {
      new WindowInteropHelper(this).Owner = owner.Handle;
      Topmost = true;
      _restart = new Button { Content = Localization._("Restart"), IsDefault = true, Visibility = Visibility.Collapsed };
      _restart.Click += (sender, e) => {
        ApplicationController.Instance.RestartForAutoUpdate();
        Close();
      };
      var close = new Button { Content = Localization._("Close"), IsCancel = true };
      _message = DialogLayout.Apply(this, Localization._("Update"), Text(_result), _restart, close);
      Instance = this;
      Closed += (sender, e) => Instance = null;
    }

    public AppUpdateResult Result {
      get { return _result; }
      set {
        _result = value;
        _message.Text = Text(value);
        _restart.Visibility = value == AppUpdateResult.Success ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    private static string Text(AppUpdateResult result) {
      switch (result) {
        case AppUpdateResult.Debug: return Localization._("Updates are off in development builds.");
        case AppUpdateResult.Success: return Localization._("An update is ready. Restart Jaltetra to use it.");
        case AppUpdateResult.UpToDate: return Localization._("Jaltetra is up to date.");
        case AppUpdateResult.Error: return Localization._("Could not check for updates.");
        default: return Localization._("Checking for updates...");
      }
    }
  }
}
