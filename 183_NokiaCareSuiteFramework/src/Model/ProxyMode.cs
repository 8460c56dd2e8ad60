namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// Defines the mode of proxy, whether no proxy, system default proxy or manually setup proxy.
  /// </summary>
  public enum ProxyMode
  {
    /// <summary>
    /// no proxy
    /// </summary>
    None,
    /// <summary>
    /// system default proxy
    /// </summary>
    System,
    /// <summary>
    /// manually setup proxy
    /// </summary>
    Manual
  }
}
