// Stand-in for CefSharp's Windows Forms browser control (see Cef.cs). A real Control that keeps the
// address it is asked to load, the objects registered for the page's scripts and, as no page runs
// here, the scripts it is given, in order, whether run at once or when the page has loaded. No page
// loads, so the load and title events are never raised; the focused-node event is raised where the
// page would report it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CefSharp.WinForms {
  public class FrameLoadEndEventArgs : EventArgs {
  }

  public class TitleChangedEventArgs : EventArgs {
    public TitleChangedEventArgs(string title) { Title = title; }
    public string Title { get; }
  }

  public class FocusedNodeChangedEventArgs : EventArgs {
    public FocusedNodeChangedEventArgs(bool isEditable) { IsEditable = isEditable; }
    public bool IsEditable { get; }
  }

  public class ChromiumWebBrowser : Control {
    private readonly List<string> _scripts = new List<string>();

    public ChromiumWebBrowser(string address) {
      Address = address;
    }

    public string Address { get; private set; }
    public IDictionary<string, object> JavascriptObjects { get; } = new Dictionary<string, object>();
    public IReadOnlyList<string> ExecutedScripts { get { lock (_scripts) return _scripts.ToArray(); } }

    public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
    public event EventHandler<TitleChangedEventArgs> TitleChanged;
    public event EventHandler<FocusedNodeChangedEventArgs> FocusedNodeChanged;

    public void RegisterJsObject(string name, object objectToBind) {
      JavascriptObjects[name] = objectToBind;
    }

    public void Load(string url) {
      Address = url;
    }

    public void ExecuteScriptAsync(string script) {
      lock (_scripts) _scripts.Add(script);
    }

    public void ExecuteScriptAsyncWhenPageLoaded(string script) {
      lock (_scripts) _scripts.Add(script);
    }

    /// <summary>
    /// Where the page reports that focus moved to another node.
    /// </summary>
    public void SetFocusedNode(bool isEditable) {
      FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(isEditable));
    }
  }
}
