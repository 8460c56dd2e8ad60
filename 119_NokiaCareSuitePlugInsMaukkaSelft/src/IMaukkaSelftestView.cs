using System.Collections.Generic;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
    /// <summary>
    /// Interface for view.
    /// </summary>
    public interface IMaukkaSelftestView
    {
        /// <summary>
        /// Sets the name of the plug-in.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the text for overview label.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header label text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Enables the controls.
        /// </summary>
        /// <param name="enabled">The enabled.</param>
        void EnableControls(bool enabled);

        /// <summary>
        /// Clears the results.
        /// </summary>
        void ClearResults();

        /// <summary>
        /// Adds the result.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="result">The result.</param>
        /// <param name="details">The details.</param>
        /// <param name="selected">if set to <c>true</c> [selected].</param>
        void AddResult(string testName, string result, string details, bool selected);

        /// <summary>
        /// Updates the result.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="result">The result.</param>
        /// <param name="details">The details.</param>
        /// <param name="color">The color.</param>
        void UpdateResult(string testName, string result, string details, Color color);

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        /// <returns>The selected items.</returns>
        IList<bool> SelectedItems();
    }
}
