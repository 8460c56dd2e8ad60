namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Nokia.CareSuite.PlugIns.PapiSwitchTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.KeyboardTest;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    /// <summary>
    /// Provides asynchronous Watcher for Switch events.
    /// </summary>
    internal class SwitchWatcher
    {
        /// <summary>
        /// Bit mask to read only significant switches bits
        /// </summary>
        private const int SwitchTestBitMask = 0xFFFF;

        /// <summary>
        /// Predefined SwitchWatcher state: watcher is active
        /// </summary>
        private const int Started = 1;

        /// <summary>
        /// Predefined SwitchWatcher state: watcher is stopped
        /// </summary>
        private const int Stopped = -1;

        /// <summary>
        /// Stores current watcher state
        /// </summary>
        private int state;

        /// <summary>
        /// Counts stop requests so a polling loop can tell it belongs to an earlier run
        /// </summary>
        private int generation;

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchWatcher"/> class.
        /// </summary>
        /// <param name="papi">the Papi instance.</param>
        public SwitchWatcher(IPapi papi)
        {
            // Initial SwitchWatcher state
            this.state = Stopped;
            this.Papi = papi;
        }

        /// <summary>
        /// Occurs when [switch state changed].
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "IEnumerable is used instead of array.")]
        public event EventHandler<SwitchStateChangedEventArgs> SwitchStateChanged;

        /// <summary>
        /// Occurs when [error occured].
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether the watcher has started.
        /// </summary>
        /// <value><c>true</c> if the watcher has started; otherwise, <c>false</c>.</value>
        public bool HasStarted
        {
            get
            {
                // CompareExchange with equal value and comparand reads the state atomically
                // without changing it.
                return Interlocked.CompareExchange(ref this.state, Started, Started) == Started;
            }
        }

        /// <summary>
        /// Gets the Papi instance.
        /// </summary>
        /// <value>The Papi instance.</value>
        internal IPapi Papi { get; private set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Read switch ta supported by current product.
        /// </summary>
        /// <returns>collection of <see cref="SwitchTestInfo"/></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "When exception occur it has to be send to upper layers.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Papi instance cannot by null here.")]
        public IEnumerable<SwitchTestInfo> ReadSupportedSwitchTests()
        {
            // On a COM failure the list is returned as filled so far, possibly empty, and the
            // error goes to ErrorOccured instead of being thrown.
            List<SwitchTestInfo> switches = new List<SwitchTestInfo>();

            try
            {
                IProduct product = this.Papi.GetProduct();

                // Get switch test interface
                ISwitchTest switchTest = ((IKeyboardTest)product.KeyboardTest).SwitchTest;
                // The product's SOS support picks both the test type and which bit enum decodes
                // the result below.
                switchTest.TestType = ((IProductDetectionInformation)((IProductDetection)((IProductInformation)product.ProductInformation).ProductDetection).ProductDetectionInformation).IsSosSupported ? 
                    EnumSwitchTestType.Oem40Sos : EnumSwitchTestType.Oem30Nos;

                int supportedSwitches;
                // The return value holds the open or closed bits and the out value holds which
                // switches this product supports, both limited to the low 16 bits by the mask.
                int actualSwitchState = switchTest.ReadValues(SwitchWatcher.SwitchTestBitMask, out supportedSwitches);

                if (switchTest.TestType == EnumSwitchTestType.Oem40Sos)
                { 
                    foreach (SosSwitchBits switchBits in Enum.GetValues(typeof(SosSwitchBits)))
                    {
                        int switchBitAsInt = (int)switchBits;

                        // A switch is listed only when all of its bits are supported, so an enum
                        // value spanning several bits needs every one of them set.
                        if ((supportedSwitches & switchBitAsInt) == switchBitAsInt)
                        {
                            switches.Add(new SwitchTestInfo(switchBits, actualSwitchState));
                        }
                    }
                }
                else
                {
                    foreach (NosSwitchBits switchBits in Enum.GetValues(typeof(NosSwitchBits)))
                    {
                        int switchBitAsInt = (int)switchBits;

                        if ((supportedSwitches & switchBitAsInt) == switchBitAsInt)
                        {
                            switches.Add(new SwitchTestInfo(switchBits, actualSwitchState));
                        }
                    }                    
                }
            }
            catch (COMException coex)
            {
                // Cannot read switch states
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.SwitchTestFailedMessage, coex), this.ErrorOccured);
            }

            return switches;
        }

        /// <summary>
        /// Start reading switch states.
        /// </summary>
        public void StartAsync()
        {
            // Check current state
            bool hasStarted = Interlocked.CompareExchange(ref this.state, Started, Stopped) == Started;
            // Moving from Stopped to Started is atomic, so only one of two concurrent callers gets
            // past this check; the other throws.
            if (hasStarted)
            {
                // If watcher started - throw exception
                throw new InvalidOperationException();
            }

            // The loop runs on a background thread so it never keeps the process alive on exit.
            // Its run is counted here, so a stop that follows at once ends it even before the
            // thread reads anything.
            int runGeneration = Interlocked.CompareExchange(ref this.generation, 0, 0);
            var threadStart = new ThreadStart(() => this.Start(runGeneration));

            // Create thread to read switches asynchronously.
            Thread thread =
                new Thread(threadStart)
                {
                    IsBackground = true, // thread termination is "soft"
                };

            // Start reading switch states
            thread.Start();
        }

        /// <summary>
        /// Stop reading switch states.
        /// </summary>
        public void StopAsync()
        {
            // Clears the flag and ends this run's generation; the loop notices it on its next
            // check, so one more read and event may still follow this call.
            Interlocked.Increment(ref this.generation);
            Interlocked.Exchange(ref this.state, Stopped);
        }
        #endregion Public Methods

        /// <summary>
        /// Start reading switch states.
        /// </summary>
        /// <param name="runGeneration">The stop count when this run was started.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "When exception occur it has to be send to upper layers.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Papi instance cannot by null here.")]
        internal void Start(int runGeneration)
        {
            ISwitchTest switchTest = null;

            // Check if the product is connected
            try
            {
                IProduct product = this.Papi.GetProduct(); 
                if (product == null)
                {
                    // This throw is not a COMException; it is reported by its own catch below.
                    throw new InvalidOperationException();
                }

                // Get switch test interface
                switchTest = ((IKeyboardTest)product.KeyboardTest).SwitchTest;
                // Sets the test type once before looping, although each ReadSupportedSwitchTests
                // call sets it again.
                switchTest.TestType = ((IProductDetectionInformation)((IProductDetection)((IProductInformation)product.ProductInformation).ProductDetection).ProductDetectionInformation).IsSosSupported ? 
                    EnumSwitchTestType.Oem40Sos : EnumSwitchTestType.Oem30Nos;

                // Continue reading until watcher will be stopped
                while (Interlocked.CompareExchange(ref this.state, Started, Started) == Started
                    && runGeneration == Interlocked.CompareExchange(ref this.generation, 0, 0))
                {
                    int bitState;
                    // This read only checks the product still answers; its values are discarded,
                    // and a COM failure here ends the loop through the catch.
                    switchTest.ReadValues(SwitchWatcher.SwitchTestBitMask, out bitState);

                    // Delay between switch reads
                    Thread.Sleep(100);

                    // Read switch TA 
                    IEnumerable<SwitchTestInfo> switches = this.ReadSupportedSwitchTests();

                    // Notify subscribers
                    Utilities.TryHandleEvent(this, new SwitchStateChangedEventArgs(switches), this.SwitchStateChanged);
                }
            }
            catch (COMException coex)
            {
                // Cannot read switch states
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.SwitchTestFailedMessage, coex), this.ErrorOccured);
            }
            catch (InvalidOperationException ioex)
            {
                // Product is not connected
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.SwitchTestFailedMessage, ioex), this.ErrorOccured);
            }
            finally
            {
                if (runGeneration == Interlocked.CompareExchange(ref this.generation, 0, 0))
                {
                    Interlocked.CompareExchange(ref this.state, Stopped, Started);
                }
            }
        }
    }
}
