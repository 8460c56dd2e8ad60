namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;
    using System.IO;
    using Nokia.CareSuite.PlugIns.ChiKeyboardTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.Chi.Product.UserInterface;
    using Nokia.Fuse;

    /// <summary>
    /// Keyboard test model: while the product is ready, a background thread runs the product's
    /// keypad test and reports each key event that it reads.
    /// </summary>
    public class ChiKeyboardTestModel : IChiKeyboardTestModel
    {
        private readonly IChiTest chi;
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// The number of the current run; a poll loop runs while its number is current, so a state
        /// change or a deactivation ends it by moving the number on.
        /// </summary>
        private long run;

        [CLSCompliant(false)]
        public ChiKeyboardTestModel(IChiTest chi, IActionReporting actionReporting)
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

        public event EventHandler<EventArgs> PlugInStarted;

        public event EventHandler<ErrorEventArgs> PlugInStopped;

        public event EventHandler<ErrorEventArgs> ErrorOccured;

        public event EventHandler<KeyStatusEventArgs> KeyEventReceived;

        public void Activate()
        {
            var state = chi.GetState();
            chi.StateChanged += HandleChiStateChanged;
            HandleChiStateChanged(chi, new ChiTestStateChangedEventArgs(state, state));
        }

        public void Deactivate()
        {
            chi.StateChanged -= HandleChiStateChanged;
            StopPolling();
            Raise(PlugInStopped, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            StopPolling();
            if (args.NewState != null && args.NewState.IsReady)
            {
                long current = MscorlibWrapper.ReadInterlocked(ref run);
                MscorlibWrapper.StartInBackgroundThread(() => Poll(current));
            }
            else
            {
                Raise(PlugInStopped, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }

        private void StopPolling()
        {
            MscorlibWrapper.ExchangeInterlocked(ref run, MscorlibWrapper.ReadInterlocked(ref run) + 1);
        }

        private void Poll(long current)
        {
            IChiUserInterface userInterface = ChiUserInterface.CreateInstance(chi.GetConnection());
            try
            {
                userInterface.Initialize();
                userInterface.KeypadTestStart();
                Raise(PlugInStarted, EventArgs.Empty);
                SendActionReport(ActionStatus.Succeeded, Resources.KeyboardTestStarted);
                while (MscorlibWrapper.ReadInterlocked(ref run) == current)
                {
                    KeypadResult result = userInterface.KeypadResultRead();
                    for (int i = 0; result.KeypadResultStatus == 0 && result.ScanCode != null && i < result.ScanCode.Length; i++)
                    {
                        Raise(KeyEventReceived, new KeyStatusEventArgs(result.ScanCode[i], result.State[i]));
                    }
                }

                userInterface.KeypadTestStop();
            }
            catch (Exception e) when (e is MessagingException || e is InvalidOperationException || e is InvalidDataException || e is TimeoutException)
            {
                if (MscorlibWrapper.ReadInterlocked(ref run) == current)
                {
                    Raise(ErrorOccured, new ErrorEventArgs(Resources.KeyboardTestFailedMessage, e));
                    SendActionReport(ActionStatus.Failed, Resources.KeyboardTestFailedMessage);
                }
            }
            finally
            {
                userInterface.Release();
            }
        }

        private void SendActionReport(ActionStatus status, string message)
        {
            actionReporting.Send(new ActionReport(Resources.FeatureNameForActionReporting, Resources.KeyboardTest, status, message));
        }

        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
