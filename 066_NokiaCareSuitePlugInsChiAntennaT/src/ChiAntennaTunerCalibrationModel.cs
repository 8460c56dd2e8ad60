/*
 * Drives antenna tuner calibration on a connected device and keeps an
 * IChiAntennaTunerCalibrationView in step with the IChiTest connection state. Activate subscribes
 * to state changes and applies the current state at once, which enables or disables the calibrate
 * control and chooses which warning shows. CalibrateAntennaTuner sends one Nta2 block sequence
 * over the test connection and reports PASSED or FAILED in the status label. Authenticate runs
 * SuperdongleAuthenticator and then requests LOCAL device mode. Each device operation creates its
 * own control or Nta2 object and releases it in a finally block, and handled errors become warning
 * text through OnErrorOccured instead of propagating.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Nokia.Chi.Connectivity;
using Nokia.Braretix.Product.DeviceControl;
using Nokia.Chi.Product.DeviceControl;
using Nokia.Chi.Product.Nta2;
using Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;
using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.NtaBlockLibrary;

namespace Nokia.CareSuite.PlugIns.ChiAntennaTunerCalibration
{
    /// <summary>
    /// Keeps no device state between calls; the only shared state is the four collaborators fixed
    /// at construction.
    /// </summary>
    public class ChiAntennaTunerCalibrationModel : IActivatable
    {
        /// <summary>
        /// Gives the device connection and the connected/ready state; its StateChanged event drives
        /// the view while the model is active.
        /// </summary>
        private IChiTest chiTest;
        /// <summary>
        /// Used only to build the SuperdongleAuthenticator in Authenticate.
        /// </summary>
        private IPapi papi;
        /// <summary>
        /// Gives the connection used for authentication, which is separate from the chiTest
        /// connection.
        /// </summary>
        private IPelravikLabel pelravikLabel;

        /// <summary>
        /// Receives every result and state change; the model reads back only the warning text from
        /// it.
        /// </summary>
        private IChiAntennaTunerCalibrationView view;

        /// <summary>
        /// All four arguments are required, and a null one throws ArgumentNullException naming it.
        /// The view is only stored here, so it may be passed before its controls exist.
        /// </summary>
        [CLSCompliant(false)]
        public ChiAntennaTunerCalibrationModel(IChiTest chiTest, IPapi papi, IPelravikLabel pelravikLabel, IChiAntennaTunerCalibrationView view)
        {
            if (chiTest == null)
            {
                throw new ArgumentNullException("chiTest");
            }

            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (pelravikLabel == null)
            {
                throw new ArgumentNullException("pelravikLabel");
            }

            this.chiTest = chiTest;
            this.papi = papi;
            this.view = view;
            this.pelravikLabel = pelravikLabel;
        }

        public void Activate()
        {
            this.chiTest.StateChanged += this.OnChiTestStateChanged;
            // Applies the current state at once, passing it as both old and new state, so the view
            // is correct without waiting for the next StateChanged event.
            this.OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(this.chiTest.GetState(), this.chiTest.GetState())); 
        }

        public void Deactivate()
        {
            // Only unsubscribes; the view keeps whatever state it last showed.
            this.chiTest.StateChanged -= this.OnChiTestStateChanged;
        }

        /// <summary>
        /// Send EnosState LOCAL PC-Studio 2.0 device control request.
        /// </summary>
        /// <returns>SwitchToLocal successful</returns>
        public bool SwitchToLocalMode()
        {
            // Starts true and is set to false only by a handled exception; each of those paths
            // also writes the warning text.
            bool ret = true;
            IChiDeviceControl chiDeviceControl = null;

            try
            {
                chiDeviceControl = ChiDeviceControl.CreateInstance(this.chiTest.GetConnection());
                chiDeviceControl.Initialize();

                // Check current device state and request LOCAL mode, retrying on timeout.
                TimeoutException lastTimeout = null;
                int response = 0;
                // Allows up to three passes. Each pass reads the device state and, unless it is
                // already Local, sends the LOCAL request. A nonzero response ends the loop. Zero,
                // whether returned by the device or set after a timeout, repeats the pass while
                // passes remain.
                int attemptsLeft = 3;
                do
                {
                    try
                    {
                        ChiDeviceControlStatus status = chiDeviceControl.ReadDeviceState();
                        if (status.CurrentState == DeviceMode.Local)
                        {
                            // This return still runs both finally blocks, so the pass is counted
                            // and chiDeviceControl is released.
                            return true; /* if in already LOCAL state then do not switch */
                        }

                        // Send local request.
                        response = chiDeviceControl.ChangeDeviceEnoswState(DeviceMode.Local);
                    }
                    catch (TimeoutException e)
                    {
                        lastTimeout = e;
                        response = 0;
                    }
                    finally
                    {
                        // Decrements on a timeout and on the early return as well, so the loop
                        // runs at most three times.
                        attemptsLeft--;
                    }
                }
                while (response == 0 && attemptsLeft > 0);

                // Check the response status.
                if (response != 0)
                {
                    // A nonzero response is reported as InvalidDataException with the code cast to
                    // ResponseStatus. This exception, and the timeout thrown below, are caught by
                    // the handlers further down, which set ret to false.
                    throw new InvalidDataException(string.Format("Changing mode to LOCAL failed, device responded: {0}", (ResponseStatus)response));
                }

                // This is reached only when the loop ended with response zero. If any pass timed
                // out, the method fails even when a later pass returned zero. Example: timeout,
                // timeout, then zero leaves lastTimeout set, so this throws.
                if (lastTimeout != null)
                {
                    throw new TimeoutException("Changing mode to LOCAL failed, timeout occur", lastTimeout);
                }
            }
            catch (ChiDeviceException)
            {
                ret = false;
                this.OnErrorOccured("Device returned invalid response.");
            }
            catch (ChiDeviceAuthenticationException)
            {
                ret = false;
                this.OnErrorOccured(Properties.Resources.AuthenticationError);
            }
            catch (TargetInvocationException)
            {
                ret = false;
                this.OnErrorOccured("Unable to switch modem to local mode.");
            }
            catch (COMException)
            {
                ret = false;
                this.OnErrorOccured("Unable to switch modem to local mode.");
            }
            catch (InvalidDataException)
            {
                ret = false;
                this.OnErrorOccured("Unable to switch modem to local mode.");
            }
            catch (TimeoutException)
            {
                ret = false;
                this.OnErrorOccured("Unable to switch modem to local mode.");
            }
            finally
            {
                // Release interface.
                if (chiDeviceControl != null)
                {
                    // Runs on success, on failure and on the early Local return alike.
                    chiDeviceControl.Release();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns 1 only when the sequence is answered with status 95 and the later results report
        /// status 0. Every other outcome returns 0, including a caught exception, after which the
        /// error has already been written to the warning.
        /// </summary>
        public int SendRficWriteRequest()
        {
            int ret = 0;
            IChiNta2 nta2 = null;
           
            try
            {
                // The RF subblock and response converters are registered before the converter is
                // passed to Initialize.
                IsiConverter converter = new IsiConverter();
                converter.AddSubblockConverters(ChiNta2RfConversions.s_INta2RfSubblockConverterConverters);
                converter.AddResponseConverters(ChiNta2RfConversions.s_INta2RfResponseSubblocConverters);
                nta2 = ChiNta2.CreateInstance(this.chiTest.GetConnection());
                nta2.Initialize(converter);

                // sequencing
                RfInitRequest init = new RfInitRequest();
                init.Path = RfPath.RfPathOut;
                init.System = RFMode.UMTS;

                RfStopRequest stop = new RfStopRequest();

                RfIcWriteRequest rfIcWrite = new RfIcWriteRequest();
                rfIcWrite.Identifier = 281;
                rfIcWrite.Offset = 0x02;
                rfIcWrite.Data = new System.Collections.Generic.List<ushort> { 0x12 }.ToArray();

                GsmTXAlignRequest gsmTx = new GsmTXAlignRequest();
                gsmTx.RFBand = GsmBand.GSM900;
                gsmTx.Channel = "190";
                gsmTx.ConfigPattern = 0x4;
                gsmTx.Duration = 200;

                // Items are added in the order RfInit, RfIcWrite, GsmTxAlign, RfStop, each under
                // the name given as its first argument.
                BlockSequence rfIcWriteSequence = new BlockSequence();
                rfIcWriteSequence.Items.Add(new BlockItem("RfInit", init));
                rfIcWriteSequence.Items.Add(new BlockItem("RfIcWrite", rfIcWrite));
                rfIcWriteSequence.Items.Add(new BlockItem("GsmTxAlign", gsmTx));
                rfIcWriteSequence.Items.Add(new BlockItem("RfStop", stop));

                // Waits up to 15 seconds for the response to the whole sequence.
                BlockResponse response = nta2.SendSequenceRequest(rfIcWriteSequence, new TimeSpan(0, 0, 15));

                // Any status other than 95 skips the wait for results and leaves ret at 0.
                if (response.Status == 95)
                {
                    // Waits up to 15 more seconds, so one run can wait about 30 seconds in total.
                    BlockResponse rfIcWriteResponse = nta2.WaitForResults(new TimeSpan(0, 0, 15));

                    if (rfIcWriteResponse.Status == 0)
                    {
                        ret = 1;
                    }
                }
            }
            catch (ChiDeviceException e)
            {
                this.OnErrorOccured("Device returned invalid response. " + e.Message);
            }
            catch (ChiDeviceAuthenticationException)
            {
                this.OnErrorOccured(Properties.Resources.AuthenticationError);
            }
            catch (COMException e)
            {
                this.OnErrorOccured(e.Message);
            }
            catch (InvalidDataException e)
            {
                this.OnErrorOccured(e.Message);
            }
            catch (TimeoutException e)
            {
                this.OnErrorOccured(e.Message);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the inner exception. An authentication failure gets the authentication
                // message, any other inner exception gets its own message, and a missing inner
                // exception is reported as no product connected.
                if (e.InnerException != null)
                {
                    if (e.InnerException is ChiDeviceAuthenticationException)
                    {
                        this.OnErrorOccured(Properties.Resources.AuthenticationError);
                    }
                    else
                    {
                        this.OnErrorOccured(e.InnerException.Message);
                    }
                }
                else
                {
                    this.OnErrorOccured(Properties.Resources.NoProductConnected);
                }
            }
            finally
            {
                // Clean up.
                if (nta2 != null)
                {
                    // Once created, the object is released on every path.
                    nta2.Release();
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same flow and return convention as SendRficWriteRequest, but the sequence is
        /// RfInit, RfCalibrationValuesStore, RfStop. Unlike that method, it has no COMException
        /// handler, and every TargetInvocationException is reported as no product connected.
        /// </summary>
        public int SendStoreValuesRequest()
        {
            int ret = 0;
            IChiNta2 nta2 = null;

            try
            {
                IsiConverter converter = new IsiConverter();
                converter.AddSubblockConverters(ChiNta2RfConversions.s_INta2RfSubblockConverterConverters);
                converter.AddResponseConverters(ChiNta2RfConversions.s_INta2RfResponseSubblocConverters);
                nta2 = ChiNta2.CreateInstance(this.chiTest.GetConnection());
                nta2.Initialize(converter);

                // sequencing
                RfInitRequest init = new RfInitRequest();
                init.Path = RfPath.RfPathOut;
                init.System = RFMode.UMTS;

                RfStopRequest stop = new RfStopRequest();

                RfCalibrationValuesStoreRequest calValuesStore = new RfCalibrationValuesStoreRequest();
                calValuesStore.Config = 0x0;

                BlockSequence calValueStoringSequence = new BlockSequence();
                calValueStoringSequence.Items.Add(new BlockItem("RfInit", init));
                calValueStoringSequence.Items.Add(new BlockItem("RfCalibrationValuesStore", calValuesStore));
                calValueStoringSequence.Items.Add(new BlockItem("RfStop", stop));

                BlockResponse response = nta2.SendSequenceRequest(calValueStoringSequence, new TimeSpan(0, 0, 15));

                // As above, only status 95 leads to waiting up to 15 more seconds for the store
                // results.
                if (response.Status == 95)
                {
                    BlockResponse calValuesStoreResponse = nta2.WaitForResults(new TimeSpan(0, 0, 15));

                    if (calValuesStoreResponse.Status == 0)
                    {
                        ret = 1;
                    }
                }
            }
            catch (ChiDeviceException e)
            {
                this.OnErrorOccured("Device returned invalid response. " + e.Message);
            }
            catch (ChiDeviceAuthenticationException)
            {
                this.OnErrorOccured(Properties.Resources.AuthenticationError);
            }
            catch (InvalidDataException e)
            {
                this.OnErrorOccured(e.Message);
            }
            catch (TimeoutException e)
            {
                this.OnErrorOccured(e.Message);
            }
            catch (TargetInvocationException)
            {
                this.OnErrorOccured(Properties.Resources.NoProductConnected);
            }
            finally
            {
                // Clean up.
                if (nta2 != null)
                {
                    nta2.Release();
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs synchronously on the caller's thread and reports only through the view. The button
        /// is disabled while it runs and re-enabled afterwards, whatever the result.
        /// </summary>
        public void CalibrateAntennaTuner()
        {
            // Returns silently when no product is connected or it is not ready;
            // OnChiTestStateChanged has already disabled the controls in that state.
            if (!this.chiTest.IsProductConnected || !this.chiTest.IsReady)
            {
                return;
            }

            this.view.EnableControls(false);

            this.view.SetStatusText("Calibration in progress...", Color.Black);

            if (this.SendRficWriteRequest() == 1)
            {
                this.view.SetStatusText("Calibration PASSED.", Color.DarkGreen);
                // Puts the ProductReset text into the warning. OnChiTestStateChanged then keeps it
                // shown while the device is disconnected instead of replacing it with the
                // no-product message.
                this.OnErrorOccured(Properties.Resources.ProductReset);
                this.view.SetModeChangeTextVisible(true);
            }
            else
            {
                this.view.SetStatusText("Calibration FAILED - cannot write RFIC.", Color.Red);
            }

            this.view.EnableControls(true); // enabled after calibration for user retry.

        }

        /// <summary>
        /// Disables the controls, authenticates over the pelravikLabel connection, then switches to
        /// LOCAL mode. The finally block re-enables the controls on every outcome.
        /// </summary>
        public void Authenticate()
        {
            this.view.EnableControls(false);
            this.view.SetStatusText("Authentication in progress...", Color.Black);
            try
            {
                // An exception here skips SwitchToLocalMode. SwitchToLocalMode reports the device
                // errors it handles through its return value and the warning, not by throwing.
                new SuperdongleAuthenticator(papi).AuthenticateQuattro(pelravikLabel.GetConnection());
                if (this.SwitchToLocalMode())
                {
                    this.view.SetStatusText("Authentication PASSED.", Color.DarkGreen);
                }
                else
                {
                    this.view.SetStatusText("Authentication FAILED - device NOT in LOCAL mode.", Color.Red);
                }
            }
            catch (Exception)
            {
                // An exception of any type is shown only as a generic FAILED status; its message
                // is not displayed.
                this.view.SetStatusText("Authentication FAILED.", Color.Red);
            }
            finally
            {
                this.view.EnableControls(true);
            }
        }

        #region Helpers

        /// <summary>
        /// Shows the message in the warning note. The same text is read back by
        /// OnChiTestStateChanged to decide whether to keep it.
        /// </summary>
        private void OnErrorOccured(string message)
        {
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        /// <summary>
        /// Called by the chiTest event and directly by Activate. The view setters move to the UI
        /// thread themselves.
        /// </summary>
        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            if (args.NewState.IsProductConnected && args.NewState.IsReady)
            {
                this.view.EnableControls(true);
                this.view.SetWarningVisible(false);
                this.view.SetModeChangeTextVisible(false);
            }
            else
            {
                this.view.EnableControls(false);
                // After a passed calibration, this keeps the ProductReset warning and the
                // mode-change text visible while the device reboots. Any other warning is replaced
                // by the no-product message.
                if (!this.view.GetWarningText().Equals(Properties.Resources.ProductReset))
                {
                    this.view.SetWarningVisible(true);
                    this.view.SetWarningText(Properties.Resources.NoProductConnected);
                    this.view.SetModeChangeTextVisible(false);
                }
            }

            // Clears the status label on every state change, including the one Activate applies,
            // so a PASSED or FAILED result disappears when the state changes.
            this.view.SetStatusText(string.Empty, Color.Black);
        }

        #endregion
    }
}
