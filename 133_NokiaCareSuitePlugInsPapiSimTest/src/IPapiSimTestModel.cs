using System;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.HardwareTest;

namespace Nokia.CareSuite.PlugIns.PapiSimTest
{
    internal interface IPapiSimTestModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;
         IActionReporting ReportSender { get; }

        /// <summary>
        /// Reads the sim status
        /// </summary>
        /// <returns>The status of the SIM in the given slot.</returns>
        string ReadSimStatus(uint slotNumber);
    }
}
