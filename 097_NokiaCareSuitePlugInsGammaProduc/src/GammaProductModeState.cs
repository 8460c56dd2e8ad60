/*
 * Reports which mode the phone is in and switches it between them. Normal mode is detected through
 * the Gamma ISI connection's IsReady flag. Flash mode is detected by scanning for a fastboot
 * device with a Flash helper, which is initialized from fastboot.exe in the application's base
 * directory. Moving to flash mode has a Gamma Mode object, made by the injected factory from the
 * ISI connectivity, enter MTC fastboot, and then waits for the fastboot device. Moving back
 * restarts the device and polls the ISI state until the phone is ready. Gamma events are
 * suppressed during a switch; at other times, readiness changes arrive through the StateChanged
 * subscription and are republished as product-mode state changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.Flash;
using Nokia.Gamma.Mode;
using Flash = Nokia.Gamma.Flash.Flash;

namespace Nokia.CareSuite.PlugIns.GammaProductMode
{
    internal class GammaProductModeState : ProductModeStateBase
    {
        private readonly IGammaIsi gammaIsi;
        private readonly IGammaComponentsFactory gammaComponentsFactory;

        #region Private fields

        /// <summary>
        /// Shared by all instances. QueryCurrentMode can also return ModeUndetermined, which is not
        /// in this list.
        /// </summary>
        private static readonly List<string> AvailableModes =
            new List<string> { Properties.Resources.ModeNormal, Properties.Resources.ModeFlash };

        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gammaIsi">The Gamma instance that interfaces with the phone.</param>
        public GammaProductModeState(IGammaIsi gammaIsi)
            : this(gammaIsi, new GammaComponentsFactory())
        {
        }

        /// <summary>
        /// Internal constructor.
        /// Primarily design for testing.
        /// </summary>
        /// <param name="gammaIsi">The Gamma instance that interfaces with the phone.</param>
        internal GammaProductModeState(IGammaIsi gammaIsi, IGammaComponentsFactory gammaComponentsFactory)
        {
            if (gammaIsi == null)
            {
                throw new ArgumentNullException(@"gammaIsi");
            }

            this.gammaIsi = gammaIsi;
            // The factory is the only source of Mode objects, so whoever supplies it decides how
            // the device is put into fastboot.
            this.gammaComponentsFactory = gammaComponentsFactory;
            
            this.gammaIsi.StateChanged += HandleGammaIsiStateChanged;
        }

        #endregion

        #region Implementation of IProductModeState
        /// <summary>
        /// Returns a collection of the product modes this instance supports
        /// </summary>
        /// <returns>A ReadOnlyCollection of strings instances each
        /// representing a product mode.</returns>
        public override ReadOnlyCollection<string> QueryAvailableProductModes()
        {
            // AsReadOnly wraps the shared list, so callers cannot add or remove modes.
            return AvailableModes.AsReadOnly();
        }

        /// <summary>
        /// Queries the current state this instance cares about.
        /// </summary>
        /// <returns>A string representing the current state.</returns>
        public override string QueryCurrentMode()
        {      
            // Readiness over ISI takes precedence: a ready phone is reported as normal without any
            // fastboot scan.
            if (gammaIsi.IsReady)
            {
                return Properties.Resources.ModeNormal;
            }

            var flash = new Flash();
            flash.Initialize(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
            flash.Progress += (sender, args) => { };

            if (flash.ScanFastbootDevice(0))
            {
                return Properties.Resources.ModeFlash;
            }

            return Properties.Resources.ModeUndetermined;
        }

        /// <summary>
        /// Sets the phone to the supplied mode.
        /// </summary>
        /// <param name="mode">A string containing the designated mode.</param>
        public override void SetCurrentMode(string mode)
        {
            try
            {
                gammaIsi.SuppressEvents();

                var flash = new Flash();
                flash.Initialize(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
                flash.Progress += (sender, args) => { };

                // Only two transitions are handled: from a ready phone to flash, and from a
                // fastboot device found at once to normal. Anything else, including asking for the
                // mode the phone is already in, ends in ArgumentException.
                if (gammaIsi.IsReady && mode == Properties.Resources.ModeFlash)
                {
                    var gammaMode = gammaComponentsFactory.CreateInstanceGammaMode(gammaIsi.GetIsiConnectivity());
                    
                    gammaMode.SetDeviceState(Mode.DeviceState.MtcFastboot); 

                    // The scan here is given 30000 rather than the 0 used in the other scans, so
                    // the device has time to appear after the mode change.
                    if (!flash.ScanFastbootDevice(30000))
                    {
                        throw new TimeoutException("Unable to change the mode");
                    }
                }
                else if (flash.ScanFastbootDevice(0) && mode == Properties.Resources.ModeNormal)
                {
                    flash.Restart();

                    Thread.Sleep(2000); 
                    
                    // With the 2000 ms pause and 30 polls of 1000 ms each, the phone has roughly
                    // 32 seconds to report ready before the TimeoutException.
                    var attempts = 30;

                    do
                    {
                        Thread.Sleep(1000);

                        gammaIsi.UpdateState();
                        
                        if (gammaIsi.IsReady)
                        {
                            break;
                        }
                    } while (--attempts > 0);

                    if (!gammaIsi.IsReady)
                    {
                        throw new TimeoutException("Unable to change the mode");
                    }
                }
                else
                {
                    throw new ArgumentException("Unable to change the mode");
                }
            }
            finally
            {
                // Runs on success and on every exception, so events suppressed at the start are
                // resumed and the state is refreshed in all cases.
                gammaIsi.ResumeEvents();
                gammaIsi.Refresh();
            }            
        }

        /// <summary>
        /// Reports availability unconditionally, whatever the connection state.
        /// </summary>
        public override bool QueryProductModeAvailable()
        {
            return true;
        }

        #endregion

        #region Gamma state event handling

        private void HandleGammaIsiStateChanged(object sender, GammaIsiStateChangedEventArgs e)
        {
            // Only the IsReady flags of the old and new Gamma states are passed on.
            OnProductModeStateChanged(
                new ProductModeStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }

        #endregion
    }
}
