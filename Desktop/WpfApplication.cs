namespace Desktop {
  /// <summary>
  /// The WPF Application of the process: the WPF windows' styles and the jump list go through it.
  /// The Windows Forms message loop runs the program, so closing a WPF window must not end it.
  /// </summary>
  internal class WpfApplication : System.Windows.Application {
    public WpfApplication() {
      ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
    }
  }
}
