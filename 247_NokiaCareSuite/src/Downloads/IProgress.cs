namespace Nokia.CareSuite.Downloads
{
    /// <summary>
    /// Implemented because Portable Class Libraries use .NET 4.0
    /// and in .NET 4.5 the IProgress is in System.
    /// 
    /// Defines a provider for progress updates.
    /// </summary>
    public interface IProgress<in T>
    {
        /// <summary>
        /// Reports a progress update.
        /// </summary>
        /// <param name="value">The value of the updated progress.</param>
        void Report(T value);
    }
}
