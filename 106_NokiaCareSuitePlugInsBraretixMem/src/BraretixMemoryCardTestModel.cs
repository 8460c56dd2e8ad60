/*
 * Tracks whether the connected device is ready and runs two memory card operations against it,
 * turning each result into display text and reporting every outcome. Activate subscribes to the
 * device's state changes and applies the current state at once. A ready state creates a MemoryCard
 * helper and raises PlugInStarted, and any other state drops the helper and raises PlugInStopped.
 * ReadSwitchStatus and TestMemoryCard use that helper and send a success or failure action report.
 * On failure they raise ErrorOccurred and return an empty string instead of throwing.
 */
using System;
using System.Security.Permissions;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Braretix.Product.Connections;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    public class BraretixMemoryCardTestModel : IBraretixMemoryCardTestModel
    {
        private readonly IActionReporting actionReporting; 
        private readonly IBraretixIsi braretix;
        /// <summary>
        /// Null until a ready state is seen, and null again after any non-ready state or
        /// Deactivate; both read methods depend on it.
        /// </summary>
        private MemoryCard memoryCard;
        public BraretixMemoryCardTestModel(IBraretixIsi braretix, IActionReporting actionReporting)
        {
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }
            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.braretix = braretix;
            this.actionReporting = actionReporting;
        }

        public event EventHandler<EventArgs>  PlugInStarted;
        public event EventHandler<ErrorEventArgs> PlugInStopped;
        public event EventHandler<ErrorEventArgs>  ErrorOccurred;

        public void Activate()
        {
            BraretixIsiState currentState = braretix.GetState();
            // The current state is passed as both old and new, so the event handler can be reused
            // to apply the state the device is already in.
            var args = new BraretixIsiStateChangedEventArgs(currentState, currentState);
            // Subscribing before the direct call means a change that arrives right after it is
            // still handled.
            braretix.StateChanged += HandleBraretixStateChanged;
            HandleBraretixStateChanged(braretix, args);
        }
        
        public void Deactivate()
        {
            braretix.StateChanged -= HandleBraretixStateChanged;
            // Raises PlugInStopped even when the device was ready, so the view hides the card
            // panel on deactivation.
            ClearAndReportDeviceDisconnected();
        }
        
        /// <summary>
        /// Returns localized inserted or removed text, or an empty string on any failure. If no
        /// ready state has been seen, the call on the null helper throws, and that lands in the
        /// same catch as any other error.
        /// </summary>
        public string ReadSwitchStatus()
        {
            try
            {
                var status = this.memoryCard.ReadMemoryCardSwitchState(MMCardType.MemoryCardExt);
                this.SendActionReport(Properties.Resources.BraretixMemoryCardSwitchCheck, ActionStatus.Succeeded, Properties.Resources.ReadingSucceded);
                return PrepareMemoryCardSwitchStatusText(status);   
            }
            catch (Exception e)
            {
                this.SendActionReport(Properties.Resources.BraretixMemoryCardSwitchCheck, ActionStatus.Failed, e.Message);
                this.ReportOperationFailed(e);    
            }

            return string.Empty;
        }

        public string TestMemoryCard()
        {
            try
            {
                var status = this.memoryCard.TestMemoryCard(MMCardType.MemoryCardExt);
                this.SendActionReport(Properties.Resources.BraretixMemoryCardTest, ActionStatus.Succeeded, Properties.Resources.ReadingSucceded);
                return PrepareMemoryCardTestStatusText(status);
            }
            catch (Exception e)
            {
                this.SendActionReport(Properties.Resources.BraretixMemoryCardTest, ActionStatus.Failed, e.Message);
                this.ReportOperationFailed(e);
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps the test outcome to resource text. A value outside the two known cases throws, and
        /// TestMemoryCard catches that and reports it as a failure.
        /// </summary>
        private static string PrepareMemoryCardTestStatusText(MemoryCardStatus status)
        {
            switch (status)
            {
                case MemoryCardStatus.CardTestSucceeded:
                    return Properties.Resources.CardTestSucceeded;
                case MemoryCardStatus.CardTestFailed:
                    return Properties.Resources.CardTestFailed;
                default:
                    throw new ArgumentOutOfRangeException("status", "Unexpected value of MemoryCardStatus");
            }
        }

        private static string PrepareMemoryCardSwitchStatusText(CardStatus status)
        {
            switch (status)
            {
                case CardStatus.Inserted:
                    return Properties.Resources.CardInserted;
                case CardStatus.Removed:
                    return Properties.Resources.CardRemoved;
                default:
                    throw new ArgumentOutOfRangeException("status", "Unexpected value of SwitchStatus");
            }
        }

        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args)
        {
            // A null new state counts as not ready. Each ready notification builds a fresh
            // MemoryCard, even if the previous state was already ready.
            if (args.NewState != null && args.NewState.IsReady)
            {
                memoryCard = new MemoryCard(this.braretix);

                this.SendActionReport(Properties.Resources.BraretixMemoryCardTest, ActionStatus.Succeeded, Properties.Resources.TestStartedMessage);
                Utilities.RaiseEvent(this.PlugInStarted, this, EventArgs.Empty);
                return;
            }

            this.ClearAndReportDeviceDisconnected();
        }

        private void ClearAndReportDeviceDisconnected()
        {
            this.memoryCard = null;
            Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage));
        }

        private void SendActionReport(string action, ActionStatus status, string message)
        {
            // Every report carries the feature name, so callers pass only the action, status and
            // message.
            this.actionReporting.Send(new ActionReport(Properties.Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(ex.Message, ex));
        }
    }
}
