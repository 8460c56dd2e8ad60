using System;

namespace Nokia.CareSuite.Framework.Preferences
{
  /// <summary>
  ///   The exception that is thrown when a preference read fails.
  /// </summary>
  [Serializable]
  public sealed class PreferenceLoadingException : Exception
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref = "PreferenceLoadingException" /> class.
    /// </summary>
    /// <param name = "message">The message that describes the error.</param>
    /// <param name = "inner">The inner exception.</param>
    public PreferenceLoadingException(String message, Exception inner): base(message, inner) {}
  }
}
