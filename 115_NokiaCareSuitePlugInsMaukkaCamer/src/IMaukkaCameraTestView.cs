/*
 * Defines the display operations the camera test model calls to show plug-in text, warnings and
 * result rows, and to enable or disable its controls.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.MaukkaCameraTest
{
    public interface IMaukkaCameraTestView
    {
        void SetPlugInName(string name);
        void SetOverviewText(string text);
        void SetHeaderText(string text);
        void SetWarningVisible(bool visible);
        void SetWarningText(string text);
        void EnableControls(bool enabled);
        void SetResults(IList<string[]> items);
    }
}
