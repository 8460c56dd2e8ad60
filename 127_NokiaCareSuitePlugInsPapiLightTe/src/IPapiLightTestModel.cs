/*
 * Contract for the light test model: it raises product and availability change events, exposes the
 * product accessor and report sender, builds test data, and starts or stops tests.
 */
using Nokia.CareSuite.Reporting.ActionReporting;
using System;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    interface IPapiLightTestModel : IActivatable
    {
        event EventHandler<ProductChangedEventArgs> ProductChanged;
        event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        IProductAccessor ProductAccessor { get; }

        IActionReporting ReportSender { get; }

        LightTestsData CreateTestData();

        void StartLightTest(LightTarget lightTarget);

        void StopLightTest(LightTarget lightTarget);

        void StopAllLightTests();
    }
}
