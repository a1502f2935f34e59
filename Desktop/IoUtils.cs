using System.Net;

namespace Desktop {
  internal static class IoUtils {
    /// <summary>
    /// A WebClient that names the program and its version to the server.
    /// </summary>
    public static WebClient CreateWebClient() {
      var client = new WebClient();
      client.Headers[HttpRequestHeader.UserAgent] = "Jaltetra/" + Build.GetVersion();
      return client;
    }
  }
}
