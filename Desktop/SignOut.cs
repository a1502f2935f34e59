using System.Windows;
using System.Windows.Controls;

namespace Desktop {
  /// <summary>
  /// Asks whether to sign out of this account or of all of them; DialogResult is true unless
  /// cancelled, and AllAccounts tells which.
  /// </summary>
  internal class SignOut : Window {
    public bool AllAccounts { get; private set; }

    public SignOut() {
      var thisAccount = new Button { Content = Localization._("Sign out of this account"), IsDefault = true };
      thisAccount.Click += (sender, e) => DialogResult = true;
      var allAccounts = new Button { Content = Localization._("Sign out of all accounts") };
      allAccounts.Click += (sender, e) => {
        AllAccounts = true;
        DialogResult = true;
      };
      var cancel = new Button { Content = Localization._("Cancel"), IsCancel = true };
      DialogLayout.Apply(this, Localization._("Sign out"),
          Localization._("You are signed in to more than one account."), thisAccount, allAccounts, cancel);
    }
  }
}
