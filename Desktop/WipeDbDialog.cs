using System.Windows;
using System.Windows.Controls;

namespace Desktop {
  /// <summary>
  /// Asks before the local database is wiped; DialogResult is true when the user confirms.
  /// </summary>
  internal class WipeDbDialog : Window {
    public WipeDbDialog() {
      var wipe = new Button { Content = Localization._("Clear local data"), IsDefault = true };
      wipe.Click += (sender, e) => DialogResult = true;
      var cancel = new Button { Content = Localization._("Cancel"), IsCancel = true };
      DialogLayout.Apply(this, Localization._("Clear local data"),
          Localization._("Clear the documents and messages stored on this computer? Everything saved to the cloud is kept and will be synced again."),
          wipe, cancel);
    }
  }
}
