/*
 * Declares the display operations the keyboard test model calls, so the model depends only on this
 * interface and not on a form.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.MaukkaKeyboardTest
{
    /// <summary>
    /// MaukkaKeyboardTestView implements it and marshals each call to the UI thread.
    /// </summary>
    public interface IMaukkaKeyboardTestView
    {
        void SetPlugInName(string name);
        void SetOverviewText(string text);
        void SetHeaderText(string text);
        void SetWarningVisible(bool visible);
        void SetWarningText(string text);
        void EnableControls(bool enabled);
        void EnableStartButton(bool enabled);
        void EnableStopButton(bool enabled);
        void SetResults(ICollection<string> items);
    }

}
