namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    /// <summary>
    /// Represents an entry made of a key and its display text.
    /// </summary>
    public interface IAttributeEntry
    {
        /// <summary>
        /// Gets the key of the entry.
        /// </summary>
        object Key { get; }
        /// <summary>
        /// Gets the display text of the entry.
        /// </summary>
        string Text { get; }
    }
}
