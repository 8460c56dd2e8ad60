/*
 * Mediates between the battery model and the view. The constructor subscribes to the view's reset
 * click and to every model event, and each handler turns a model outcome into view updates.
 * Activation is only forwarded to the model, so the screen changes only when those events fire.
 * The reset button is disabled while a reset is pending or the device is unusable, and re-enabled
 * by either reset outcome or by fresh status. Status and readiness failures clear the shown values
 * and put a message in the result area.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    internal sealed class PapiDbiBatteryInfoPresenter : IActivatable
    {
        private readonly IPapiDbiBatteryInfoModel model;
        private readonly IPapiDbiBatteryInfoView view;

        /// <summary>
        /// Both arguments are dereferenced at once, so neither may be null. Handlers are attached
        /// here and are not detached anywhere in this class.
        /// </summary>
        public PapiDbiBatteryInfoPresenter(IPapiDbiBatteryInfoView view, IPapiDbiBatteryInfoModel model)
        {
            this.view = view;
            this.model = model;

            this.view.ButtonResetClick += HandleButtonResetClick;

            this.model.BatteryStatusReceived += HandleBatteryStatusReceived;
            this.model.BatteryStatusFailed += HandleBatteryStatusFailed;
            this.model.BatteryCounterReset += HandleBatteryCounterReset;
            this.model.BatteryCounterResetFailed += HandleBatteryCounterResetFailed;
            
            this.model.DeviceNotReady += HandleDeviceNotReady;
            this.model.ConnectionRefreshed += HandleConnectionRefreshed;
            this.model.DeviceDisconnected += HandleDeviceDisconnected;
        }

        /// <summary>
        /// The UI is updated only through the model events subscribed in the constructor, not here.
        /// </summary>
        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Blanks both values, disables reset and empties the grid, but leaves the result area as
        /// it is; callers that need to explain the blank state follow with ShowResult.
        /// </summary>
        private void ClearUI()
        {
            view.SetCurrentCapacity(string.Empty);
            view.SetChargingCycles(string.Empty);
            view.SetResetButtonAccessibility(false);
            view.ClearDataGridViewRows();
        }

        /// <summary>
        /// Re-enables the button that HandleButtonResetClick disabled.
        /// </summary>
        private void HandleBatteryCounterReset(object sender, EventArgs e)
        {
            view.SetResetButtonAccessibility(true);
            ShowResult(
                true,
                Properties.Resources.BatteryReset);
        }

        /// <summary>
        /// The shown values are kept here, unlike after a status failure.
        /// </summary>
        private void HandleBatteryCounterResetFailed(object sender, EventArgs e)
        {
            view.SetResetButtonAccessibility(true);
            ShowResult(
                false,
                Properties.Resources.CouldNotResetBatteryCounters);
        }

        /// <summary>
        /// Clearing first keeps values from an earlier read from appearing next to the error.
        /// </summary>
        private void HandleBatteryStatusFailed(object sender, EventArgs e)
        {
            ClearUI();
            ShowResult(
                false,
                Properties.Resources.NoBatteryInfo);
        }

        /// <summary>
        /// The grid is emptied before new rows are built, so each status replaces the rows and
        /// never appends.
        /// </summary>
        private void HandleBatteryStatusReceived(object sender, BatteryStatusReceivedEventArgs e)
        {
            // For example, a CurrentCapacity of 1200 shows as 1200, then a space and the
            // PowerUnitName resource.
            view.SetCurrentCapacity(
                string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1}", e.BatteryMeasurements.CurrentCapacity, Properties.Resources.PowerUnitName));

            view.SetChargingCycles(e.BatteryMeasurements.ChargingCycles.ToString(System.Globalization.CultureInfo.CurrentCulture));

            view.SetResetButtonAccessibility(true);

            view.ClearDataGridViewRows();

            // With no measurements the grid stays empty and the result area's visibility is left
            // unchanged, so an earlier message can remain.
            if (e.BatteryMeasurements.Count > 0)
            {
                view.SetResultAreaVisibility(false);

                // Rows are collected and then passed to the view in one call.
                var rows = new System.Collections.Generic.List<DataGridViewRow>();
                foreach (Nokia.ProductApi.EnergyManagement.IBatteryMeasurement batteryMeasurement in e.BatteryMeasurements)
                {
                    // Date parts are not zero-padded, so month 5 shows as 5. In the time cell only
                    // minutes are padded, so hour 9, minute 5 shows as 9:05.
                    var row = new DataGridViewRow();

                    // Date cell.
                    row.Cells.Add(
                        new DataGridViewTextBoxCell
                        {
                            Value = string.Format(
                                System.Globalization.CultureInfo.CurrentCulture,
                                "{0}.{1}.{2}",
                                batteryMeasurement.Year,
                                batteryMeasurement.Month,
                                batteryMeasurement.Day)
                        });

                    // Time cell.
                    row.Cells.Add(
                        new DataGridViewTextBoxCell
                        {
                            Value = string.Format(
                                System.Globalization.CultureInfo.CurrentCulture,
                                "{0}:{1:00}",
                                batteryMeasurement.Hour,
                                batteryMeasurement.Minute)
                        });

                    // Capacity cell.
                    row.Cells.Add(
                        new DataGridViewTextBoxCell
                        {
                            Value = string.Format(
                                System.Globalization.CultureInfo.CurrentCulture,
                                "{0} {1}",
                                batteryMeasurement.Capacity,
                                Properties.Resources.PowerUnitName)
                        });

                    // Only charging-cycle measurements get a fourth cell, Info0 with the time
                    // unit. Other types produce three-cell rows.
                    if (batteryMeasurement.MeasurementType == Nokia.ProductApi.EnergyManagement.EnumEmBatteryMeasurementType.ChargingCycle)
                    {
                        // Measured time cell.
                        row.Cells.Add(
                            new DataGridViewTextBoxCell
                            {
                                Value = string.Format(
                                    System.Globalization.CultureInfo.CurrentCulture,
                                    "{0} {1}",
                                    batteryMeasurement.Info0,
                                    Properties.Resources.TimeUnitName)
                            });
                    }

                    rows.Add(row);
                }

                view.AddDataGridViewRows(rows.ToArray());
            }
        }

        /// <summary>
        /// Nothing happens unless the user answers Yes. The button is then disabled and the result
        /// area hidden before the request, and the button stays off until a reset outcome event
        /// re-enables it.
        /// </summary>
        private void HandleButtonResetClick(object sender, EventArgs e)
        {
            if (view.ShowConfirmationDialog(
                Properties.Resources.ResetBatteryCountersMessage,
                Properties.Resources.ResetBatteryCountersTitle,
                MessageBoxButtons.YesNo)
                    == DialogResult.Yes)
            {
                view.SetResetButtonAccessibility(false);
                view.SetResultAreaVisibility(false);

                model.ResetBatteryChargingCounter();
            }
        }

        /// <summary>
        /// Hides any earlier message and leaves the displayed values untouched.
        /// </summary>
        private void HandleConnectionRefreshed(object sender, EventArgs e)
        {
            view.SetResultAreaVisibility(false);
        }

        /// <summary>
        /// Clears without showing a message, unlike HandleDeviceNotReady.
        /// </summary>
        private void HandleDeviceDisconnected(object sender, EventArgs e)
        {
            ClearUI();
        }

        private void HandleDeviceNotReady(object sender, EventArgs e)
        {
            ClearUI();
            ShowResult(
                false,
                Properties.Resources.DeviceNotReady);
        }

        /// <summary>
        /// The area is made visible before its content is set. Every handler that reports an
        /// outcome uses this method.
        /// </summary>
        private void ShowResult(bool success, string message)
        {
            view.SetResultAreaVisibility(true);
            view.SetResult(success, message);
        }
    }
}
