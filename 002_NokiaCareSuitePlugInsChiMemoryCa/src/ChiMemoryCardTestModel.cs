namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ChiMemoryCardTest.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Main model for ChiMemoryCardTest plugin.
    /// </summary>
    public class ChiMemoryCardTestModel : IChiMemoryCardTestModel
    {
        private readonly IActionReporting actionReporting;
        private readonly IChiTest chi;
        private MemoryCard memoryCard;

        /// <summary>
        /// Initializes a new instance of the ChiMemoryCardTestModel class.
        /// </summary>
        /// <param name="chi">CHI containing test IProductAdaptation implementation.</param>
        /// <param name="actionReporting">IActionReporting implementation's member.</param>
        /// <exception cref="ArgumentNullException"><paramref name="chi"/> or
        /// <paramref name="actionReporting"/> is null.</exception>
        [CLSCompliant(false)]
        public ChiMemoryCardTestModel(IChiTest chi, IActionReporting actionReporting)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.chi = chi;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Raised when plugin is activated.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Raised when plugin is deactivated.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Raised when error occurred.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Attaches an event handler to get information about CHI status and prepares memory card if device is ready.
        /// </summary>
        public void Activate()
        {
            // The current state is passed as both old and new state so that one handler serves
            // both the first check and later changes.
            var state = chi.GetState();
            var args = new ChiTestStateChangedEventArgs(state, state);
            // The handler is subscribed before the first call, so a state change that happens
            // during activation is still delivered.
            chi.StateChanged += HandleChiStateChanged;
            HandleChiStateChanged(chi, args);
        }

        /// <summary>
        /// Detaches an event handler to get information about CHI status and releases memory card.
        /// </summary>
        public void Deactivate()
        {
            chi.StateChanged -= HandleChiStateChanged;
            // Deactivation always raises PlugInStopped, even when no memory card was ever created.
            ClearAndReportDeviceDisconnected();
        }       

        /// <summary>
        /// Reads memory card's switch state.
        /// </summary>
        /// <returns>String containing test result.</returns>
        public string ReadSwitchStatus()
        {
            // Throws NullReferenceException when no memory card is prepared, that is before
            // Activate or after the device disconnected.
            var status = memoryCard.ReadMemoryCardSwitchState();

            // A reading that could not be run is reported as a Step, not a failure; any real
            // reading, including NoCard, counts as Success.
            if (status == SwitchStatus.NotExecuted)
            {
                SendActionReport(Resources.ChiMemoryCardSwitchCheck, ActionStatus.Failed, Resources.OperationNotExecuted);
            }
            else
            {
                SendActionReport(Resources.ChiMemoryCardSwitchCheck, ActionStatus.Succeeded, Resources.ReadingSucceded);
            }           
            return PrepareMemoryCardSwitchStatusText(status);
        }

        /// <summary>
        /// Tests inserted memory card.
        /// </summary>
        /// <returns>String containing test result.</returns>
        public string TestMemoryCard()
        {
            var status = memoryCard.TestMemoryCard();

            // A card test that could not be run is reported as a Step; both CardTestSucceeded and
            // CardTestFailed are reported as Success, because the reading itself worked.
            if (status == MemoryCardStatus.CardTestNotExecuted)
            {
                SendActionReport(Resources.ChiMemoryCardTest, ActionStatus.Failed, Resources.OperationNotExecuted);
            }
            else
            {
                SendActionReport(Resources.ChiMemoryCardTest, ActionStatus.Succeeded, Resources.ReadingSucceded);
            }
            return PrepareMemoryCardTestStatusText(status);
        }

        /// <summary>
        /// Prepares text with memory card test execution result.
        /// </summary>
        /// <param name="status">Test execution result code.</param>
        /// <returns>String containing test execution result text.</returns>
        private static string PrepareMemoryCardTestStatusText(MemoryCardStatus status)
        {
            switch (status)
            {
                case MemoryCardStatus.CardTestSucceeded:
                    return Resources.CardTestSucceeded;
                case MemoryCardStatus.CardTestFailed:
                    return Resources.CardTestFailed;
                case MemoryCardStatus.CardTestNotExecuted:
                    return Resources.CardTestNotExecuted;
                default:
                    // Only the three known values are mapped; any other value throws rather than
                    // showing an empty result.
                    throw new ArgumentOutOfRangeException("status", "Unexpected value of MemoryCardStatus");
            }
        }

        /// <summary>
        /// Prepares text with memory card switch execution result.
        /// </summary>
        /// <param name="status">Switch execution result code.</param>
        /// <returns>String containing switch execution result text.</returns>
        private static string PrepareMemoryCardSwitchStatusText(SwitchStatus status)
        {
            switch (status)
            {
                case SwitchStatus.CardPresent:
                    return Resources.CardPresent;
                case SwitchStatus.NoCard:
                    return Resources.NoCard;
                case SwitchStatus.NotExecuted:
                    return Resources.SwitchCheckNotExecuted;
                default:
                    throw new ArgumentOutOfRangeException("status", "Unexpected value of SwitchStatus");
            }
        }

        /// <summary>
        /// Every ready state releases any earlier MemoryCard and creates a new one, while every
        /// state that is not ready releases the card and raises
        /// PlugInStopped.
        /// </summary>
        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            if (args.NewState != null && args.NewState.IsReady)
            {
                if (memoryCard != null)
                {
                    memoryCard.Release();
                    memoryCard = null;
                }
                try
                {
                    memoryCard = new MemoryCard(chi);
                }
                catch (InvalidOperationException ex)
                {
                    SendActionReport(Resources.ChiMemoryCardTest, ActionStatus.Failed, Resources.ChangeProductModeMessage);
                    ReportOperationFailed(ex);
                    return;
                }
                SendActionReport(Resources.ChiMemoryCardTest, ActionStatus.Succeeded, Resources.TestStartedMessage);
                Utilities.RaiseEvent(PlugInStarted, this, EventArgs.Empty);
                return;
            }

            ClearAndReportDeviceDisconnected();
        }

        /// <summary>
        /// Can safely run more than once; the null check makes a second call only raise
        /// PlugInStopped again.
        /// </summary>
        private void ClearAndReportDeviceDisconnected()
        {
            if (memoryCard != null)
            {
                memoryCard.Release();
                memoryCard = null; 
            }                     
            Utilities.RaiseEvent(PlugInStopped, this, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        private void SendActionReport(string action, ActionStatus status, string message)
        {
            actionReporting.Send(new ActionReport(Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(ErrorOccured, this, new ErrorEventArgs(Resources.TestFailedMessage, ex));
        }
    }
}
