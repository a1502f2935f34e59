using System;
using System.Collections.Generic;
using System.IO;

namespace Desktop {
  /// <summary>
  /// UI text. Translations for the UI locale are read from Translations\{locale}.txt beside the
  /// program, one "text&lt;TAB&gt;translation" per line; text without one comes back as given.
  /// </summary>
  internal static class Localization {
    public static readonly Lazy<Dictionary<string, string>> Translations = new Lazy<Dictionary<string, string>>(Load);

    private static Dictionary<string, string> Load() {
      var translations = new Dictionary<string, string>();
      string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations", Build.GetLocale() + ".txt");
      if (File.Exists(path)) {
        foreach (string line in File.ReadAllLines(path)) {
          string[] parts = line.Split(new[] {'\t'}, 2);
          if (parts.Length == 2) translations[parts[0]] = parts[1];
        }
      }
      return translations;
    }

    public static string _(string text) {
      string translation;
      return Translations.Value.TryGetValue(text, out translation) ? translation : text;
    }
  }
}
