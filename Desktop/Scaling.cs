using System;
using System.Drawing;
using System.Windows.Forms;

namespace Desktop {
  /// <summary>
  /// Device-independent units (96 per inch) to the pixels of the control's display, and back.
  /// </summary>
  internal static class Scaling {
    private static float Factor(Control control) {
      using (Graphics graphics = control.CreateGraphics()) {
        return graphics.DpiX / 96f;
      }
    }

    private static int Scale(int value, float factor) {
      return (int)Math.Round(value * factor);
    }

    public static Size Dp2Px(Size size, Control control) {
      float factor = Factor(control);
      return new Size(Scale(size.Width, factor), Scale(size.Height, factor));
    }

    public static Point Dp2Px(Point point, Control control) {
      float factor = Factor(control);
      return new Point(Scale(point.X, factor), Scale(point.Y, factor));
    }

    public static Size Px2Dp(Size size, Control control) {
      float factor = 1 / Factor(control);
      return new Size(Scale(size.Width, factor), Scale(size.Height, factor));
    }

    public static Point Px2Dp(Point point, Control control) {
      float factor = 1 / Factor(control);
      return new Point(Scale(point.X, factor), Scale(point.Y, factor));
    }
  }
}
