namespace Desktop {
  internal enum AppUpdateResult {
    Debug,
    Success,
    Running,
    UpToDate,
    Error
  }
}
