/*
 * Contract a selftest view implements so a presenter can drive it. Panels for reading, listing and
 * results are shown or hidden, and all controls are enabled or disabled together. Finished tests
 * are handed over in four groups by outcome. The view also exposes a warning text with its
 * visibility and the state of the auto-read checkbox.
 */
using System.Collections.Generic;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    /// <summary>
    /// Interface for selftest produc specific views.
    /// </summary>
    internal interface IPapiSelftestView
    {
        string OverviewWarningText { get; set; }

        bool OverviewWarningVisible { get; set; }

        void DisableAll();

        void EnableAll();

        void ClearList();

        void ShowResults(ICollection<SelftestInfo> passed, ICollection<SelftestInfo> failed, ICollection<SelftestInfo> notExecuted, ICollection<SelftestInfo> notSupported);

        void SetAutoReadTestsCheckBox(bool autoRead);

        void HideReadTestsPanel();

        void HideTestsResultPanels();

        void ShowReadTestsPanel();

        void ShowAvailableTestsPanel();

        void HideAvailableTestsPanel();

        void FillAvailableTestsPanel(ICollection<SelftestInfo> selftestInfoCollection);

        void EnableRunAllButton();
    }
}
