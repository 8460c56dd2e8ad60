using System;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    /// <summary>
    /// Progress Type
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// Indicates normal progress
        /// </summary>
        Normal,

        /// <summary>
        /// Indicates faulty state
        /// </summary>
        Faulted,

        /// <summary>
        /// Indicates task is completed
        /// </summary>
        Completed
    }
}
