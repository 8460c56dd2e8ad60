/*
 * Operations a self-test screen offers for showing the test list, enabling controls, showing a
 * warning, building a test-details text and marking the current test and final status.
 */
using System.Collections.ObjectModel;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public interface IChiSelftestView
    {
        void ClearList();
        void PopulateList(ReadOnlyCollection<SelftestItem> tests);
        void UpdateList();
        void EnableControls();
        void DisableControls();
        void SetWarningVisible(bool visible);
        void SetWarningText(string text);
        void AddTestDetailsHeader(string testDetailsHeader);
        void AddTestDetails(string testDetails, bool attachEmptyNewLine);
        void ClearTestDetails();
        void AddEmptyLineToTestDetails();
        void SetCurrentTest(int testId);
        void ShowFinalStatus();
    }
}
