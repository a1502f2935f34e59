/*
 * Deletes a folder tree on a worker thread. Each file is deleted; a file that cannot be deleted is
 * logged and scheduled for removal at the next Windows restart. Subfolders are then handled the
 * same way, depth first, and the folder itself comes last, because a non-recursive
 * Directory.Delete needs it to be empty.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Desktop {
  internal static class SquirrelUtility {
    /// <summary>
    /// Deletes the folder. Files and folders that cannot be deleted now are marked for deletion at
    /// the next reboot.
    /// </summary>
    public static Task DeleteDirectoryWithFallbackToNextReboot(string path) {
      return Task.Run(() => DeleteWithFallback(path));
    }

    private static void DeleteWithFallback(string path) {
      if (!Directory.Exists(path)) return;
      foreach (string file in Directory.GetFiles(path)) {
        try {
          File.Delete(file);
        } catch (Exception e) {
          Logging.Warn($"Deleting {file} at the next reboot: {e.Message}");
          // A null new name with this flag asks Windows to delete the file at restart rather than
          // move it.
          Win32.Kernel32.MoveFileEx(file, null, Win32.Kernel32.MOVEFILE_DELAY_UNTIL_REBOOT);
        }
      }
      foreach (string directory in Directory.GetDirectories(path)) {
        DeleteWithFallback(directory);
      }
      try {
        Directory.Delete(path);
      } catch (Exception e) {
        Logging.Warn($"Deleting {path} at the next reboot: {e.Message}");
        Win32.Kernel32.MoveFileEx(path, null, Win32.Kernel32.MOVEFILE_DELAY_UNTIL_REBOOT);
      }
    }
  }
}
