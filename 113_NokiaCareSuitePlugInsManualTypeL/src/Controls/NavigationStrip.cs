/*
 * Shows the current position in a list of entries. The call is moved to the UI thread, then the
 * arrow buttons are enabled by position and the count label is rewritten, which re-centres the
 * label between the buttons.
 */
using System.Globalization;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Navigation strip control.
    /// </summary>
    internal partial class NavigationStrip : INavigationStrip
    {
        #region INavigationStrip Members

        /// <inheritdoc />
        public void UpdatePosition(int index, int total)
        {
            MethodInvoker action = delegate
            {
                UpdatePosition(index, total);
            };

            if (InvokeRequired)
            {
                Invoke(action);
                return;
            }

            // Positions are 1-based: index 1 of 3 turns Previous off and Next on, and shows "1/3".
            PreviousButton.Enabled = index > 1;
            NextButton.Enabled = index < total;
            CountLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0}/{1}", index, total);
        }

        #endregion // INavigationStrip Members
    }
}
