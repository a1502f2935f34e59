using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Desktop {
  /// <summary>
  /// The signed-in accounts, kept in the login file in the data folder.
  /// </summary>
  public class Accounts {
    public static Accounts Instance { get; } = new Accounts();

    public List<User> Users { get; set; } = new List<User>();
    public string MultiAccountId { get; set; }

    private static readonly object _lock = new object();

    private static string LoginFilePath { get { return Path.Combine(Build.GetBaseDataPath(), "login.xml"); } }

    private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(Accounts));

    /// <summary>
    /// Reads the login file; with none, there are no accounts.
    /// </summary>
    public void Load() {
      lock (_lock) {
        Clear();
        if (!File.Exists(LoginFilePath)) return;
        using (var stream = File.OpenRead(LoginFilePath)) {
          var saved = (Accounts)_serializer.Deserialize(stream);
          Users = saved.Users;
          MultiAccountId = saved.MultiAccountId;
        }
      }
    }

    private void Save() {
      lock (_lock) {
        using (var stream = File.Create(LoginFilePath)) {
          _serializer.Serialize(stream, this);
        }
      }
    }

    public void SetMultiAccountId(string multiAccountId) {
      MultiAccountId = multiAccountId;
      Save();
    }

    /// <summary>
    /// Forgets the accounts in memory; DeleteLoginFile removes them from disk.
    /// </summary>
    public void Clear() {
      lock (_lock) {
        Users = new List<User>();
        MultiAccountId = null;
      }
    }

    public static User ArbitraryUser { get { return Instance.Users.FirstOrDefault(); } }

    /// <summary>
    /// Adds the account, or replaces the one with the same user id, and saves the login file.
    /// </summary>
    public static void AddAccount(User user, string multiAccountId) {
      lock (_lock) {
        Instance.Users.RemoveAll(u => u.UserId == user.UserId);
        Instance.Users.Add(user);
        if (multiAccountId != null) Instance.MultiAccountId = multiAccountId;
        Instance.Save();
      }
    }

    public static void RemoveAccount(string userId) {
      lock (_lock) {
        Instance.Users.RemoveAll(u => u.UserId == userId);
        Instance.Save();
      }
    }

    public static void DeleteLoginFile() {
      File.Delete(LoginFilePath);
    }

    public static bool IsLoggedIn() {
      return Instance.Users.Any();
    }

    public static bool HasEmployeeAccount() {
      return Instance.Users.Any(u => u.IsEmployee);
    }

    public static bool HasTesterAccount() {
      return Instance.Users.Any(u => u.IsTester);
    }
  }
}
