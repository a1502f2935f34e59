using System.Configuration;

namespace Desktop {
  /// <summary>
  /// The web service the program talks to. Its address is the WebBaseUrl setting in the program's
  /// config file, so a run or a test can point it at this machine.
  /// </summary>
  internal class Host {
    public static Host Instance { get; } = new Host();

    private string _webBaseUrl;

    public static string WebBaseUrl {
      get {
        if (Instance._webBaseUrl == null) {
          Instance._webBaseUrl = ConfigurationManager.AppSettings["WebBaseUrl"].TrimEnd('/');
        }
        return Instance._webBaseUrl;
      }
    }

    /// <summary>
    /// Forgets the address kept for the signed-out accounts; the next use reads the setting again.
    /// </summary>
    public void ClearProto() {
      _webBaseUrl = null;
    }
  }
}
