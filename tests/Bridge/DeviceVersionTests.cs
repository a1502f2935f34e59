/*
 * Two checks on the bridge module. The first stores device values with DeviceVersion.Init, has
 * Module1.FillDeviceVersion write them into a raw 56-byte unmanaged block, and reads the block
 * back at fixed byte offsets. The second runs a two-line script in a child process that references
 * the bridge assembly, and requires Crash.Abort to end that process before the script's second
 * line can print.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests.Bridge {
  public class DeviceVersionTests {
    [Fact]
    public unsafe void InitValuesComeBackThroughFillDeviceVersion() {
      DeviceVersion.Init("1.4.2", 1402, "10.0.19045.0", "Contoso Laptop 7");
      // The test allocates and reads the message itself, so the offsets below must match where
      // FillDeviceVersion writes each field.
      var message = (proto.api.DeviceVersion*)Marshal.AllocHGlobal(56);
      try {
        Module1.FillDeviceVersion(null, message);
        // The int read at offset 44 must equal the build number given to Init.
        Assert.Equal(1402, *(int*)((byte*)message + 44));
        Assert.Equal(512 | 8 | 16 | 32, *(int*)((byte*)message + 52));
        // Offsets 8, 28 and 36 each hold a pointer to a null-terminated ANSI string, which is why
        // the test dereferences a pointer before marshalling the text.
        Assert.Equal("1.4.2", Marshal.PtrToStringAnsi((IntPtr)(*(sbyte**)((byte*)message + 8))));
        Assert.Equal("10.0.19045.0", Marshal.PtrToStringAnsi((IntPtr)(*(sbyte**)((byte*)message + 28))));
        Assert.Equal("Contoso Laptop 7", Marshal.PtrToStringAnsi((IntPtr)(*(sbyte**)((byte*)message + 36))));
      } finally {
        // Freeing in finally releases the block even when an assertion throws.
        Marshal.FreeHGlobal((IntPtr)message);
      }
    }

    [Fact]
    public void CrashAbortEndsTheProcessAbnormally() {
      string bridge = new Uri(typeof(Crash).Assembly.CodeBase).LocalPath;
      string script = Path.Combine(Path.GetTempPath(), "abort-" + Guid.NewGuid() + ".cs");
      File.WriteAllText(script, "Crash.Abort();\nSystem.Console.WriteLine(\"survived\");\n");
      var start = new ProcessStartInfo("csharp", $"-r:\"{bridge}\" \"{script}\"") {
        UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
        WorkingDirectory = Path.GetDirectoryName(bridge)
      };
      // Keeps Mono from trying to print a native backtrace through gdb when the child aborts.
      start.EnvironmentVariables["MONO_DEBUG"] = "no-gdb-backtrace";
      using (var child = Process.Start(start)) {
        string output = child.StandardOutput.ReadToEnd();
        string errors = child.StandardError.ReadToEnd();
        child.WaitForExit();
        // The script is deleted before the asserts, so a failing assertion still leaves no temp
        // file behind.
        File.Delete(script);
        // Both streams go into the failure message so the child's own output can be read when the
        // check fails.
        Assert.True(!output.Contains("survived"), output + errors);
        Assert.True(child.ExitCode != 0, output + errors);
      }
    }
  }
}
