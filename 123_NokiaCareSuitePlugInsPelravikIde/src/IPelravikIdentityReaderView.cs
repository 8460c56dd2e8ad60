/*
 * Declares the view that a presenter drives with plain setters: label and result text, button and
 * text box enablement, and warning visibility. All formatting stays outside the view.
 */
namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    using System.ComponentModel;

    /// <summary>
    /// Inheriting ISynchronizeInvoke lets callers check InvokeRequired and marshal setter calls
    /// onto the view's own thread.
    /// </summary>
    public interface IPelravikIdentityReaderView : ISynchronizeInvoke
    {
        void SetPlugInName(string name);
        void SetOverviewText(string text);
        void SetHeaderText(string text);
        void SetWarningText(string text);
        void SetWarningVisible(bool visible);
        void SetIdentityReaderVisible(bool visible);
        void SetPsnLabelText(string text);
        void SetHWIdLabelText(string text);
        void SetImeiLabelText(string text);
        void SetButtonReadText(string text);
        void SetButtonSaveText(string text);
        void SetPsnResultText(string text);
        void SetHWIdResultText(string text);
        void SetImeiResultText(string text);
        void SetButtonReadEnabled(bool enabled);
        void SetButtonSaveEnabled(bool enabled);
        void SetButtonPathEnabled(bool enabled);
        void SetPathLabelText(string text);
        void SetPathText(string text);
        void SetPathTextBoxEnabled(bool enabled);
        /// <summary>
        /// Takes the folder to show first and returns the chosen path as a string, so the caller
        /// decides whether to save it.
        /// </summary>
        string ShowFolderBrowserDialog(string path);
    }
}
