namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using Exceptions;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.ProductApi.AudioVisual;
    using Nokia.ProductApi.Communication;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// Implements the product provider to access lights test related PAPI services,
    /// </summary>
    public class PapiLightsTestModel : IPapiLightsTestModel, IActivatable
    {
        #region Fields

        private readonly byte[] bytesCameraInfoQuery = { 0, 0, 16, 97, 0, 10, 0, 1, 0, 11, 1, 1, 10, 0, 0, 0 };
        private readonly byte[] bytesTorchOn = { 0, 0, 16, 97, 0, 6, 0, 1, 0, 160, 1, 0 };
        private readonly byte[] bytesTorchOff = { 0, 0, 16, 97, 0, 6, 0, 1, 1, 160, 0, 0 };

        private readonly IPapi papi;
        private readonly IActionReporting reportSender;
        private readonly IPapiProductModeManager productModeManager;

        private IPapiLightsTestView lightView;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiLightsTestModel"/> class.
        /// </summary>
        /// <param name="papi">Access interface to PAPI framework</param>
        /// <param name="view">An <see cref="IPapiLightsTestView"/> implementation.</param>
        /// <param name="reportSender">report sender</param>
        /// <param name="productModeManager">Product mode manager.</param>
        public PapiLightsTestModel(
            IPapi papi,
            IPapiLightsTestView view,
            IActionReporting reportSender,
            IPapiProductModeManager productModeManager)
        {
            this.reportSender = reportSender;
            this.productModeManager = productModeManager;

            this.papi = papi;
            this.lightView = view;
        }

        #region Events

        /// <summary>
        /// Event is raised, if product state is changed.
        /// </summary>
        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the report sender
        /// </summary>
        public IActionReporting ReportSender
        {
            get
            {
                return this.reportSender;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Handlers are attached before the state is read, so a change arriving between the
            // read and the attach is not lost.
            this.papi.StateChanged += this.HandlePapiConnectionStateChanged;
            this.productModeManager.ProductModeChanged += this.ProductModeChanged;

            var papiState = this.papi.GetState();

            // Old and new states are both the current state, so the view is refreshed once as if a
            // change had just happened.
            this.HandlePapiConnectionStateChanged(this.papi, new PapiStateChangedEventArgs(papiState, papiState));
            // A second notification follows, so listeners and the view are updated twice on
            // activation.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(papiState.IsReady, this.Mode()));
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            this.papi.StateChanged -= this.HandlePapiConnectionStateChanged;
            this.productModeManager.ProductModeChanged -= this.ProductModeChanged;
            // Raised after unsubscribing, so listeners get one final state before events stop.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.papi.IsReady, this.Mode()));
        }

        /// <summary>
        /// Fetches the light channels.
        /// </summary>
        /// <returns>
        /// devices available
        /// </returns>
        public string[] GetLightChannels()
        {
            IProduct5 product = (IProduct5)this.papi.GetProduct();
            IAudioVisual3 av = product.AudioVisual;
            IVisualTests7 visual = av.VisualTests;
            ILightControl4 lc = visual.LightControl;
            ILightControlNames names = lc.GetLightNames();
            /* At this point there is maximum of 3 light channels available in any phone. Adding two entries for future usage. */
            string[] results = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

            if (names.Count >= 1)
            {
                results[0] = names[0];
            }

            if (names.Count >= 2)
            {
                results[1] = names[1];
            }

            if (names.Count >= 3)
            {
                results[2] = names[2];
            }

            if (names.Count >= 4)
            {
                results[3] = names[3];
            }

            if (names.Count >= 5)
            {
                results[4] = names[4];
            }

            return results;
        }

        /// <summary>
        /// Fetches the torch state.
        /// </summary>
        /// <returns>
        /// true if torch is on, otherwise false
        /// </returns>
        public bool GetTorch()
        {
            bool isTorchOn;
            IProduct5 product = (IProduct5)this.papi.GetProduct();
            IMessagingInterface2 papiMessaging = product.Communication.Messaging;
            IMessageStream2 messageStream = papiMessaging.CreateMessageStream();
            PhoNetMsg bussMsg = messageStream.CreatePhoNetMsg() as PhoNetMsg;

            // The stream options are reset to zero before each send.
            messageStream.Options = 0;

            byte[] queryData = this.bytesCameraInfoQuery;
            // The fixed query bytes are sent as they stand; the reply is read back on the same
            // stream.
            bussMsg.SetData(0, ref queryData);

            messageStream.Send(bussMsg);

            // The torch state is taken from the single message received after the send.
            PhoNetMsg recvBussMsg = messageStream.Receive() as PhoNetMsg;

            // A reply shorter than 22 bytes has no byte at index 21, so the torch is reported as
            // off.
            if (recvBussMsg.GetMessageLength() < 22)
            {
                isTorchOn = false;
            }
            else if ((recvBussMsg.GetByte(21) & 4) == 4)
            {
                isTorchOn = true;
            }
            else
            {
                isTorchOn = false;
            }

            return isTorchOn;
        }

        /// <summary>
        /// Sets the torch state.
        /// </summary>
        /// <param name="torchOn">if set to <c>true</c> torch will be on.</param>
        public void SetTorch(bool torchOn)
        {
            IProduct5 product = (IProduct5)this.papi.GetProduct();
            IMessagingInterface2 papiMessaging = product.Communication.Messaging;
            IMessageStream2 messageStream = papiMessaging.CreateMessageStream();
            PhoNetMsg bussMessage = messageStream.CreatePhoNetMsg() as PhoNetMsg;

            // Only one message is sent and no reply is read, so it is not confirmed that the torch
            // changed.
            messageStream.Options = 0;

            if (torchOn == true)
            {
                byte[] torchOnData = this.bytesTorchOn;
                bussMessage.SetData(0, ref torchOnData);
            }
            else
            {
                byte[] torchOffData = this.bytesTorchOff;
                bussMessage.SetData(0, ref torchOffData);
            }

            messageStream.Send(bussMessage);
        }

        /// <summary>
        /// Starts the lights test.
        /// </summary>
        /// <param name="target">Target of light test.</param>
        /// <param name="lightIntensity">LightIntensity of test.</param>
        /// <param name="color">Color for test.</param>
        /// <exception cref="PapiException">if something wrong with target device</exception>
        public void StartLightTest(LightTarget target, int lightIntensity, Color color)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (string.IsNullOrEmpty(target.Name))
            {
                throw new ArgumentException("Unknown light test target.", "target");
            }

            // Intensity 0 is allowed; StopLightTest relies on it to switch a light off.
            if (lightIntensity < 0 || lightIntensity > 10000)
            {
                throw new ArgumentException("Invalid light intensity value. Should be between 0 and 10000.", "lightIntensity");
            }

            IProduct5 product = (IProduct5)this.papi.GetProduct();
            IAudioVisual3 service = product.AudioVisual;
            // A cast to IVisualTests9 is needed here, unlike in GetLightChannels, and throws
            // InvalidCastException if the product lacks it.
            ILightControl4 ilightControl = ((IVisualTests9)service.VisualTests).LightControl;

            ILightControlValues2 lightControl = ilightControl.CreateLightControlValues();
            // Cleared so that only the chosen light is part of this request.
            lightControl.Clear();

            lightControl.Add(target.Name, lightIntensity);
            // Color.Empty means no colour is set, so the device keeps its own colour for that
            // light.
            if (color != Color.Empty)
            {
                lightControl.SetRgbForLight(target.Name, color.R, color.G, color.B);
            }

            try
            {
                ilightControl.SetLights(lightControl);
            }
            catch (COMException error)
            {
                // The COM error code is kept on the PapiException; only errors raised by SetLights
                // are wrapped here.
                throw new PapiException(error.Message, error.ErrorCode, error);
            }
        }

        /// <summary>
        /// Stops the lights test.
        /// </summary>
        /// <param name="target">The target.</param>
        public void StopLightTest(LightTarget target)
        {
            // Switching off is a start with zero intensity and no colour, so it goes through the
            // same checks and can throw the same exceptions.
            this.StartLightTest(target, 0, Color.Empty);
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Fires when papi state changes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">State changed event arg.</param>
        private void HandlePapiConnectionStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, this.Mode()));
        }

        /// <summary>Raises the product state changed event.</summary>
        /// <param name="args">The event arguments.</param>
        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            var handler = this.ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }

            // The view is reset only on connect; after a disconnect it keeps its last content.
            if (args.IsConnected)
            {
                // Called after the subscribers have run, so presenter state is set before the view
                // is reset.
                this.lightView.WhatDisplaysAreSupported();
                this.lightView.ClearLightButtons();
                this.lightView.SetLightsToEntryState();
            }
        }

        /// <summary>
        /// Handles a change of the product mode.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">Product mode change event arguments.</param>
        private void ProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.papi.IsReady, this.Mode()));
        }

        /// <summary>
        /// returns the current MODE
        /// </summary>
        /// <returns>The product mode of Phone.</returns>
        private PapiProductMode Mode()
        {
            var mode = PapiProductMode.Unknown;

            try
            {
                mode = this.productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
            }

            return mode;
        }
        #endregion
    }
}
