using System.Reflection;
using Microsoft.Win32;

namespace Desktop {
  /// <summary>
  /// Registers, under the current user, the URL schemes the program opens and the file types it
  /// imports, so that opening one starts the program with the link or file as its argument.
  /// </summary>
  internal static class Registry {
    private static readonly string[] UrlSchemes = { "jaltetra", "quipdev", "jaltetra-login" };
    private const string ProgId = "Jaltetra.Import";
    private const string Classes = @"Software\Classes\";

    private static string OpenCommand {
      get { return "\"" + Assembly.GetEntryAssembly().Location + "\" \"%1\""; }
    }

    public static void UpdateRegistry() {
      foreach (string scheme in UrlSchemes) {
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Classes + scheme)) {
          key.SetValue("", "URL:" + scheme);
          key.SetValue("URL Protocol", "");
          using (var command = key.CreateSubKey(@"shell\open\command")) command.SetValue("", OpenCommand);
        }
      }
      using (var command = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Classes + ProgId + @"\shell\open\command")) {
        command.SetValue("", OpenCommand);
      }
      foreach (string extension in ApplicationController.ImportFileExtensions) {
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Classes + extension + @"\OpenWithProgids")) {
          key.SetValue(ProgId, "");
        }
      }
    }

    public static void RemoveProgId() {
      RegistryKey user = Microsoft.Win32.Registry.CurrentUser;
      foreach (string scheme in UrlSchemes) {
        user.DeleteSubKeyTree(Classes + scheme, false);
      }
      user.DeleteSubKeyTree(Classes + ProgId, false);
      foreach (string extension in ApplicationController.ImportFileExtensions) {
        using (var key = user.OpenSubKey(Classes + extension + @"\OpenWithProgids", true)) {
          key?.DeleteValue(ProgId, false);
        }
      }
    }
  }
}
