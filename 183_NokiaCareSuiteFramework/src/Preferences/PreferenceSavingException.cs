using System;

namespace Nokia.CareSuite.Framework.Preferences
{
  /// <summary>
  ///   The exception that is thrown when a preference write fails.
  /// </summary>
  [Serializable]
  public sealed class PreferenceSavingException : Exception
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref = "PreferenceSavingException" /> class.
    /// </summary>
    /// <param name = "message">The message that describes the error.</param>
    /// <param name = "inner">The inner exception.</param>
    public PreferenceSavingException(String message, Exception inner): base(message, inner) {}
  }
}
