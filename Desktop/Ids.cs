namespace Desktop {
  /// <summary>
  /// The kind of an object id: 11 characters is a document, 12 a thread.
  /// </summary>
  internal static class Ids {
    public enum Type {
      UNKNOWN,
      DOCUMENT,
      THREAD
    }

    public static Type GetType(string id) {
      switch (id.Length) {
        case 11: return Type.DOCUMENT;
        case 12: return Type.THREAD;
        default: return Type.UNKNOWN;
      }
    }
  }
}
