/*
 * Contract for a modal progress dialog that raises StartTesting, shows current-of-max progress and
 * can be refreshed or closed.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DracoSelftest.ProgressDialog;

namespace Nokia.CareSuite.PlugIns.PapiSelftest.ProgressDialog
{
    public interface IPapiSelftestProgressView
    {
        event EventHandler<StartTestingEventArgs> StartTesting;

        void UpdateProgress(int current, int max);

        DialogResult ShowDialog();

        void Refresh();

        void Close();
    }
}
