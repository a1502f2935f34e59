namespace Desktop {
  /// <summary>
  /// One signed-in account, as kept in the login file.
  /// </summary>
  public class User {
    public string UserId { get; set; }
    public string AuthToken { get; set; }
    public string Email { get; set; }
    public bool IsEmployee { get; set; }
    public bool IsTester { get; set; }
  }
}
