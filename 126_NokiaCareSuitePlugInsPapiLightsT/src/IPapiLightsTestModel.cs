using System.Drawing;
using Nokia.CareSuite.Reporting.ActionReporting;
using System;

namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    /// <summary>
    /// All API functionality required by <see cref="PapiLightsTestPresenter" />
    /// </summary>
    public interface IPapiLightsTestModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;
        
        /// <summary>
        /// Gets the report sender.
        /// </summary>
        /// <value>
        /// The report sender.
        /// </value>
        Nokia.CareSuite.Reporting.ActionReporting.IActionReporting ReportSender { get; }

        /// <summary>
        /// Gets the names of the available light channels.
        /// </summary>
        string[] GetLightChannels();

        /// <summary>
        /// Starts the light test.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="lightIntensity">The light intensity.</param>
        /// <param name="color">The color.</param>
        void StartLightTest(LightTarget target, int lightIntensity, Color color);

        /// <summary>
        /// Stops the light test.
        /// </summary>
        /// <param name="target">The target.</param>
        void StopLightTest(LightTarget target);
        
        /// <summary>
        /// Get camera flash capability
        /// </summary>
        bool GetTorch();

        /// <summary>
        /// Set camera flash on/off
        /// </summary>
        /// <param name="torchOn"> true = ON, false = OFF </param>
        void SetTorch(bool torchOn);
    }
}
