using CefSharp;

namespace Desktop {
  /// <summary>
  /// Deletes every cookie it visits.
  /// </summary>
  internal class DeleteCookieVisitor : ICookieVisitor {
    public bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie) {
      deleteCookie = true;
      return true;
    }

    public void Dispose() {
    }
  }
}
