/*
 * Connects the phone interface, the data package source and the action report sender to the
 * presenter through three events and a small set of commands. Activate subscribes to phone state
 * and data package changes and at once raises ProductChanged with the current readiness and
 * package presence. Deactivate removes both subscriptions and raises it once more. The chosen
 * input is kept in one configuration object that SetInputType updates and StartTestAsync passes to
 * the test runner, so the type must be set before starting. Start and stop each send an action
 * report and add or remove the completion handler around the asynchronous test call.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiAudioInputTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Model implementation for the <see cref="IPapiAudioInputTestModel"/> interface.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal sealed class PapiAudioInputTestModel : IPapiAudioInputTestModel, IActivatable
    {
        private readonly IPapi papi;
        private readonly IActionReporting reportSender;
        private readonly IDataPackage dataPackage;
        private readonly IPapiProductModeManager productModeManager;

        /// <summary>
        /// The single configuration instance handed to every test run; SetInputType changes it in
        /// place.
        /// </summary>
        private AudioInputConfiguration audioInputConfiguration;
        /// <summary>
        /// Created once with the same phone interface, so start and stop always act on the same
        /// test object.
        /// </summary>
        private IAudioTest test;

        /// <summary>
        /// Creates a new instance of <see cref="PapiAudioInputTestModel"/>.
        /// </summary>
        /// <param name="papi">Papi is used to control the phone.</param>
        /// <param name="dataPackage">Used to check whether a data package is
        /// available.</param>
        /// <param name="reportSender">Used to send action reports.</param>
        /// <param name="productModeManager">Used to query the current product mode.</param>
        internal PapiAudioInputTestModel(
            IPapi papi,
            IDataPackage dataPackage,
            IActionReporting reportSender,
            IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.reportSender = reportSender;
            this.productModeManager = productModeManager;
            audioInputConfiguration = new AudioInputConfiguration();
            test = new AudioInputTest(this.papi);
        }

        #region IPapiAudioInputTestModel Members

        /// <summary>
        /// Raised after the current data package has changed.
        /// </summary>
        public event EventHandler<DataPackageChangedEventArgs> DataPackageChanged;

        /// <summary>
        /// Raised after a product change occurs.
        /// </summary>
        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <summary>
        /// Raised after an error has occured.
        /// </summary>
        public event EventHandler<ErrorOccuredEventArgs> ErrorOccured;

        /// <summary>
        /// Performs initialization when the model is about to be used.
        /// </summary>
        public void Activate()
        {
            // The handlers are attached before the state is read, so a change that arrives in
            // between still produces an event after this initial one.
            papi.StateChanged += HandlePapiStateChanged;        
            dataPackage.CurrentDataPackageChanged += HandleCurrentDataPackageChanged;
            // Readiness comes from the phone interface and package presence from a non-null
            // current package. Listeners get this snapshot even if nothing changes later.
            OnProductChanged(new ProductChangedEventArgs(papi.IsReady, dataPackage.CurrentDataPackage != null));
        }

        /// <summary>
        /// Performs cleanup when the model is not needed.
        /// </summary>
        public void Deactivate()
        {
            papi.StateChanged -= HandlePapiStateChanged;            
            dataPackage.CurrentDataPackageChanged -= HandleCurrentDataPackageChanged;
            // Raised after unsubscribing, so listeners get one last snapshot and then no further
            // change events until Activate runs again.
            OnProductChanged(new ProductChangedEventArgs(papi.IsReady, dataPackage.CurrentDataPackage != null));
        }

        /// <summary>
        /// Gets the current product mode.
        /// </summary>
        /// <returns>Returns true if the product mode is test mode.Test mode is said
        /// to be achieved if GetProductMode() is 12.</returns>
        public bool IsProductInTestMode()
        {
            PapiProductMode currentProductmode = PapiProductMode.Unknown;

            // If the mode manager throws InvalidOperationException, the mode stays Unknown and the
            // method returns false; other exceptions reach the caller.
            try
            {
                currentProductmode = productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
            }
            
           return PapiProductMode.Test == currentProductmode;
        }

        /// <summary>
        /// Sets the input type to be used.
        /// </summary>
        /// <param name="type">Type of input.</param>
        public void SetInputType(PhoneAudioIOType type)
        {
            this.audioInputConfiguration.InputType = type;
        }

        /// <summary>
        /// Starts the audio test using selected input type.
        /// </summary>
        public void StartTestAsync()
        {
            // Internal input selects the AudioTestStartedHpInAvOut text, and any other type
            // selects AudioTestStartedAvInHpOut.
            string message = this.audioInputConfiguration.InputType == PhoneAudioIOType.Internal ?
                                                    Resources.AudioTestStartedHpInAvOut :
                                                    Resources.AudioTestStartedAvInHpOut;
            this.reportSender.Send(new ActionReport("AudioInputTest", "Audio Input Test", ActionStatus.Started, message));
            // The handler is attached before the run starts, so a completion raised straight away
            // is not missed.
            this.test.RunTestCompleted += HandleTestCompleted;
            this.test.RunTestAsync(this.audioInputConfiguration);
        }

        /// <summary>
        /// Stops the audio test.
        /// </summary>
        public void StopTestAsync()
        {
            this.reportSender.Send(new ActionReport("AudioInputTest", "Audio Input Test", ActionStatus.Started, Resources.AudioInputTestStoppedByUser));
            // The handler is removed before stopping, so a completion caused by the stop does not
            // reach HandleTestCompleted.
            this.test.RunTestCompleted -= HandleTestCompleted;
            this.test.StopTestAsync();
        }
        #endregion

        /// <summary>
        /// Raises an event when a product change has occured.
        /// </summary>
        /// <param name="args"><see cref="ProductChangedEventArgs"></see></param>
        private void OnProductChanged(ProductChangedEventArgs args)
        {
            // Copying the delegate keeps the null check and the call on the same handler list, so
            // a handler removed by another thread in between cannot lead to a null call.
            EventHandler<ProductChangedEventArgs> handler = ProductChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises an event when a data package has been changed.
        /// </summary>
        /// <param name="args"><see cref="DataPackageChangedEventArgs"></see></param>
        private void OnDataPackageChanged(DataPackageChangedEventArgs args)
        {
            EventHandler<DataPackageChangedEventArgs> handler = DataPackageChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void HandleCurrentDataPackageChanged(
            object sender,
            DataPackageEventArgs e)
        {
            // Package presence is taken from the event's info: null means no package is loaded.
            OnDataPackageChanged(new DataPackageChangedEventArgs(e.DataPackageInfo != null));
        }

        private void HandlePapiStateChanged(
            object sender,
            PapiStateChangedEventArgs e)
        {            
            // Readiness comes from the new state in the event, while package presence is read
            // again from the data package source at that moment.
            OnProductChanged(
                new ProductChangedEventArgs(e.NewState.IsReady, dataPackage.CurrentDataPackage != null));
        }

        private void HandleTestCompleted(object sender, AsyncCompletedEventArgs e)
        {
            this.test.StopTestAsync();
            // When there is an error, a failed action report is sent, the handler is detached and
            // the exception goes to ErrorOccured listeners. Without an error, nothing is reported
            // and the handler stays attached to the test.
            if (e.Error != null)
            {
                this.reportSender.Send(new ActionReport("AudioInputTest", "Audio Input Test", ActionStatus.Failed, Resources.AudioInputTestEndedWithError));
                this.test.RunTestCompleted -= HandleTestCompleted;
                this.OnErrorRaised(new ErrorOccuredEventArgs(e.Error));
            }
        }

        private void OnErrorRaised(ErrorOccuredEventArgs args)
        {
            EventHandler<ErrorOccuredEventArgs> handler = ErrorOccured;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
