using System.Collections.Generic;
namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    /// <summary>
    /// Public contract for the Draco Selftest view
    /// </summary>
    internal interface IDracoSelftestView
    {
        /// <summary>
        /// Text shown in the overview warning area; it appears only while OverviewWarningVisible is
        /// true.
        /// </summary>
        string OverviewWarningText { get; set; }

        bool OverviewWarningVisible { get; set; }

        /// <summary>
        /// Disables all controls
        /// </summary>
        void DisableAll();

        /// <summary>
        /// Unlike DisableAll, only the buttons are disabled, so other controls stay usable.
        /// </summary>
        void DisableButtons();

        /// <summary>
        /// Enables all controls
        /// </summary>
        void EnableAll();

        /// <summary>
        /// Clears all items in the list
        /// </summary>
        void ClearList();
        /// <summary>
        /// Each test is expected in exactly one of the four groups; any group may be empty.
        /// </summary>
        void ShowResults(ICollection<SelftestInfo> passed, ICollection<SelftestInfo> failed, ICollection<SelftestInfo> notExecuted,ICollection<SelftestInfo> notSupported);

        /// <summary>
        /// Sets the auto read Tests Checkbox
        /// </summary>
        /// <param name="autoRead"></param>
        void SetAutoReadTestsCheckBox(bool autoRead);
        /// <summary>
        /// These panel calls only show or hide areas and do not fill or clear their contents.
        /// </summary>
        void HideReadTestsPanel();
        void HideTestsResultPanels();
        void ShowReadTestsPanel();
        void ShowAvailableTestsPanel();
        void HideAvailableTestsPanel();

        /// <summary>
        /// Fills available selftests panel with extended information
        /// </summary>
        /// <param name="selftestInfoCollection"></param>
        void FillAvailableTestsPanel(ICollection<SelftestInfo> selftestInfoCollection);

        /// <summary>
        /// Re-enables Run All on its own, for use after DisableButtons.
        /// </summary>
        void EnableRunAllButton();
    }
}
