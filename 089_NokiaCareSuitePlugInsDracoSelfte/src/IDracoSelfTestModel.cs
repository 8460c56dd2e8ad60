using System;
using System.Collections.Generic;
namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    /// <summary>
    /// Public contract for the Draco Selftest Model
    /// </summary>
    internal interface IDracoSelftestModel : IActivatable
    {
        /// <summary>
        /// Event fired when the selftest state changes
        /// </summary>
        event EventHandler<DracoSelftestStateEventArgs> DracoStateChanged;

        /// <summary>
        /// Event fired when test status changes.
        /// </summary>
        event EventHandler<DracoSelftestTestStatusEventArgs> TestStatusChanged;

        /// <summary>
        /// True if tests are read automatically
        /// </summary>
        bool ReadTestsAutomatically { get; }
        /// <summary>
        /// Returns the tests the connected device reports as supported.
        /// </summary>
        List<SelftestInfo> ReadSelfTests();
        bool IsProductInLocalMode();
        /// <summary>
        /// Runs only the given tests; progress and outcome arrive through TestStatusChanged and
        /// DracoStateChanged rather than a return value.
        /// </summary>
        void RunTests(List<SelftestInfo> tests);
        void SetReadTestsAutomaticallyPreferences(bool readTestAutomatically);
        string ReadDetailedResult(int testId);
        /// <summary>
        /// Looks up the friendly name, method, purpose and help text of one test by its Id.
        /// </summary>
        SelftestInfo ReadExtendedSelfTestInfo(int testId);
    }
}
