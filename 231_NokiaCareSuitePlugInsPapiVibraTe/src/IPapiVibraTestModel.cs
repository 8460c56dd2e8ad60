using System;

using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    interface IPapiVibraTestModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        IActionReporting ReportSender { get; }

        /// <summary>
        /// Set the vibra intensity
        /// </summary>
        void SetVibraIntensity(EVibraIntensity intensity);

        /// <summary>
        /// Stop the vibra
        /// </summary>
        void StopVibra();

        /// <summary>
        /// Same as StopVibra but without any exception throwing.
        /// </summary>
        void TryToStopVibra();
    }
}
