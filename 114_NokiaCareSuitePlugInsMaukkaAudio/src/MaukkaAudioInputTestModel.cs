namespace Nokia.CareSuite.PlugIns.MaukkaAudioInputTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Nokia.CareSuite.PlugIns.FornaxCommons;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Sirrah.Connectivity.At;

    /// <summary>
    /// Model for the Maukka audio input test.
    /// </summary>
    public class MaukkaAudioInputTestModel : IActivatable
    {
        #region Private fields

        /// <summary>
        /// Sirrah interface.
        /// </summary>
        private ISirrahAt sirrahAt;

        /// <summary>
        /// Maukka audio loopback view.
        /// </summary>
        private IMaukkaAudioInputTestView view;

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MaukkaAudioInputTestModel" /> class.
        /// </summary>
        /// <param name="sirrahAt">Sirrah interface.</param>
        /// <param name="view">Maukka audio loopback view.</param>
        /// <exception cref="System.ArgumentNullException">
        /// sirrahAt is null. -or- view is null.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "0", Justification = "False warning.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "1", Justification = "False warning.")]
        [CLSCompliant(false)]
        public MaukkaAudioInputTestModel(ISirrahAt sirrahAt, IMaukkaAudioInputTestView view)
        {
            // check parameters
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

        #endregion // Constructors

        #region IActivatable methods

        /// <summary>
        /// Activates the audio loopback test.
        /// </summary>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
                Justification = "This class does not implement IDisposable.")]
        public void Activate()
        {
            this.sirrahAt.StateChanged += this.OnSirrahStateChanged;
            this.OnSirrahStateChanged(this, new SirrahStateChangedEventArgs(this.sirrahAt.GetState(), this.sirrahAt.GetState()));
        }

        /// <summary>
        /// Deactivates the audio loopback test.
        /// </summary>
        public void Deactivate()
        {
            this.view.SelectedAudioLoop = MaukkaAudioLoop.LoopbackOff;
            this.OnLoopbackChanged();

            this.sirrahAt.StateChanged -= this.OnSirrahStateChanged;
        }

        #endregion // IActivatable methods

        #region Public methods

        /// <summary>
        /// Sets the audio loopback in the phone.
        /// </summary>
        /// <param name="loop">Loop type to set.</param>
        /// <returns>
        /// Status of setting audio loopback.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Could not connect to requested port. The port wasn't open,
        /// wasn't listening, or some other connectivity problem occurred.
        /// </exception>
        /// <exception cref="System.TimeoutException">
        /// Timeout occured.
        /// </exception>
        public MaukkaTestStatus SetLoopback(MaukkaAudioLoop loop)
        {
            ISirrahAtConnectivity feature = this.sirrahAt.GetAtConnectivity();

            StringBuilder sb = new StringBuilder("AT+EMAUDIO=");

            switch (loop)
            {
                case MaukkaAudioLoop.HeadsetInIhfOut:
                    sb.Append("1");
                    break;
                case MaukkaAudioLoop.HeadsetInEarOut:
                    sb.Append("2");
                    break;
                case MaukkaAudioLoop.PhoneInEarOut:
                    sb.Append("3");
                    break;
                default:
                case MaukkaAudioLoop.LoopbackOff:
                    sb.Append("0");
                    break;
            }

            AtMessage request = new AtMessage(sb.ToString());
            AtMessage response = new AtMessage(feature.SendAndReceive(request, TimeSpan.FromSeconds(5)));

            if (response.AtCommand.ToUpperInvariant().Contains("OK"))
            {
                return MaukkaTestStatus.Ok;
            }
            else
            {
                return MaukkaTestStatus.Error;
            }
        }

        /// <summary>
        /// Reads the earphone status from the phone.
        /// </summary>
        /// <returns>
        /// Earphone status.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Could not connect to requested port. The port wasn't open,
        /// wasn't listening, or some other connectivity problem occurred.
        /// </exception>
        /// <exception cref="System.TimeoutException">
        /// Timeout occured.
        /// </exception>
        [SuppressMessage("Nokia.Globalization", "N1002:DoNotHardcodeAsciiConstants.MustUseUnicode", Justification = "Spec constants")]
        public MaukkaEarphoneStatus ReadEarphoneStatus()
        {
            ISirrahAtConnectivity feature = this.sirrahAt.GetAtConnectivity();

            AtMessage request = new AtMessage("AT+ERPTST");
            AtMessage response = new AtMessage(feature.SendAndReceive(request, TimeSpan.FromSeconds(5)));

            string cmd = response.AtCommand;
            if (cmd.Contains("ERPTST"))
            {
                if (cmd.Contains("0"))
                {
                    return MaukkaEarphoneStatus.PlugOut;
                }
                else if (cmd.Contains("1"))
                {
                    return MaukkaEarphoneStatus.EarphoneIn;
                }
                else if (cmd.Contains("2"))
                {
                    return MaukkaEarphoneStatus.MicrophoneIn;
                }
                else if (cmd.Contains("3"))
                {
                    return MaukkaEarphoneStatus.HookKeyPress;
                }
            }
            return MaukkaEarphoneStatus.PlugOut;
        }

        /// <summary>
        /// Called when audio loop type is changed.
        /// Sets the audio loopback in the phone with currently selected loop type.
        /// </summary>
        public void OnLoopbackChanged()
        {
            if (this.sirrahAt.GetState().IsReady && this.sirrahAt.GetState().IsProductConnected)
            {
                this.view.SetWarningVisible(false);

                // Read the earphone status
                MaukkaEarphoneStatus earphoneStatus;
                try
                {
                    earphoneStatus = this.ReadEarphoneStatus();
                }
                catch (InvalidOperationException ex)
                {
                    this.OnErrorOccured("An error occured: " + ex.Message);
                    return;
                }
                catch (TimeoutException ex)
                {
                    this.OnErrorOccured("An operation timeout occured: " + ex.Message);
                    return;
                }

                if (this.view.SelectedAudioLoop != MaukkaAudioLoop.LoopbackOff
                    && earphoneStatus != MaukkaEarphoneStatus.EarphoneIn
                    && earphoneStatus != MaukkaEarphoneStatus.MicrophoneIn)
                {
                    this.OnErrorOccured("Headset not connected.");
                    return;
                }

                // Set audio loopback
                MaukkaTestStatus testStatus;
                try
                {
                    testStatus = this.SetLoopback(this.view.SelectedAudioLoop);
                }
                catch (InvalidOperationException ex)
                {
                    this.OnErrorOccured("An error occured: " + ex.Message);
                    return;
                }
                catch (TimeoutException ex)
                {
                    this.OnErrorOccured("An operation timeout occured: " + ex.Message);
                    return;
                }

                if (testStatus != MaukkaTestStatus.Ok)
                {
                    this.OnErrorOccured("Setting audio loopback failed.");
                    return;
                }
            }
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// Called when error occured in setting audio loopback.
        /// Components are then set to initial state.
        /// </summary>
        /// <param name="message">Error message.</param>
        private void OnErrorOccured(string message)
        {
            // Set first: selecting loopback off sends it to the phone and hides the warning.
            this.view.SelectedAudioLoop = MaukkaAudioLoop.LoopbackOff;
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        /// <summary>
        /// Called when sirrah state is changed.
        /// </summary>
        /// <param name="sender">Sirrah state object.</param>
        /// <param name="args">Sirrah state change event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "2", Justification = "False warning.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "1", Justification = "False warning.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "0", Justification = "False warning.")]
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            this.view.SelectedAudioLoop = MaukkaAudioLoop.LoopbackOff;

            if (args.NewState.IsProductConnected && args.NewState.IsReady == true)
            {
                this.view.EnableControls(true);
                this.view.SetWarningVisible(false);
            }
            else
            {
                this.view.EnableControls(false);
                this.view.SetWarningVisible(true);
                this.view.SetWarningText(Properties.Resources.NoProductConnected);
            }
        }

        #endregion // Private methods
    }
}
