// Stand-in for the native sync engine's per-account syncer (C++, not had). Compiled into Desktop
// from here, as it takes the program's own User. It opens the account's database file and element
// resources folder under the data folder; it does not sync, so its events are never raised.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Desktop;

public class Syncer {
  private static readonly List<Syncer> _initialized = new List<Syncer>();
  private const string DatabaseHeader = "syncer database 1\n";

  public Syncer(User user) {
    User = user;
  }

  internal static IEnumerable<Syncer> Initialized { get { lock (_initialized) return _initialized.ToArray(); } }

  public User User { get; }

  public event Action<string, string> ToJsMessageDelegate;
  public event Action<bool> SignOutDelegate;
  public event Action<string, string, string, string, string, string, int> NotificationDelegate;
  public event Action<string, string> UpdateLinkedAccountDelegate;
  public event Action<string, string> UpdateUnsavedChangesDelegate;
  public event Action WarnDatabaseWriteErrorDelegate;

  public string GetElementResourcesDirectory() {
    return Path.Combine(Build.GetBaseDataPath(), "resources", User.UserId);
  }

  /// <summary>
  /// Creates the database file and the element resources folder. A database another program holds
  /// locked, or one without the header, is reported as the matching failure.
  /// </summary>
  public ApplicationBridge.InitStatus Initialize() {
    string path = ApplicationBridge.DatabasePath(User.UserId, Build.GetBaseDataPath());
    try {
      Directory.CreateDirectory(GetElementResourcesDirectory());
      using (var file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read)) {
        byte[] header = Encoding.ASCII.GetBytes(DatabaseHeader);
        if (file.Length == 0) {
          file.Write(header, 0, header.Length);
        } else {
          byte[] read = new byte[header.Length];
          if (file.Read(read, 0, read.Length) != read.Length || Encoding.ASCII.GetString(read) != DatabaseHeader) {
            return ApplicationBridge.InitStatus.InitFailedSqliteIsCorrupted;
          }
        }
      }
    } catch (IOException e) {
      Logging.Error("Could not open database " + path + ": " + e.Message);
      return ApplicationBridge.InitStatus.InitFailedNewSqliteDatabaseAlreadyExists;
    } catch (Exception e) {
      Logging.Error("Could not open database " + path + ": " + e.Message);
      return ApplicationBridge.InitStatus.InitFailedError;
    }
    lock (_initialized) _initialized.Add(this);
    return ApplicationBridge.InitStatus.InitSuccess;
  }

  public void ShutDown() {
    lock (_initialized) _initialized.Remove(this);
  }

  public void ApplicationExiting() {
    ShutDown();
  }

  public void BecomeInactive() {
  }

  public void EnterForeground(bool updateInbox) {
  }

  public void EnterBackground() {
  }

  /// <summary>
  /// Nothing is synced here, so there are no signals to see.
  /// </summary>
  public bool HasUnseenSignals() {
    return false;
  }

  /// <summary>
  /// A pbLite message, base64-encoded: [user id, email, signed out].
  /// </summary>
  public string GetLinkedAccountInitializationData(bool signOut) {
    string message = "[\"" + User.UserId + "\",\"" + User.Email + "\"," + (signOut ? "1" : "0") + "]";
    return Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
  }
}
