using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    /// <summary>
    /// Braretix Display Test interface for the view.
    /// </summary>
    public interface IBraretixDisplayTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the title text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetHeaderText(string text);

        void SetPatternsVisible(Boolean visible);

        void SetWarningVisible(Boolean visible);

        void SetWarningText(String text);

        void SetTestData(PatternTestsData data);

        void SelectedIndex();
    }
}
