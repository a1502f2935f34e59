// Stand-in for CefSharp (the Chromium browser for .NET), which is not served here. Written from its
// callers in Desktop: settings, the global cookie manager kept in memory, and a Windows Forms
// browser control that keeps its address and the scripts it is given. Nothing is rendered.
using System;
using System.Collections.Generic;

namespace CefSharp {
  public enum LogSeverity {
    Error
  }

  public static class CefSharpSettings {
    public static TimeSpan WcfTimeout { get; set; }
  }

  public class CefSettings {
    public LogSeverity LogSeverity { get; set; }
    public string LogFile { get; set; }
    public string CachePath { get; set; }
    public string Locale { get; set; }
    public string LocalesDirPath { get; set; }
    public bool MultiThreadedMessageLoop { get; set; }
    public bool FocusedNodeChangedEnabled { get; set; }
    public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
  }

  public class Cookie {
    public string Name { get; set; }
    public string Value { get; set; }
    public string Domain { get; set; }
    public string Path { get; set; }
  }

  public interface ICookieVisitor : IDisposable {
    /// <summary>
    /// Called once for each cookie; setting deleteCookie removes it. Returning false stops the visit.
    /// </summary>
    bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
  }

  public class CookieManager {
    private readonly List<Cookie> _cookies = new List<Cookie>();

    public bool SetCookie(string url, Cookie cookie) {
      lock (_cookies) {
        if (cookie.Domain == null) cookie.Domain = new Uri(url).Host;
        _cookies.RemoveAll(c => c.Name == cookie.Name && c.Domain == cookie.Domain && c.Path == cookie.Path);
        _cookies.Add(cookie);
      }
      return true;
    }

    public bool VisitAllCookies(ICookieVisitor visitor) {
      List<Cookie> cookies;
      lock (_cookies) cookies = new List<Cookie>(_cookies);
      try {
        for (int i = 0; i < cookies.Count; i++) {
          bool delete = false;
          bool more = visitor.Visit(cookies[i], i, cookies.Count, ref delete);
          if (delete) {
            lock (_cookies) _cookies.Remove(cookies[i]);
          }
          if (!more) break;
        }
      } finally {
        visitor.Dispose();
      }
      return true;
    }
  }

  public static class Cef {
    private static CookieManager _cookieManager = new CookieManager();

    private static bool IsInitialized;

    /// <summary>
    /// Succeeds once per process, like the browser engine it stands in for.
    /// </summary>
    public static bool Initialize(CefSettings settings) {
      if (IsInitialized) return false;
      IsInitialized = true;
      return true;
    }

    public static void Shutdown() {
      IsInitialized = false;
    }

    public static CookieManager GetGlobalCookieManager() {
      return _cookieManager;
    }
  }
}
