namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.KeyboardTest;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    /// <summary>
    /// Manages touchpad Calibration
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TouchpadCalibrator
    {
        /// <summary>
        /// Total Calibration Points Count
        /// </summary>
        public const int CalibrationPointsCount = 3;

        /// <summary>
        /// Running flag
        /// </summary>
        private const int Started = 1;

        /// <summary>
        /// Cancellation requested flag
        /// </summary>
        private const int CancelRequested = 2;

        /// <summary>
        /// Stopped flag
        /// </summary>
        private const int Stopped = 3;

        /// <summary>
        /// Getting touchpad calibration state
        /// </summary>
        private int state;

        /// <summary>
        /// Calibration point touched event
        /// </summary>
        private EventHandler<TouchpadCalibrationEventArgs> calibrationPointTouched;

        /// <summary>
        /// Calibration Completed event
        /// </summary>
        private EventHandler<EventArgs> calibrationCompleted;

        /// <summary>
        /// Error occurred event
        /// </summary>
        private EventHandler<ErrorEventArgs> errorOccured;

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadCalibrator"/> class.
        /// </summary>
        /// <param name="papi">Papi Instance.</param>
        [SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "Constructor needs this set (also able to handle State while stopped)")]
        [CLSCompliant(false)]
        public TouchpadCalibrator(IPapi papi)
        {
            this.state = Stopped;
            this.Papi = papi;
        }

        /// <summary>
        /// Gets event for calibration point touched.
        /// </summary>
        public event EventHandler<TouchpadCalibrationEventArgs> CalibrationPointTouched
        {
            // set is needed to control event accessors for multi threaded performance
            add
            {
                EventHandler<TouchpadCalibrationEventArgs> wasHandler;
                var currentHandler = this.calibrationPointTouched;
                do
                {
                    wasHandler = currentHandler;
                    EventHandler<TouchpadCalibrationEventArgs> newHandler = (EventHandler<TouchpadCalibrationEventArgs>)Delegate.Combine(wasHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.calibrationPointTouched,
                        newHandler,
                        wasHandler);
                }
                while (!ReferenceEquals(currentHandler, wasHandler));
            }

            // set is needed to control event accessors for multi threaded performance
            remove
            {
                EventHandler<TouchpadCalibrationEventArgs> wasHandler;
                var currentHandler = this.calibrationPointTouched;
                do
                {
                    wasHandler = currentHandler;
                    EventHandler<TouchpadCalibrationEventArgs> newHandler = (EventHandler<TouchpadCalibrationEventArgs>)Delegate.Remove(wasHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.calibrationPointTouched,
                        newHandler,
                        wasHandler);
                }
                while (!ReferenceEquals(currentHandler, wasHandler));
            }
        }

        /// <summary>
        /// Gets an event for calibration changed
        /// </summary>
        public event EventHandler<EventArgs> CalibrationCompleted
        {
            // set is needed to control event accessors for multi threaded performance
            add
            {
                EventHandler<EventArgs> wasHandler;
                var currentHandler = this.calibrationCompleted;
                do
                {
                    wasHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(wasHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.calibrationCompleted,
                        newHandler,
                        wasHandler);
                }
                while (!ReferenceEquals(currentHandler, wasHandler));
            }

            // set is needed to control event accessors for multi threaded performance
            remove
            {
                EventHandler<EventArgs> wasHandler;
                var currentHandler = this.calibrationCompleted;
                do
                {
                    wasHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(wasHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.calibrationCompleted,
                        newHandler,
                        wasHandler);
                }
                while (!ReferenceEquals(currentHandler, wasHandler));
            }
        }

        /// <summary>
        /// Gets an event for error Occurred
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured
        {
            // set is needed to control event accessors for multi threaded performance
            add
            {
                EventHandler<ErrorEventArgs> wasHandler;
                var currentHandler = this.errorOccured;
                do
                {
                    wasHandler = currentHandler;
                    EventHandler<ErrorEventArgs> newHandler = (EventHandler<ErrorEventArgs>)Delegate.Combine(wasHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.errorOccured,
                        newHandler,
                        wasHandler);
                }
                while (!ReferenceEquals(currentHandler, wasHandler));
            }

            // set is needed to control event accessors for multi threaded performance
            remove
            {
                EventHandler<ErrorEventArgs> wasHandler;
                var currentHandler = this.errorOccured;
                do
                {
                    wasHandler = currentHandler;
                    EventHandler<ErrorEventArgs> newHandler = (EventHandler<ErrorEventArgs>)Delegate.Remove(wasHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.errorOccured,
                        newHandler,
                        wasHandler);
                }
                while (!ReferenceEquals(currentHandler, wasHandler));
            }
        }

        /// <summary>
        /// Gets a value to identify whether thread is started or not
        /// </summary>
        public bool HasStarted
        {
        // thread read, lazy implementation does not use use volatile read, interlocked read simple satisfies this need
            get { return System.Threading.Interlocked.CompareExchange(ref this.state, Started, Started) == Started; }
        }

        /// <summary>
        /// Gets a value to identify the state of the app
        /// </summary>
        public int State
        {
            get { return this.state; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether PAPI or ProductAdaptation manager.
        /// </summary>
        [CLSCompliant(false)]
        public IPapi Papi { get; private set; }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void StartAsync()
        {
            Thread thread = new Thread(this.Start) { IsBackground = true };
            thread.Start();
        }

        internal void Stop()
        {
            // cancel and let background thread finish its job
            System.Threading.Interlocked.CompareExchange(ref this.state, CancelRequested, Started);
        }

        internal void Start()
        {
            int wasState = System.Threading.Interlocked.CompareExchange(ref this.state, Started, Stopped);
            if (wasState == Started)
            {
                return;
            }

            if (wasState == CancelRequested)
            {
                uint spinCounter = 0;
                while (true)
                {
                    // wait until thread has truely stopped
                    int currentState = System.Threading.Interlocked.CompareExchange(ref this.state, Started, Stopped);
                    if (currentState == Stopped)
                    {
                        break;
                    }

                    // specific wait behavior: only if we were running (not stopped) before then we will wait and let the last thread finish (only start if stopped)
                    if (wasState == CancelRequested && currentState == Started)
                    {
                        return;
                    }

                    if (Environment.ProcessorCount == 1 || (++spinCounter % 100) == 0)
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        Thread.SpinWait(20);
                    }
                }
            }

            this.StartTest();
        }

        /// <summary>
        /// Checking whether Pen pressed state is different in both results
        /// </summary>
        /// <param name="touchpadItem">Current Touchpad Item</param>
        /// <param name="resultFullValue">New Touchpad Value</param>
        /// <param name="lastResultFullValue">Old Touchpad Value</param>
        /// <returns>True if Pen pressed is state is different in results Else false</returns>
        private static bool IsPenPressedStateResultsDiffer(ITouchpadItem touchpadItem, string resultFullValue, string lastResultFullValue)
        {
            return touchpadItem.PenState == EnumTouchpadTestPenState.EnumTouchpadTestPenStateDown && resultFullValue != lastResultFullValue;
        }

        /// <summary>
        /// Create Or Update CalibrationData Set Coordinates any of the Coordinates like X1,Y1 or X2,Y2 or X3,Y3
        /// </summary>
        /// <param name="item">Current Touchpad Item</param>
        /// <param name="calibrationPointNumber">Calibration Point Number</param>
        /// <param name="calibrationData">Touchpad Calibration Data</param>
        private static void CreateCalibrationDataSetCoordinates(ITouchpadItem item, int calibrationPointNumber, ITouchpadCalibrationData calibrationData)
        {
            switch (calibrationPointNumber)
            {
                case 1:
                    calibrationData.XCoordinate1 = item.CoordinateX;
                    calibrationData.YCoordinate1 = item.CoordinateY;
                    break;
                case 2:
                    calibrationData.XCoordinate2 = item.CoordinateX;
                    calibrationData.YCoordinate2 = item.CoordinateY;
                    break;
                case 3:
                    calibrationData.XCoordinate3 = item.CoordinateX;
                    calibrationData.YCoordinate3 = item.CoordinateY;
                    break;
            }
        }

        /// <summary>
        /// Wait for start calibration
        /// </summary>
        private void StartTest()
        {
            try
            {
                IProduct5 papiProduct = (IProduct5)this.Papi.GetProduct();
                ITouchpadTest2 touchpadTest = papiProduct.KeyboardTest.TouchpadTest;

                // Start test with selected type.
                touchpadTest.TestType = ((IProductDetectionInformation)papiProduct.ProductInformation.ProductDetection.ProductDetectionInformation).IsSosSupported ? EnumTouchpadTestType.ETouchpadTestTypeSOS : EnumTouchpadTestType.ETouchpadTestTypeNormal;

                try
                {
                    touchpadTest.Start();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchpadTest.Stop();
                    touchpadTest.Start();
                }

                touchpadTest.ResetCalibrationData();
                TouchpadCalibrationData calibrationData = touchpadTest.CreateCalibrationData();

                // Identify Currently pressed coordinates, So that we can identify the currently pressed coordinates are same as last one
                string lastResultFullValue = string.Empty;
                foreach (ITouchpadItem item in touchpadTest.GetResults())
                {
                    lastResultFullValue = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", item.CoordinateX, item.CoordinateY, item.PenState);
                    break;
                }

                int coordinationFinishCounter = 0;
                while (Interlocked.CompareExchange(ref this.state, Started, Started) == Started)
                {
                    Thread.Sleep(10);

                    // Read the current touch results
                    ITouchpadItems resultItems = touchpadTest.GetResults();

                    ITouchpadItem item = null;
                    foreach (ITouchpadItem result in resultItems)
                    {
                        item = result;
                        break;
                    }

                    if (item == null)
                    {
                        continue;
                    }

                    string resultFullValue = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", item.CoordinateX, item.CoordinateY, item.PenState);

                    // compare whether pen state is different in 2 results
                    if (!IsPenPressedStateResultsDiffer(item, resultFullValue, lastResultFullValue))
                    {
                        continue;
                    }

                    lastResultFullValue = resultFullValue;
                    coordinationFinishCounter++;

                    CreateCalibrationDataSetCoordinates(item, coordinationFinishCounter, calibrationData);

                    // Breaks the loop if we reach the Touchpad Calibration Points Count 3 times.
                    this.calibrationPointTouched.Invoke(this, new TouchpadCalibrationEventArgs(coordinationFinishCounter));
                    if (coordinationFinishCounter >= CalibrationPointsCount)
                    {
                        // Stop touchpad test.
                        touchpadTest.Stop();
                        break;
                    }
                }

                // Make sure touchpad test is properly stopped.
                if (coordinationFinishCounter < CalibrationPointsCount)
                {
                    touchpadTest.Stop();
                }

                if (Thread.VolatileRead(ref this.state) == CancelRequested)
                {
                    Interlocked.Exchange(ref this.state, Stopped);
                    return;
                }

                this.Save(calibrationData);

                Interlocked.Exchange(ref this.state, Stopped);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadCalibrationFailedMessage, e), this.errorOccured);
                Interlocked.Exchange(ref this.state, Stopped);
            }
        }

        /// <summary>
        /// Save the calibration Data
        /// </summary>
        /// <param name="calibrationData">To Calibrate the touchpad with vaues</param>
        private void Save(TouchpadCalibrationData calibrationData)
        {
            // Write the touchpad Calibration Data
            IProduct5 papiProduct = (IProduct5)this.Papi.GetProduct();
            if (papiProduct == null || calibrationData == null)
            {
                throw new InvalidOperationException();
            }

            ITouchpadTest2 touchpadTest = papiProduct.KeyboardTest.TouchpadTest;
            if (touchpadTest == null)
            {
                throw new InvalidOperationException();
            }

            // Reset the Calibration Data
            touchpadTest.ResetCalibrationData();
            touchpadTest.WriteCalibrationData(calibrationData);
            Utilities.TryHandleEvent(this, EventArgs.Empty, this.calibrationCompleted);
        }
    }
}
