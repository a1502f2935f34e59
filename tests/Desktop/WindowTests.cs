/*
 * Builds MainWindow instances over a shared Syncer and checks the address each window's browser
 * loads, the scripts it executes and how it tracks focus. It also checks that DeleteCookieVisitor
 * empties CefSharp's global cookie store, and that wiping one account's database file leaves
 * another account's database working.
 */
using System.Collections.Generic;
using System.IO;
using CefSharp;
using Desktop;
using Xunit;

namespace Tests.Desktop {
  public class WindowTests {
    /// <summary>
    /// Built once and shared by the window tests; its user u1 is the UserId a window reports.
    /// </summary>
    private static readonly Syncer AccountSyncer = new Syncer(new User { UserId = "u1", Email = "a@example.com" });

    [Fact]
    public void AWindowLoadsTheWebAppAtItsObject() {
      using (var document = new MainWindow(AccountSyncer, "AbCdEfGhIjK", null))
      using (var thread = new MainWindow(AccountSyncer, null, "AbCdEfGhIjKl"))
      using (var mole = new MainWindow(AccountSyncer, "AbCdEfGhIjKl", null, openMole: true))
      using (var login = new MainWindow(null, null, "AbCdEfGhIjKl")) {
        // The second constructor argument is a document id and the third a thread id; either one
        // gives the same address form, WebBaseUrl plus "/" plus the id.
        Assert.Equal(Host.WebBaseUrl + "/AbCdEfGhIjK", document.Browser.Address);
        Assert.Equal(Host.WebBaseUrl + "/AbCdEfGhIjKl", thread.Browser.Address);
        Assert.Equal(Host.WebBaseUrl + "/AbCdEfGhIjKl?mole=1", mole.Browser.Address);
        Assert.Contains("AbCdEfGhIjKl", mole.OpenMoleObjectIds);
        // With no Syncer the window shows the login page, with the object's path URL-encoded into
        // continue ("/" becomes %2f).
        Assert.Equal(Host.WebBaseUrl + "/-/login?continue=%2fAbCdEfGhIjKl", login.Browser.Address);
        Assert.Equal("u1", document.UserId);
        Assert.Null(login.UserId);

        login.SetLoginParams("b@example.com", "c1");
        // SetLoginParams appends email, with "@" encoded as %40, and company_id to the login
        // address.
        Assert.Equal(Host.WebBaseUrl + "/-/login?continue=%2fAbCdEfGhIjKl&email=b%40example.com&company_id=c1", login.Browser.Address);
      }
    }

    [Fact]
    public void ValuesForThePageGoIntoItsScripts() {
      using (var window = new MainWindow(AccountSyncer, "AbCdEfGhIjK", null)) {
        window.ToJsMessage("AAEC\"x");
        window.UpdateFromHandler("handler.update(1);");
        window.OpenChatMole("AbCdEfGhIjKl", "m1");
        window.FocusMessage("m2");
        window.ImportFile(@"C:\Users\a\Plans.docx");
        // Each argument is written as a JavaScript string literal: a quote becomes \" and each
        // backslash in the file path is doubled, while UpdateFromHandler's script runs exactly as
        // given.
        Assert.Equal(new[] {
          "desktopApp.toJsMessage(\"AAEC\\\"x\");",
          "handler.update(1);",
          "desktopApp.openChatMole(\"AbCdEfGhIjKl\",\"m1\");",
          "desktopApp.focusMessage(\"m2\");",
          "desktopApp.importFile(\"C:\\\\Users\\\\a\\\\Plans.docx\");"
        }, window.Browser.ExecutedScripts);
        // OpenChatMole also adds the id to OpenMoleObjectIds, just as the openMole constructor
        // argument does.
        Assert.Contains("AbCdEfGhIjKl", window.OpenMoleObjectIds);
      }
    }

    [Fact]
    public void TheWindowFollowsWhetherTheFocusIsInEditableContent() {
      using (var window = new MainWindow(AccountSyncer, "AbCdEfGhIjK", null)) {
        window.Browser.SetFocusedNode(true);
        Assert.True(window.FocusEditableContent);
        window.Browser.SetFocusedNode(false);
        Assert.False(window.FocusEditableContent);
      }
    }

    private class CountingVisitor : ICookieVisitor {
      public int Count;
      /// <summary>
      /// Returning true tells CefSharp to keep visiting, so Count reaches the number of cookies
      /// still stored.
      /// </summary>
      public bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie) { Count++; return true; }
      public void Dispose() { }
    }

    [Fact]
    public void VisitingTheCookiesDeletesThem() {
      var cookies = Cef.GetGlobalCookieManager();
      cookies.SetCookie(Host.WebBaseUrl, new Cookie { Name = "session", Value = "s1", Path = "/" });
      cookies.SetCookie(Host.WebBaseUrl, new Cookie { Name = "csrf", Value = "c1", Path = "/" });
      cookies.VisitAllCookies(new DeleteCookieVisitor());
      var counter = new CountingVisitor();
      cookies.VisitAllCookies(counter);
      // A count of zero after two cookies were set means DeleteCookieVisitor removed every cookie.
      Assert.Equal(0, counter.Count);
    }

    [Fact]
    public void WipingOneAccountsDatabaseLeavesTheOthers() {
      var first = new Syncer(new User { UserId = "wipe1" });
      var second = new Syncer(new User { UserId = "wipe2" });
      Assert.Equal(ApplicationBridge.InitStatus.InitSuccess, first.Initialize());
      Assert.Equal(ApplicationBridge.InitStatus.InitSuccess, second.Initialize());
      try {
        // Only wipe1.db under the base data path may be removed; wipe2.db must remain, and the
        // second Syncer must still initialize afterwards.
        Assert.True(ApplicationBridge.WipeDatabase("wipe1", Build.GetBaseDataPath()));
        Assert.False(File.Exists(Path.Combine(Build.GetBaseDataPath(), "wipe1.db")));
        Assert.True(File.Exists(Path.Combine(Build.GetBaseDataPath(), "wipe2.db")));
        Assert.Equal(ApplicationBridge.InitStatus.InitSuccess, second.Initialize());
      } finally {
        // Both syncers are shut down before wipe2 is wiped, so no database file from this test is
        // left behind.
        first.ShutDown();
        second.ShutDown();
        ApplicationBridge.WipeDatabase("wipe2", Build.GetBaseDataPath());
      }
    }
  }
}
