/*
 * Contract the selftest plug-in uses to get its test list, check for local product mode, run
 * chosen tests and store the auto-read preference. Activation comes from IActivatable, while
 * connection changes and per-test progress arrive through the two events.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;


namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    internal interface IPapiSelftestModel : IActivatable
    {
        bool ReadTestsAutomatically { get; }

        event EventHandler<PapiSelftestStateEventArgs> PapiStateChanged;

        event EventHandler<PapiSelftestTestStatusEventArgs> TestStatusChanged;

        List<SelftestInfo> ReadSelfTests();

        bool IsProductInLocalMode();

        void RunTests(List<SelftestInfo> tests);

        void SetReadTestsAutomaticallyPreferences(bool readTestAutomatically);
    }
}
