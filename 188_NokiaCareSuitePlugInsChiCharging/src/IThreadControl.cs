#region Using Directives


#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Interface for threads which are controlled with incrementing counter
    /// </summary>
    public interface IThreadControl
    {
        /// <summary>
        /// Gets or sets the total amount of runs.
        /// </summary>
        /// <value>
        /// The total amount of runs.
        /// </value>
        int TotalAmountOfRuns { get; set; }

        /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        /// <value>
        /// The counter.
        /// </value>
        int Counter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is started.
        /// </summary>
        /// <value>
        /// <c>true</c> if started; otherwise, <c>false</c>.
        /// </value>
        bool Started { get; set; }

        /// <summary>
        /// Gets or sets the sleep time.
        /// </summary>
        /// <value>
        /// The sleep time.
        /// </value>
        int SleepTime { get; set; }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        bool Validate();
    }
}
