using System;
using System.IO;
using System.Net;
using System.Web;

namespace Desktop {
  /// <summary>
  /// Calls to the web service at Host.WebBaseUrl.
  /// </summary>
  internal static class Api {
    /// <summary>
    /// Posts the report with the account's token. The callback gets null on success, else the
    /// server's error text, or the transport error where the server gave none.
    /// </summary>
    public static void UploadDiagnostic(string authToken, string report, Action<string> callback) {
      var client = IoUtils.CreateWebClient();
      client.Headers[HttpRequestHeader.Authorization] = "Bearer " + authToken;
      client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
      client.UploadStringCompleted += (sender, e) => {
        client.Dispose();
        callback(e.Error == null ? null : ErrorText(e.Error));
      };
      client.UploadStringAsync(new Uri(Host.WebBaseUrl + "/-/diagnostic"), "report=" + HttpUtility.UrlEncode(report));
    }

    private static string ErrorText(Exception error) {
      var response = (error as WebException)?.Response;
      if (response != null) {
        using (var reader = new StreamReader(response.GetResponseStream())) {
          string text = reader.ReadToEnd();
          if (text.Length > 0) return text;
        }
      }
      return error.Message;
    }
  }
}
