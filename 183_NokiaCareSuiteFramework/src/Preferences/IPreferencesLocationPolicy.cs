namespace Nokia.CareSuite.Framework.Preferences
{
  /// <summary>
  /// Used to specify the location for preferences files
  /// </summary>
  public interface IPreferencesLocationPolicy
  {
    #region Methods (4) 

    // Public Methods (4) 

    /// <summary>
    /// Gets the location of the administrator preferences file.
    /// </summary>
    /// <returns>string which points out location</returns>
    string GetAdminPreferencesFileLocation();
    /// <summary>
    /// Gets the location of the administrator preferences file for the specified preferences owner.
    /// </summary>
    /// <param name="preferencesOwner">The preferences owner.</param>
    /// <returns>A string, containing the location of the administrator preferences file.</returns>
    string GetAdminPreferencesFileLocation(string preferencesOwner);
    /// <summary>
    /// Gets the location of the user preferences file.
    /// </summary>
    /// <returns>string which points out location</returns>
    string GetUserPreferencesFileLocation();
    /// <summary>
    /// Gets the location of the user preferences file for the specified preferences owner.
    /// </summary>
    /// <param name="preferencesOwner">The preferences owner.</param>
    /// <returns>A string, containing the location of the user preferences file.</returns>
    string GetUserPreferencesFileLocation(string preferencesOwner);

    #endregion Methods 
  }
}
