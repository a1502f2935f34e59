using System.Drawing;
using System.Windows.Forms;

namespace Desktop {
  /// <summary>
  /// The invisible top-level window: it receives the messages other processes of the program
  /// broadcast, to bring this one to the front or to end it on uninstall.
  /// </summary>
  internal class ApplicationHiddenWindow : Form {
    public ApplicationHiddenWindow() {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      Location = new Point(-32000, -32000);
      Size = new Size(1, 1);
      Opacity = 0;
    }

    protected override void WndProc(ref System.Windows.Forms.Message m) {
      if (m.Msg == Win32.WM_ACTIVATE_JALTETRA) {
        ApplicationController.Instance.Activate();
      } else if (m.Msg == Win32.WM_EXIT_JALTETRA) {
        ApplicationController.Instance.Exit();
      }
      base.WndProc(ref m);
    }
  }
}
