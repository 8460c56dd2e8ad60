/*
 * Declares the operations a self-test view exposes: filling and refreshing the test list, enabling
 * or disabling controls, a warning area, a test-details area built line by line, marking the
 * current test by id, and showing a final status.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    public interface IBraretixSelftestView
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
