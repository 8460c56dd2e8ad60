/*
 * Connects the view to the model: user actions start, stop or read through the model, and model
 * events update the view. During a USB test, status events switch SetLastValue between the
 * charging-on and charging-off fields, so each field keeps the last current sample of its phase.
 * When the test completes, both values are formatted with the parser's verdict. The wireless test
 * instead uses the value carried by WirelessCompleted. Errors from events and from the direct
 * battery read all end in the same warning display.
 */
using System;
using System.Globalization;
using System.IO;
using Nokia.Chi.Connectivity;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class QuattroChargingTestPresenter
    {
        private readonly IQuattroChargingTestView view;
        private readonly IQuattroChargingTestModel model;
        private ISelectedProduct selectedProduct;
        /// <summary>
        /// Last samples of the two USB phases; they keep their values between runs until
        /// overwritten.
        /// </summary>
        private int lastNonChargingValue;
        private int lastChargingValue;

        public QuattroChargingTestPresenter(IQuattroChargingTestView view, IQuattroChargingTestModel model, ISelectedProduct selectedProduct)
        {
            this.view = view;
            this.model = model;
            this.selectedProduct = selectedProduct;

            this.model.ChiTestStateChanged += HandleChiStateChanged;   
            this.model.ChargingStatusChanged += HandleChargingStatusChanged;
            this.model.ErrorOccurred += HandleErrorOccurred;
        }

        public string ProductType
        {
            get { return selectedProduct.ProductType; }
        }

        /// <summary>
        /// Chooses which field an IncrementProgress value goes into; it is null until the first
        /// UsbCharging or UsbNotCharging event.
        /// </summary>
        private Action<int> SetLastValue { get; set; }

        /// <summary>
        /// The view is reset before the model is activated, because activation immediately raises a
        /// state change that updates the view.
        /// </summary>
        public void Activate()
        {
            view.SetWarningVisible(false);
            view.SetErrorMessage(string.Empty);
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void StartUsbTest()
        {
            PrepareViewForTestStart();
            model.StartUsbTest();
        }

        public void StartWirelessTest()
        {
            PrepareViewForTestStart();
            model.StartWirelessTest();
        }

        /// <summary>
        /// The view is set to stopped right away instead of waiting for the Stopped event from the
        /// worker.
        /// </summary>
        public void StopTest()
        {
            model.StopTest();
            view.SetStoppedStates();
        }

        /// <summary>
        /// Reads battery status synchronously on the caller's thread and shows it as
        /// "&lt;voltage&gt; mV". Each exception type maps to a fixed message without the
        /// exception's details, shown through HandleErrorOccurred with a null sender.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void ReadBatteryLevel()
        {
            view.SetWarningVisible(false);
            
            try
            {
                Chi.Product.Charging.BatteryStatus batteryStatus = model.ReadBatteryStatus();
                string batteryLevel = string.Format(CultureInfo.InvariantCulture, "{0} mV", batteryStatus.BatteryVoltage);

                view.SetBatteryVoltage(batteryLevel);
            }
            catch (ChiDeviceException)
            {
                HandleErrorOccurred(null, new QuattroChargingErrorEventArgs("Phone returned invalid response!"));
            }
            catch (ChiDeviceAuthenticationException)
            {
                HandleErrorOccurred(null, new QuattroChargingErrorEventArgs("Phone requires authentication!"));
            }
            catch (TimeoutException)
            {
                HandleErrorOccurred(null, new QuattroChargingErrorEventArgs("Cannot read battery level. Check the connection and try again."));
            }
            catch (InvalidDataException)
            {
                HandleErrorOccurred(null, new QuattroChargingErrorEventArgs("Cannot read battery level. Check the connection and try again."));
            }
            catch (InvalidOperationException)
            {
                HandleErrorOccurred(null, new QuattroChargingErrorEventArgs("Cannot read battery level. Check the connection and try again."));
            }
            catch (Exception)
            {
                HandleErrorOccurred(null, new QuattroChargingErrorEventArgs("Cannot read battery level. Check the connection and try again."));
            }
        }
      
        private void PrepareViewForTestStart()
        {
            view.SetWarningVisible(false);
            view.ClearStatuses();
            view.SetStartedStates();
        }

        /// <summary>
        /// The checks are independent ifs, but each event carries one state, so at most one branch
        /// runs.
        /// </summary>
        private void HandleChargingStatusChanged(object sender, QuattroChargingStatusChangedEventArgs e)
        {
            if (e.ChargingState == ChargingState.UsbCharging)
            {
                // For example, during the charging-on phase, samples of -480 and then -490 leave
                // lastChargingValue at -490.
                SetLastValue = (value) => lastChargingValue = value;
                view.SetResults("Charging ON: measuring current");
            }

            if (e.ChargingState == ChargingState.UsbNotCharging)
            {
                SetLastValue = (value) => lastNonChargingValue = value;
                view.SetResults("\r\nCharging OFF: measuring current");
            }

            if (e.ChargingState == ChargingState.Stopped)
            {
                view.SetStoppedStates();
            }

            // Uses the last stored sample of each phase. For example, -490 and 120 pass the
            // parser's sign checks and print its success text.
            if (e.ChargingState == ChargingState.UsbCompleted)
            {
                string results = string.Format(
                    CultureInfo.InvariantCulture,
                    "\r\n\r\nResults:\r\nCharging ON: battery current {0}\r\nCharging OFF: battery current {1}\r\n{2}",
                    lastChargingValue,
                    lastNonChargingValue,
                    QuattroChargingResultParser.Parse(lastChargingValue, lastNonChargingValue));

                view.SetResults(results);
                view.SetStoppedStates();
            }

            if (e.ChargingState == ChargingState.ChargerNotRecognized)
            {
                view.SetResults("Wireless charger: not detected\r\nFailed");
                view.SetStoppedStates();
            }

            if (e.ChargingState == ChargingState.WirelessCompleted)
            {
                // The wireless verdict is computed from the event's own value, not from the stored
                // USB fields.
                string results = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "\r\n\r\nResults:\r\nWireless charger: detected\r\nCharging voltage: {0} mV\r\n{1}",
                                    e.Value,
                                    QuattroChargingResultParser.Parse(e.Value));

                view.SetResults(results);
                view.SetStoppedStates();
            }

            if (e.ChargingState == ChargingState.WirelessCharging)
            {
                string wirelessTestBeginningStatus = string.Format(
                    CultureInfo.InvariantCulture,
                    "Wireless charger: detected\r\nCharging ON: measuring voltage");

                view.SetResults(wirelessTestBeginningStatus);
            }

            // Every progress event advances the view's progress. Only the value is stored, and
            // only once a USB phase has set SetLastValue.
            if (e.ChargingState == ChargingState.IncrementProgress)
            {
                if (SetLastValue != null)
                {
                    SetLastValue(e.Value);
                }

                view.IncreaseChargingProgress();
            }
        }

        /// <summary>
        /// Controls are enabled only when the product is both connected and ready. Any other state
        /// stops a running test and disables them.
        /// </summary>
        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            ChiTestState newState = e.NewState;

            if (newState.IsProductConnected && newState.IsReady)
            {
                view.EnableControls();
                view.ClearStatuses();
                view.ClearBatteryInformation();
                view.SetWarningVisible(false);
            }
            else
            {
                model.StopTest();
                view.DisableControls();
            }
        }
     
        /// <summary>
        /// The sender is ignored, which lets ReadBatteryLevel call this directly with null.
        /// </summary>
        private void HandleErrorOccurred(object sender, QuattroChargingErrorEventArgs e)
        {
            view.SetWarningVisible(true);
            view.SetErrorMessage(e.ErrorMessage);
        }
    }
}
