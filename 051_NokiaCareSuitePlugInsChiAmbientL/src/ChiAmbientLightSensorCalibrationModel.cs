using System;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// A model for the plug-in.
    /// </summary>
    public class ChiAmbientLightSensorCalibrationModel : IChiAmbientLightSensorCalibrationModel, IActivatable
    {
        /// <summary>
        /// Lower limit of value which is accepted as correct by calibration.
        /// </summary>
        public const decimal CoefficientLimitLow = 0.1m;

        /// <summary>
        /// Upper limit of value which is accepted as correct by calibration.
        /// </summary>
        public const decimal CoefficientLimitHigh = 5.0m;

        /// <summary>
        /// Object representing phone as chi test object.
        /// </summary>
        private readonly IChiTest chiTest;

        /// <summary>
        /// Pelravik label.
        /// </summary>
        private readonly IPelravikLabel pelravikLabel;

        /// <summary>
        /// Connection to Fornax adapter.
        /// </summary>
        private readonly IPapi papi;

        /// <summary>
        /// Action reporting instance used to send information about proceures statuses.
        /// </summary>
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// Ambient light sensor calibration subsystem.
        /// </summary>
        private AmbientLightSensorCalibration alsCalibration;

        /// <summary>
        /// Object that handles connection to superdongle required for authentication of testing session.
        /// </summary>
        private FuseDevicesManager fuseDevicesManager;

        /// <summary>
        /// Initializes a new instance of the ChiAmbientLightSensorCalibrationModel class.
        /// </summary>
        /// <param name="chi">Phone object that communicates with MPS using ISI communication.</param>
        /// <param name="pelravikLabel">Interface that allows to send test results into database.</param>
        /// <param name="papi">Connection to Fornax adapter</param>
        /// <param name="actionReporting">Action reporting instance used to send information about proceures statuses.</param>
        public ChiAmbientLightSensorCalibrationModel(
            IChiTest chi, 
            IPelravikLabel pelravikLabel, 
            IPapi papi,
            IActionReporting actionReporting)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            if (pelravikLabel == null)
            {
                throw new ArgumentNullException("pelravikLabel");
            }

            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.chiTest = chi;
            this.pelravikLabel = pelravikLabel;
            this.papi = papi;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Event occurs when presenter plug-in is started.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Event occurs when presenter plug-in is stopped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Event occurs when any test procedure ends with error.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Event occurs when the list of reference devices changes.
        /// </summary>
        public event EventHandler<ReferenceDevicesChangedEventArgs> ReferenceDevicesLoaded;

        /// <summary>
        /// Event occurs when calibration of the ambient light sensor is finished.
        /// </summary>
        public event EventHandler<CalibrationFinishedEventArgs> CalibrationFinished;

        /// <summary>
        /// Activates the plug-in model.
        /// </summary>
        public void Activate()
        {
            var actualState = chiTest.GetState();
            var eventArgs = new ChiTestStateChangedEventArgs(actualState, actualState);
            chiTest.StateChanged += this.HandleChiStateChanged;
            this.HandleChiStateChanged(chiTest, eventArgs);
        }

        /// <summary>
        /// Deactivates the plug-in model.
        /// </summary>
        public void Deactivate()
        {
            if (alsCalibration != null)
            {
                alsCalibration.Release();
            }

            chiTest.StateChanged -= this.HandleChiStateChanged;
            Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        /// <summary>
        /// Calibrates the device.
        /// </summary>
        /// <param name="connectionId">
        /// The id of the connection to the reference device that 
        /// should be used for calibration.
        /// </param>
        public void CalibrateDevice(string connectionId)
        {                        
           new ThreadingWrapper().QueueAsyncJob(_ =>
           {                                    
                try
                {
                    if (fuseDevicesManager.ReferenceDeviceConnected(connectionId))
                    {
                        var calibrationResult = alsCalibration.Calibrate(
                                            fuseDevicesManager.GetCommunicationConnectionFor(connectionId),
                                            fuseDevicesManager.GetAuthenticationConnectionFor(connectionId));

                        var resultSuccess = calibrationResult.CalibrationCoefficient <= CoefficientLimitHigh && 
                                            calibrationResult.CalibrationCoefficient >= CoefficientLimitLow;
                        var calibrationFailed = resultSuccess ? string.Empty : "(coefficient is outside allowed limits)";
                        
                        Utilities.RaiseEvent(
                            this.CalibrationFinished,
                            this,
                            new CalibrationFinishedEventArgs(
                                calibrationResult.ReferenceValue,
                                calibrationResult.CalibratedValue,
                                calibrationFailed,
                                resultSuccess,
                                calibrationResult.CalibrationCoefficient));
                    }
                    else
                    {
                        Utilities.RaiseEvent(
                            this.ErrorOccured,
                            this,
                            new ErrorEventArgs(Resources.ReferencePhoneNotAvailable));
                    }
                }
                catch (NullReferenceException)
                {
                    Utilities.RaiseEvent(
                        this.ErrorOccured,
                        this,
                        new ErrorEventArgs(Resources.CalibrationFailedDeviceLost));
                }
                catch (InvalidOperationException ioex)
                {
                    Utilities.RaiseEvent(
                        this.ErrorOccured, 
                        this, 
                        new ErrorEventArgs(ioex.Message));
                }
            });
        }

        /// <summary>
        /// Refreshes the reference devices.
        /// </summary>
        public void RefreshReferenceDevices()
        {
            new ThreadingWrapper().QueueAsyncJob(_ =>
            {
                try
                {
                    var devices = fuseDevicesManager.ReadReferenceDevicesFor(alsCalibration.ConnectionId);
                    Utilities.RaiseEvent(
                        this.ReferenceDevicesLoaded,
                        this,
                        new ReferenceDevicesChangedEventArgs(devices));
                }
                catch (InvalidOperationException opException)
                {
                    this.ReportOperationFailed(opException);
                }
            });
        }

        /// <summary>
        /// Handles the chi state changed event when chi change state.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">Event arguments.</param>
        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            if (args.NewState != null && args.NewState.IsReady)
            {
                if (alsCalibration != null)
                {
                    alsCalibration.Release();
                }

                if (fuseDevicesManager == null)
                {
                    fuseDevicesManager = new FuseDevicesManager();
                }

                alsCalibration = new AmbientLightSensorCalibration(
                                chiTest, 
                                pelravikLabel, 
                                new SuperdongleAuthenticator(papi));

                this.SendActionReport(Resources.PluginName, ActionStatus.Started, Resources.PluginStarted);
                Utilities.RaiseEvent(this.PlugInStarted, this, EventArgs.Empty);
                this.RefreshReferenceDevices();
            }
            else
            {
                Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }

        /// <summary>
        /// Sends the action report.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="status">The status.</param>
        /// <param name="message">The message.</param>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            var actionReport = new ActionReport(
                                       Resources.FeatureNameForActionReporting,
                                       action,
                                       status, 
                                       message);

            actionReporting.Send(actionReport);            
        }

        /// <summary>
        /// Throws an event, where it is reported to user.
        /// </summary>
        /// <param name="ex">Exception occured during the operation.</param>
        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(this.ErrorOccured, this, new ErrorEventArgs(Resources.PluginFailedMessage, ex));
        }
    }
}
