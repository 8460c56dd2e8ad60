using System;
using System.Windows.Forms;
namespace Nokia.CareSuite.PlugIns.DracoSelftest.ProgressDialog
{
    /// <summary>
    /// Draco selftest progress view public contract
    /// </summary>
    public interface IDracoSelftestProgressView
    {
        /// <summary>
        /// Event is fired when testing is to be started
        /// </summary>
        event EventHandler<StartTestingEventArgs> StartTesting;

        /// <summary>
        /// Progress update method.
        /// </summary>
        /// <param name="current">Current progress.</param>
        /// <param name="max">Range of progress.</param>
        void UpdateProgress(int current, int max);
        /// <summary>
        /// Blocks the caller until the dialog closes, so the tests themselves must run off the
        /// calling thread.
        /// </summary>
        DialogResult ShowDialog();
        /// <summary>
        /// Forces a repaint so progress appears while the UI thread is busy.
        /// </summary>
        void Refresh();
        void Close();
    }
}
