/*
 * Business-layer contract covering activation, connection and product mode change events, the
 * report sender, and running the memory card test.
 */
using System;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.HardwareTest;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest
{
    public interface IPapiMemoryCardTestModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        IActionReporting ReportSender { get; }

        string RunMemoryCardTest();
    }
}
