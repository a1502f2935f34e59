// Stand-in for CefSharp's Windows Forms browser control (see Cef.cs). A real Control that keeps the
// address it is asked to load, the objects registered for the page's scripts and, as no page runs
// here, the scripts it is given, in order. The load, title and focused-node events are raised where
// the page would report them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CefSharp.WinForms {
  public class FrameLoadEndEventArgs : EventArgs {
    public FrameLoadEndEventArgs(string url) { Url = url; }
    public string Url { get; }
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

    /// <summary>
    /// Where the page reports that it has loaded.
    /// </summary>
    public void FinishLoad() {
      FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(Address));
    }

    public void ExecuteScriptAsync(string script) {
      lock (_scripts) _scripts.Add(script);
    }

    /// <summary>
    /// Where the page reports its title.
    /// </summary>
    public void SetTitle(string title) {
      TitleChanged?.Invoke(this, new TitleChangedEventArgs(title));
    }

    /// <summary>
    /// Where the page reports that focus moved to another node.
    /// </summary>
    public void SetFocusedNode(bool isEditable) {
      FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(isEditable));
    }
  }
}
