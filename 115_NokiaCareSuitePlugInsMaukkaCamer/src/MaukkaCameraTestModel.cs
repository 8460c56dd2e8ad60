/*
 * Reads camera illumination values from a connected product with one AT command and passes them to
 * a view as rows of area, value and percentage. The view drives it: Activate subscribes to Sirrah
 * state changes and applies the current state at once. Each state change clears the results and
 * enables or disables the controls, and a read request calls ReadIlluminations, which sends the
 * command and parses the reply into rows. Deactivate removes the subscription; calling Activate
 * twice without Deactivate in between would attach the handler twice.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nokia.Sirrah.Connectivity.At;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.Fuse;

namespace Nokia.CareSuite.PlugIns.MaukkaCameraTest
{
    public enum MaukkaTestStatus
    {
        Ok,
        Error
    };

    public class MaukkaCameraTestModel : IActivatable
    {
        /// <summary>
        /// Source of connection state and AT connectivity; assigned once in the constructor and not
        /// null after it.
        /// </summary>
        private Nokia.CareSuite.ProductAdaptation.ISirrahAt sirrahAt;
        private IMaukkaCameraTestView view;

        [System.CLSCompliant(false)]
        public MaukkaCameraTestModel(Nokia.CareSuite.ProductAdaptation.ISirrahAt sirrahAt, IMaukkaCameraTestView view)
        {
            // Both dependencies are checked here so the other methods can use them without null
            // checks.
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

        #region IActivatable methods

        /// <summary>
        /// Activates the plug-in and follows Sirrah state changes.
        /// </summary>
        public void Activate()
        {
            sirrahAt.StateChanged += OnSirrahStateChanged;
            // Passes the current state as both old and new state so the view is set up at once,
            // without waiting for the first change event.
            OnSirrahStateChanged(this, new SirrahStateChangedEventArgs(sirrahAt.GetState(), sirrahAt.GetState()));
        }

        /// <summary>
        /// Deactivates the plug-in.
        /// </summary>
        public void Deactivate()
        {
            sirrahAt.StateChanged -= OnSirrahStateChanged;
        }
        #endregion
        /// <summary>
        /// Reads Maukka camera illumination.
        /// </summary>
        public IList<string[]> ReadIlluminations()
        {
            // Stays empty, not null, when the product is not ready or not connected, or when the
            // reply does not split into exactly ten parts.
            IList<string[]> calibrations = new List<string[]>();
            if (sirrahAt.GetState().IsReady && sirrahAt.GetState().IsProductConnected)
            {
                ISirrahAtConnectivity atConnectivity = sirrahAt.GetAtConnectivity();

                AtMessage atCommand = new AtMessage("AT+ECMFP=2");
                AtMessage atMessage = null;
                bool execute = true;
                try
                {
                    // Waits with a five-second timeout; a FuseException becomes a warning in the
                    // view and parsing is skipped.
                    atMessage = new AtMessage(atConnectivity.SendAndReceive(atCommand, TimeSpan.FromSeconds(5)));
                }
                catch (FuseException fEx)
                {
                    OnErrorOccured("Error occured: " + fEx.InnerException);
                    execute = false;
                }

                // When the send failed or the reply status is not Ok, the else branch fills five
                // placeholder rows with dashes instead.
                if (execute && atMessage.Status == AtStatus.Ok)
                {
                    // Splitting on CR, LF, colon and comma must give exactly ten parts: parts 3 to
                    // 6 become E1 to E4 and part 7 becomes C; any other count adds no rows.
                    string[] items = atMessage.AtCommand.Split(new char[] { '\r', '\n', ':', ',' });
                    if (items.Length == 10)
                    {
                        string[] result = new string[3] { "E1", items[3], "---" };
                        calibrations.Add(result);
                        result = new string[3] { "E2", items[4], "---" };
                        calibrations.Add(result);
                        result = new string[3] { "E3", items[5], "---" };
                        calibrations.Add(result);
                        result = new string[3] { "E4", items[6], "---" };
                        calibrations.Add(result);
                        result = new string[3] { "C", items[7], "---" };
                        calibrations.Add(result);


                        Int32 calc;
                        // C is the divisor for the percentage column; when it is zero or negative
                        // the percentages stay as dashes, which also avoids dividing by zero.
                        Int32 C = Convert.ToInt16(items[7], CultureInfo.InvariantCulture);
                        if (C > 0)
                        {
                            // Integer division truncates: with E1 = 150 and C = 200, 100 * 150 /
                            // 200 gives "75%". Values come from ToInt16, so 100 times any of them
                            // fits in Int32.
                            calc = (100 * Convert.ToInt16(items[3], CultureInfo.InvariantCulture)) / C;
                            calibrations[0][2] = calc.ToString(CultureInfo.InvariantCulture) + "%";
                            calc = (100 * Convert.ToInt16(items[4], CultureInfo.InvariantCulture)) / C;
                            calibrations[1][2] = calc.ToString(CultureInfo.InvariantCulture) + "%";
                            calc = (100 * Convert.ToInt16(items[5], CultureInfo.InvariantCulture)) / C;
                            calibrations[2][2] = calc.ToString(CultureInfo.InvariantCulture) + "%";
                            calc = (100 * Convert.ToInt16(items[6], CultureInfo.InvariantCulture)) / C;
                            calibrations[3][2] = calc.ToString(CultureInfo.InvariantCulture) + "%";
                            // The C row divides C by itself, so it shows "100%" whenever C is
                            // positive.
                            calc = (100 * Convert.ToInt16(items[7], CultureInfo.InvariantCulture)) / C;
                            calibrations[4][2] = calc.ToString(CultureInfo.InvariantCulture) + "%";
                        }
                    }
                }
                else
                {
                    calibrations.Add(new string[3] { "E1", "---", "---" });
                    calibrations.Add(new string[3] { "E2", "---", "---" });
                    calibrations.Add(new string[3] { "E3", "---", "---" });
                    calibrations.Add(new string[3] { "E4", "---", "---" });
                    calibrations.Add(new string[3] { "C", "---", "---" });
                }
            }
            return calibrations;
        }

        /// <summary>
        /// Activates to read camera illumination
        /// </summary>
        public void OnReadIllumination()
        {
            // Clears old rows and disables the read button before the read, then enables it again
            // once the read is done.
            view.SetResults(null);
            view.EnableControls(false);
            IList<string[]> calibrations = ReadIlluminations();
            if (calibrations != null)
            {
                view.SetResults(calibrations);
            }
            else
            {
                OnErrorOccured("Test failed.");
            }
            view.EnableControls(true);
        }

        /// <summary>
        /// Shows the given error message as a warning.
        /// </summary>
        private void OnErrorOccured(String message)
        {
            // The warning stays visible until a state change finds the product connected and
            // ready.
            view.SetWarningVisible(true);
            view.SetWarningText(message);
        }

        /// <summary>
        /// Checks status of Sirrah and sets view state according to it.
        /// </summary>
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            // Every state change clears the results, so rows read before the change are not left
            // on screen.
            view.SetResults(null);
            // Both connected and ready are required; otherwise the read button is disabled and the
            // no-product warning is shown.
            if (args.NewState.IsProductConnected && args.NewState.IsReady)
            {
                view.EnableControls(true);
                view.SetWarningVisible(false);
            }
            else
            {
                view.EnableControls(false);
                view.SetWarningVisible(true);
                view.SetWarningText(Nokia.CareSuite.PlugIns.MaukkaCameraTest.Properties.Resources.NoProductConnected);
            }
        }

    }
}
