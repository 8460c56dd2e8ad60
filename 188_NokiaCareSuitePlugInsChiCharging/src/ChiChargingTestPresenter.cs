using System;
using System.Globalization;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Turns the model's charging events into view text and gives the USB verdict from the last
    /// sampled battery currents.
    /// </summary>
    public class ChiChargingTestPresenter
    {
        private readonly IChiChargingTestView view;
        private readonly IChiChargingTestModel model;
        private int lastNonChargingValue;
        private int lastChargingValue;

        /// <summary>
        /// Points at the field that the next progress values go to, switched by the USB phase.
        /// </summary>
        private Action<int> setLastValue;

        public ChiChargingTestPresenter(IChiChargingTestView view, IChiChargingTestModel model)
        {
            this.view = view;
            this.model = model;
            this.model.ChiTestStateChanged += this.HandleChiStateChanged;
            this.model.ChargingStatusChanged += this.HandleChargingStatusChanged;
            this.model.ErrorOccured += this.HandleErrorOccurred;
        }

        public void Activate()
        {
            this.view.SetWarningVisible(false);
            this.view.SetErrorMessage(string.Empty);
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        public void StartUsbTest()
        {
            this.StartTest(this.model.StartUsbTest);
        }

        public void StartWirelessTest()
        {
            this.StartTest(this.model.StartWirelessTest);
        }

        public void StopTest()
        {
            this.model.StopTest();
            this.view.SetStoppedStates();
        }

        /// <summary>
        /// Reads the battery voltage; a failure is shown as a warning.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Every failure is shown to the user.")]
        public void ReadBatteryLevel()
        {
            this.view.SetWarningVisible(false);
            try
            {
                var batteryStatus = this.model.ReadBatteryStatus();
                this.view.SetBatteryVoltage(string.Format(CultureInfo.InvariantCulture, "{0} mV", batteryStatus.BatteryVoltage));
            }
            catch (Exception e)
            {
                this.HandleErrorOccurred(this, new ChiChargingErrorEventArgs("Cannot read battery level. " + MessageLibrary.ErrorMessage(e)));
            }
        }

        /// <summary>
        /// Starts a test; a start that fails (the product's test access is not authenticated) is
        /// shown as a warning and the test stays stopped.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Every failure is shown to the user.")]
        private void StartTest(Action start)
        {
            this.view.SetWarningVisible(false);
            this.view.ClearStatuses();
            this.view.SetStartedStates();
            try
            {
                start();
            }
            catch (Exception e)
            {
                this.HandleErrorOccurred(this, new ChiChargingErrorEventArgs(MessageLibrary.ErrorMessage(e)));
                this.view.SetStoppedStates();
            }
        }

        private void HandleChargingStatusChanged(object sender, ChiChargingStatusChangedEventArgs e)
        {
            switch (e.ChargingState)
            {
                case ChargingState.UsbCharging:
                    this.setLastValue = value => this.lastChargingValue = value;
                    this.view.SetResults("Charging ON: measuring current");
                    break;
                case ChargingState.UsbNotCharging:
                    this.setLastValue = value => this.lastNonChargingValue = value;
                    this.view.SetResults("\r\nCharging OFF: measuring current");
                    break;
                case ChargingState.Stopped:
                    this.view.SetStoppedStates();
                    break;
                case ChargingState.UsbCompleted:
                    this.view.SetResults(string.Format(
                        CultureInfo.InvariantCulture,
                        "\r\n\r\nResults:\r\nCharging ON: battery current {0}\r\nCharging OFF: battery current {1}\r\n{2}",
                        this.lastChargingValue,
                        this.lastNonChargingValue,
                        ChiChargingResultParser.Parse(this.lastChargingValue, this.lastNonChargingValue)));
                    this.view.SetStoppedStates();
                    break;
                case ChargingState.ChargerNotRecognized:
                    this.view.SetResults("Wireless charger: not detected\r\nFailed");
                    this.view.SetStoppedStates();
                    break;
                case ChargingState.WirelessCompleted:
                    this.view.SetResults(string.Format(
                        CultureInfo.InvariantCulture,
                        "\r\n\r\nResults:\r\nWireless charger: detected\r\nCharging voltage: {0} mV\r\n{1}",
                        e.Value,
                        ChiChargingResultParser.Parse(e.Value)));
                    this.view.SetStoppedStates();
                    break;
                case ChargingState.WirelessCharging:
                    this.view.SetResults("Wireless charger: detected\r\nCharging ON: measuring voltage");
                    break;
                case ChargingState.IncrementProgress:
                    if (this.setLastValue != null)
                    {
                        this.setLastValue(e.Value);
                    }

                    this.view.IncreaseChargingProgress();
                    break;
            }
        }

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                this.view.EnableControls();
                this.view.ClearStatuses();
                this.view.ClearBatteryInformation();
                this.view.SetWarningVisible(false);
            }
            else
            {
                this.model.StopTest();
                this.view.DisableControls();
            }
        }

        private void HandleErrorOccurred(object sender, ChiChargingErrorEventArgs e)
        {
            this.view.SetWarningVisible(true);
            this.view.SetErrorMessage(e.ErrorMessage);
        }
    }
}
