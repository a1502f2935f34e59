using System.Windows.Forms;
using CefSharp.WinForms;

namespace Desktop {
  /// <summary>
  /// A browser window that shows the preview of a PDF at the given address.
  /// </summary>
  internal class PdfPreviewWindow : Form {
    public PdfPreviewWindow(string url, string title) {
      Text = title;
      Size = new System.Drawing.Size(800, 1000);
      Browser = new ChromiumWebBrowser(url) { Dock = DockStyle.Fill };
      Controls.Add(Browser);
    }

    internal ChromiumWebBrowser Browser { get; }
  }
}
