namespace Nokia.CareSuite.Framework.Preferences
{
  ///<summary>
  /// Defines the user access level
  ///</summary>
  public enum UserAccessLevel
  {
    ///<summary>
    /// user access
    ///</summary>
    ///<remarks>
    /// Do not remove or change values of this enum unless you want to break its serialization
    /// in stored prefereneces.
    ///</remarks>
    User = 0,
    ///<summary>
    /// administrator access
    ///</summary>
    ///<remarks>
    /// Do not remove or change values of this enum unless you want to break its serialization
    /// in stored prefereneces.
    ///</remarks>
    Administrator,
    ///<summary>
    /// power user access
    ///</summary>
    ///<remarks>
    /// Do not remove or change values of this enum unless you want to break its serialization
    /// in stored prefereneces.
    ///</remarks>
    PowerUser
  }
}
