/*
 * Tracks the connection's readiness and runs battery reads off the caller's path. Activate
 * subscribes to the connection's state changes and immediately replays the current state, so
 * listeners learn availability without waiting for a change; Deactivate unsubscribes.
 * ReadHighVoltageBatteryInfo queues a work item that gathers every item from the connection and
 * raises ReadHVBatteryInfoCompleted with them. ReadInfo wraps individual reads so one failure
 * becomes a traced error plus a default value instead of an exception.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.EventArgs;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Pelravik.Diagnostics;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    internal partial class PelravikHVBatteryInfoModel : IPelravikHVBatteryInfoModel
    {
        private readonly IPelravikNcsd pelravikNcsd;
        private readonly IPelravikComponentsFactory pelravikComponentsFactory;
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Parameterless read of one value, handed to ReadInfo.
        /// </summary>
        private delegate T ReadSingleInfo<T>();

        public PelravikHVBatteryInfoModel(IPelravikNcsd pelravikNcsd, ISystemHelper systemHelper)
        {
            this.pelravikNcsd = pelravikNcsd;

            // The factory is always the concrete PelravikComponentsFactory, not injected like the
            // connection and system helper.
            pelravikComponentsFactory = new PelravikComponentsFactory();
            this.systemHelper = systemHelper;
        }

        public event EventHandler<HVBatteryInfoEventArgs> ReadHVBatteryInfoCompleted;
        public event EventHandler<HVBatteryInfoChangedEventArgs> HVBatteryInfoAvailableChanged;

        public void Activate()
        {
            pelravikNcsd.StateChanged += HandlePelravikNcsdStateChanged;

            // Old and new state are both the current state; the handler reads only NewState, so
            // this reports present availability.
            PelravikNcsdStateChangedEventArgs args = new PelravikNcsdStateChangedEventArgs(pelravikNcsd.GetState(), pelravikNcsd.GetState());
            HandlePelravikNcsdStateChanged(pelravikNcsd, args);
        }

        public void Deactivate()
        {
            pelravikNcsd.StateChanged -= HandlePelravikNcsdStateChanged;
        }

        public void ReadHighVoltageBatteryInfo()
        {
            systemHelper.QueueUserWorkItem((object _) =>
                {
                    ReadHighVoltageBatteryInformation();
                }
            );
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Will be fixed by PST team")]
        private static T ReadInfo<T>(ReadSingleInfo<T> readSingleInfo, out Exception error)
        {
            // Error stays null on success, which tells a real default from a failed read; e.g. a
            // throwing int read returns 0 with error set.
            error = null;

            try
            {
                return readSingleInfo();
            }
            catch (Exception exception)
            {
                Tracer<PelravikHVBatteryInfoModel>.WriteError(exception);
                error = exception;
            }

            return default(T);
        }

        private void ReadHighVoltageBatteryInformation()
        {
            IEnumerable<HVBatteryInfoItem> information = null;
            information = ReadHighVoltageBatteryInformation(pelravikNcsd);

            // Raised from the queued callback, so subscribers run wherever systemHelper executes
            // it, not inside ReadHighVoltageBatteryInfo.
            ReadHVBatteryInfoCompleted(this, new HVBatteryInfoEventArgs(information));
        }

        private void HandlePelravikNcsdStateChanged(object sender, PelravikNcsdStateChangedEventArgs e)
        {
            // Connected but not ready gives false; both must hold.
            OnHVBatteryInfoChanged(new HVBatteryInfoChangedEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
        }

        private void OnHVBatteryInfoChanged(HVBatteryInfoChangedEventArgs e)
        {
            // Copying the delegate first keeps an unsubscribe between the null check and the call
            // from invoking null.
            EventHandler<HVBatteryInfoChangedEventArgs> handler = HVBatteryInfoAvailableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
