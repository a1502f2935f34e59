using System.Drawing;

namespace Desktop.Properties {
  /// <summary>
  /// The tray icons, embedded in the program. The art is missing: both are blank placeholders.
  /// </summary>
  internal static class Resources {
    public static Icon Icon { get { return Load("Icon.ico"); } }
    public static Icon DevIcon { get { return Load("DevIcon.ico"); } }

    private static Icon Load(string name) {
      using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("Desktop.Resources." + name)) {
        return new Icon(stream);
      }
    }
  }
}
