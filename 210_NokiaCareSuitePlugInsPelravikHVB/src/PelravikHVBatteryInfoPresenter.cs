/*
 * Binds the view to the model. The constructor subscribes to both model events, while Activate and
 * Deactivate only forward to the model. A read click puts all four fields into a busy Reading
 * state, clears events, then asks the model to read; the completion handler later fills each field
 * from the result by position. Availability changes reset the view and enable or disable the read
 * button.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    internal class PelravikHVBatteryInfoPresenter : IActivatable
    {
        private readonly IPelravikHVBatteryInfoView view;
        private readonly IPelravikHVBatteryInfoModel model;

        public PelravikHVBatteryInfoPresenter(IPelravikHVBatteryInfoView view, IPelravikHVBatteryInfoModel model)
        {
            this.model = model;
            this.view = view;

            // Subscriptions are made once here and never removed, so they outlive Deactivate.
            this.model.ReadHVBatteryInfoCompleted += HandleReadHVBatteryInfoCompleted;
            this.model.HVBatteryInfoAvailableChanged += HandleModelHVBatteryInfoAvailableChanged;
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void HandleReadButtonClick()
        {
            // Busy indicators and placeholder text are set before the read is queued, so they are
            // in place before the completion handler can replace them.
            view.SetAuthenticationSuccessCountVisibleBusyInfoBox(true);
            view.SetAuthenticationFailedCountVisibleBusyInfoBox(true);
            view.SetAuthenticationMaxTriesCountVisibleBusyInfoBox(true);
            view.SetBatteryUidVisibleBusyInfoBox(true);

            view.SetAuthenticationSuccessCountValueLabel(Properties.Resources.Reading);
            view.SetAuthenticationFailedCountValueLabel(Properties.Resources.Reading);
            view.SetAuthenticationMaxTriesCountValueLabel(Properties.Resources.Reading);
            view.SetBatteryUidValueLabel(Properties.Resources.Reading);

            view.ClearEvents();

            model.ReadHighVoltageBatteryInfo();
        }

        private void HandleReadHVBatteryInfoCompleted(object sender, EventArgs.HVBatteryInfoEventArgs e)
        {
            string updatedValue = null;
            // Results are taken by index, 0 success count, 1 failed count, 2 max tries, 3 battery
            // UID, so the model must supply at least four items in that order; an item with an
            // Error shows the can't-read text instead of its Value.
            updatedValue = e.Information[0].Error == null ? e.Information[0].Value : Properties.Resources.CantReadInformation;
            view.SetAuthenticationSuccessCountValueLabel(updatedValue);
            view.SetAuthenticationSuccessCountVisibleBusyInfoBox(false);
            // Warning and exception boxes are set only on failure; a successful item leaves them
            // untouched, and ClearEvents runs before each read.
            if (e.Information[0].Error != null)
            {
                view.SetAuthenticationSuccessCountVisibleWarningInfoBox(true);
                view.SetAuthenticationSuccessCountExceptionInfoBox(e.Information[0].Error);
            }

            updatedValue = e.Information[1].Error == null ? e.Information[1].Value : Properties.Resources.CantReadInformation;
            view.SetAuthenticationFailedCountValueLabel(updatedValue);
            view.SetAuthenticationFailedCountVisibleBusyInfoBox(false);
            if (e.Information[1].Error != null)
            {
                view.SetAuthenticationFailedCountVisibleWarningInfoBox(true);
                view.SetAuthenticationFailedCountExceptionInfoBox(e.Information[1].Error);
            }

            updatedValue = e.Information[2].Error == null ? e.Information[2].Value : Properties.Resources.CantReadInformation;
            view.SetAuthenticationMaxTriesCountValueLabel(updatedValue);
            view.SetAuthenticationMaxTriesCountVisibleBusyInfoBox(false);
            if (e.Information[2].Error != null)
            {
                view.SetAuthenticationMaxTriesCountVisibleWarningInfoBox(true);
                view.SetAuthenticationMaxTriesCountExceptionInfoBox(e.Information[2].Error);
            }

            updatedValue = e.Information[3].Error == null ? e.Information[3].Value : Properties.Resources.CantReadInformation;
            view.SetBatteryUidValueLabel(updatedValue);
            view.SetBatteryUidVisibleBusyInfoBox(false);
            if (e.Information[3].Error != null)
            {
                view.SetBatteryUidVisibleWarningInfoBox(true);
                view.SetBatteryUidExceptionInfoBox(e.Information[3].Error);
            }
        }

        private void HandleModelHVBatteryInfoAvailableChanged(object sender, EventArgs.HVBatteryInfoChangedEventArgs e)
        {
            // This runs on every state notification, including the replay from Activate, so
            // earlier results are cleared even when availability is unchanged.
            view.ClearEvents();
            view.ClearFields();
            view.SetReadButtonState(e.HVBatteryInfoAvailable);
        }
    }
}
