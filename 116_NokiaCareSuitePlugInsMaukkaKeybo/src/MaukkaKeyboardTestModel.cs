/*
 * Runs a keypad test over an AT connection and drives a view with the outcome. Activate subscribes
 * to device state changes and applies the current state at once, and Deactivate removes that
 * subscription. The view's Start and Stop buttons call OnStartTest and OnStopTest. These run
 * StartTest and StopTest to send the switch-on and switch-off commands. They then turn the
 * outcome, or a caught exception, into button states, a result list or a warning.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.PlugIns.MaukkaKeyboardTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Sirrah.Connectivity.At;

namespace Nokia.CareSuite.PlugIns.MaukkaKeyboardTest
{
    /// <summary>
    /// Outcome of StartTest: Ok only when the device is connected, ready and answers the command
    /// with an OK status.
    /// </summary>
    public enum MaukkaTestStatus
    {
        Ok = 0,
        Error
    }

    public class MaukkaKeyboardTestModel : IActivatable
    {
        private ISirrahAt sirrahAt;
        private IMaukkaKeyboardTestView view;

        [CLSCompliant(false)]
        public MaukkaKeyboardTestModel(ISirrahAt sirrahAt, IMaukkaKeyboardTestView view)
        {
            if (sirrahAt == null)
            {
                throw new ArgumentNullException("sirrahAt");
            }
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            this.sirrahAt = sirrahAt;
            this.view = view;
        }

        public void Activate()
        {
            // Each Activate adds one handler, so it is paired with Deactivate.
            this.sirrahAt.StateChanged += this.OnSirrahStateChanged;
            // Calls the handler once with the current state as both old and new, so the view
            // reflects the device now instead of waiting for the next state change.
            this.OnSirrahStateChanged(this, new SirrahStateChangedEventArgs(this.sirrahAt.GetState(), this.sirrahAt.GetState()));
        }

        public void Deactivate()
        {
            this.sirrahAt.StateChanged -= this.OnSirrahStateChanged;
        }

        public MaukkaTestStatus StartTest()
        {
            // If the device is not both connected and ready, nothing is sent and Error is
            // returned.
            if (this.sirrahAt.GetState().IsProductConnected && this.sirrahAt.GetState().IsReady)
            {
                ISirrahAtConnectivity sirrahatConnectivity = this.sirrahAt.GetAtConnectivity();
                AtMessage outputMessage = new AtMessage("AT+ETKPD=1");
                // Waits up to five seconds for the reply; exceptions from the exchange reach the
                // caller, where only InvalidOperationException and TimeoutException are caught.
                AtMessage response = new AtMessage(sirrahatConnectivity.SendAndReceive(outputMessage, TimeSpan.FromSeconds(5)));
                if (response.Status == AtStatus.Ok)
                {
                    return MaukkaTestStatus.Ok;
                }
            }
            return MaukkaTestStatus.Error;
        }

        /// <summary>
        /// Returns null when the device is not ready or the switch-off command is not answered OK;
        /// otherwise returns the key names in the order found, possibly none.
        /// </summary>
        public IList<string> StopTest()
        {
            IList<string> resultList = new List<string>();

            if (this.sirrahAt.GetState().IsProductConnected && this.sirrahAt.GetState().IsReady)
            {
                ISirrahAtConnectivity sirrahatConnectivity = this.sirrahAt.GetAtConnectivity();
                AtMessage outputMessage = new AtMessage("AT+ETKPD=0");
                AtMessage response = new AtMessage(sirrahatConnectivity.SendAndReceive(outputMessage, TimeSpan.FromSeconds(5)));
                if (response.Status == AtStatus.Ok)
                {
                    string receivedText = string.Empty;
                    // Reads up to 30 further messages, appending their text, and stops once the
                    // text so far contains OK or ERROR in any case; after 30 reads it parses
                    // whatever arrived.
                    for (int i = 0; i < 30; i++)
                    {
                        AtMessage resultMessage = new AtMessage(sirrahatConnectivity.Wait());
                        receivedText += resultMessage.AtCommand;

                        if (receivedText.ToUpperInvariant().Contains("OK") || receivedText.ToUpperInvariant().Contains("ERROR"))
                        {
                            break;
                        }
                    }

                    // For example, gathered text "10,22,5\r\nOK\r\n" splits into "10", "22", "5",
                    // "\nOK" and "\n".
                    string[] pressedKeysArray = receivedText.Split(new[] { ',', '\r' });

                    foreach (var keyValue in pressedKeysArray)
                    {
                        // Parsing ends at the first token that is empty, three or more characters
                        // long, or starts with a space or control character; in the example "\nOK"
                        // stops it, giving "*", "SEND" and "5".
                        if (string.IsNullOrEmpty(keyValue) || keyValue.Length >= 3 ||
                            keyValue[0] <= ' ')
                        {
                            break;
                        }

                        // Known codes get readable names; any other short code is listed as it
                        // stands.
                        switch (keyValue)
                        {
                            case "10": resultList.Add("*"); break;
                            case "11": resultList.Add("#"); break;
                            case "20": resultList.Add("SOFT LEFT"); break;
                            case "21": resultList.Add("SOFT RIGHT"); break;
                            case "22": resultList.Add("SEND"); break;
                            case "23": resultList.Add("POWER"); break;
                            case "14": resultList.Add("ARROW UP"); break;
                            case "15": resultList.Add("ARROW DOWN"); break;
                            case "16": resultList.Add("ARROW LEFT"); break;
                            case "17": resultList.Add("ARROW RIGHT"); break;
                            case "18": resultList.Add("SELECT"); break;
                            default: resultList.Add(keyValue); break;
                        }
                    }
                    return resultList;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the warning and old results first; on success only Stop stays enabled, while on
        /// failure the buttons stay as they were.
        /// </summary>
        public void OnStartTest()
        {
            this.view.SetWarningVisible(false);
            this.view.SetResults(null);

            try
            {
                if (this.StartTest() == MaukkaTestStatus.Ok)
                {
                    this.view.EnableStartButton(false);
                    this.view.EnableStopButton(true);
                }
                else
                {
                    this.OnErrorOccured("Test failed.");
                }
            }
            catch (InvalidOperationException exception)
            {
                this.OnErrorOccured("An error occured: " + exception.Message);
            }
            catch (TimeoutException exception)
            {
                this.OnErrorOccured("An operation timeout occured: " + exception.Message);
            }
        }

        /// <summary>
        /// The buttons return to Start-only whether or not results came back, but a caught
        /// exception leaves them unchanged.
        /// </summary>
        public void OnStopTest()
        {
            this.view.SetWarningVisible(false);

            try
            {
                IList<string> resultList = this.StopTest();

                if (resultList != null)
                {
                    this.view.SetResults(resultList);
                }
                else
                {
                    this.OnErrorOccured("Test failed.");
                }
                this.view.EnableStartButton(true);
                this.view.EnableStopButton(false);
            }
            catch (InvalidOperationException exception)
            {
                this.OnErrorOccured("An error occured: " + exception.Message);
            }
            catch (TimeoutException exception)
            {
                this.OnErrorOccured("An operation timeout occured: " + exception.Message);
            }
        }

        private void OnErrorOccured(string message)
        {
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        /// <summary>
        /// Every state change clears the results. When the device is ready, both buttons are
        /// enabled and Stop is then disabled again, leaving only Start. Otherwise both buttons are
        /// disabled and the no-product warning shows.
        /// </summary>
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            this.view.SetResults(null);
            if (args.NewState.IsProductConnected && args.NewState.IsReady)
            {
                this.view.EnableControls(true);
                this.view.EnableStopButton(false);
                this.view.SetWarningVisible(false);
            }
            else
            {
                this.view.EnableControls(false);
                this.view.SetWarningVisible(true);
                this.view.SetWarningText(Resources.NoProductConnected);
            }
        }
    }
}
