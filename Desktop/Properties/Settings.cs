using System;
using System.Collections.Generic;
using System.Configuration;

namespace Desktop.Properties {
  /// <summary>
  /// Per-user settings, kept by the framework's settings provider in the user's config file.
  /// </summary>
  internal sealed class Settings : ApplicationSettingsBase {
    public static Settings Default { get; } = (Settings)Synchronized(new Settings());

    [UserScopedSetting, DefaultSettingValue("False")]
    public bool DisableSpellcheck {
      get { return (bool)this["DisableSpellcheck"]; }
      set { this["DisableSpellcheck"] = value; }
    }

    [UserScopedSetting, DefaultSettingValue("False")]
    public bool SilentRestart {
      get { return (bool)this["SilentRestart"]; }
      set { this["SilentRestart"] = value; }
    }

    [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public WindowState WindowState {
      get { return (WindowState)this["WindowState"]; }
      set { this["WindowState"] = value; }
    }

    [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public List<string> Recent {
      get { return (List<string>)this["Recent"]; }
      set { this["Recent"] = value; }
    }

    /// <summary>
    /// Defaults to long ago, so the first start does not count as just after a diagnostic upload.
    /// </summary>
    [UserScopedSetting, DefaultSettingValue("2000-01-01T00:00:00")]
    public DateTime DiagnosticTime {
      get { return (DateTime)this["DiagnosticTime"]; }
      set { this["DiagnosticTime"] = value; }
    }

    [UserScopedSetting, DefaultSettingValue("False")]
    public bool ShowConsole {
      get { return (bool)this["ShowConsole"]; }
      set { this["ShowConsole"] = value; }
    }

    [UserScopedSetting, DefaultSettingValue("True")]
    public bool UpgradeRequired {
      get { return (bool)this["UpgradeRequired"]; }
      set { this["UpgradeRequired"] = value; }
    }
  }
}
