using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Desktop {
  /// <summary>
  /// The saved window layout, in device-independent units; kept in Settings.
  /// </summary>
  public class WindowState {
    public class OpenWindow {
      public FormWindowState State { get; set; }
      public bool RestoreToMaximized { get; set; }
      public Point Location { get; set; }
      public Size Size { get; set; }
      public string ObjectId { get; set; }
      public string UserId { get; set; }
    }

    public List<OpenWindow> OpenWindows { get; set; } = new List<OpenWindow>();
  }
}
