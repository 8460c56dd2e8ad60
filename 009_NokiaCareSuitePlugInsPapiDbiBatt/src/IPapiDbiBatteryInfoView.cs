/*
 * Declares what the presenter can drive on screen: capacity and cycle text, the reset button's
 * enabled state, result area visibility, grid rows, a success or failure message, and a
 * confirmation prompt whose DialogResult the caller checks.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    /// <summary>
    /// Same parameters and return type as ShowConfirmationDialog below.
    /// </summary>
    internal delegate DialogResult DialogInvokerEventHandler(string message, string title, MessageBoxButtons buttons);

    internal interface IPapiDbiBatteryInfoView
    {
        event EventHandler ButtonResetClick;

        void SetCurrentCapacity(string capacity);

        void SetChargingCycles(string chargingCycles);

        void SetResetButtonAccessibility(bool enabled);

        void SetResultAreaVisibility(bool visible);

        void AddDataGridViewRows(DataGridViewRow[] rows);

        void ClearDataGridViewRows();

        void SetResult(bool success, string message);

        DialogResult ShowConfirmationDialog(string message, string title, MessageBoxButtons buttons);
    }
}
