using System;
using System.Collections.Generic;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.KeyboardTest;
using Nokia.ProductApi.ProductInformation;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Utils;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.TouchPad
{
    /// <summary>
    /// Handles the calibration of the touchpad using the TaKeyboardTest interface.
    /// </summary>
    internal class TouchPadCalibrator
    {
        /// <summary>
        /// The number of calibration points.
        /// </summary>
        public const int CalibrationPointsCount = 3;

        private const int Started = 1;
        private const int CancelRequested = 2;
        private const int Stopped = 3;

        private int state = Stopped;
        #region Events

        /// <summary>
        /// Occurs when a calibration point is touched.
        /// </summary>
        public event EventHandler<TouchPadCalibrationEventArgs> CalibrationPointTouched;

        /// <summary>
        /// Occurs when the calibratation has succeeded.
        /// </summary>
        public event EventHandler<EventArgs> CalibrationCompleted;

        /// <summary>
        /// Occurs when an error has occured.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #endregion

        /// <summary>
        /// Constructs a TouchPadCalibrator instance.
        /// </summary>
        /// <param name="papi">The PAPI interface.</param>
        public TouchPadCalibrator(IPapi papi)
        {
            this.Papi = papi;
        }

        /// <summary>
        /// Gets the PAPI interface.
        /// </summary>
        public IPapi Papi { get; private set; }

      /// <summary>
      /// Gets a value indicating whether the calibration process has started.
      /// </summary>
      public bool HasStarted
      {
         get { return Interlocked.CompareExchange(ref state, Started, Started) == Started; }
      }
      
        /// <summary>
      /// Gets the instance state.
        /// </summary>
      internal int State
      {
        get { return this.state; }
      }

        /// <summary>
        /// Starts the calibration in an another thread.
        /// </summary>
        public void StartAsync()
        {
            var thread = new Thread(Start) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Stops the calibration.
        /// </summary>
        internal void Stop()
        {
            Interlocked.CompareExchange(ref state, CancelRequested, Started);
        }

        /// <summary>
        /// Performs the touchpad calibration.
        /// </summary>
        internal void Start()
        {
            int comparand = Interlocked.CompareExchange(ref state, Started, Stopped);
            if (comparand == Started) // Previous process hasn't finished yet
            {
                return;
            }
            if (comparand == CancelRequested)
            {
                uint waitCounter = 0;
                while (true)
                {
                    int check = Interlocked.CompareExchange(ref state, Started, Stopped);
                    if (check == Stopped)
                    {
                        break;
                    }
                    if (comparand == CancelRequested && check == Started)
                    {
                        return; // Replace action
                    }

                    // Wait as processor-friendly as possible
                    if (Environment.ProcessorCount == 1 || (++waitCounter % 100) == 0)
                    {
                        Thread.Sleep(1); // NOTE: Less precise but needed for processor UP
                    }
                    else
                    {
                        Thread.SpinWait(20); // NOTE: Much more precise but 'stucks' one processor thread
                    }
                }
            }

            try
            {
            // Start Touchpad calibration
            IProduct5 prod = (IProduct5)this.Papi.GetProduct();
            ITouchpadTest2 testTouchpad = prod.KeyboardTest.TouchpadTest;
            testTouchpad.TestType = prod.ProductInformation.ProductDetection.ProductDetectionInformation.IsSosSupported ? EnumTouchpadTestType.enmTouchpadTestTypeSOS : EnumTouchpadTestType.enmTouchpadTestTypePRD;

            try
            {
                testTouchpad.Start();                         
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                testTouchpad.Stop();
                testTouchpad.Start();
            }

            testTouchpad.ResetCalibrationData();

            TouchpadCalibrationData caliData = testTouchpad.CreateCalibrationData();
            
            string lastResultFullValue = string.Empty;
            foreach (ITouchpadItem firstRes in testTouchpad.GetResults())
            {
                lastResultFullValue = firstRes.CoordinateX + "|" + firstRes.CoordinateY + "|" + firstRes.PenState;
                break;
            }

            int calibrationPointsCount = 0;
            while (Interlocked.CompareExchange(ref state, Started, Started) == Started)
            {
              Thread.Sleep(10);

              ITouchpadItems touchpadItems = testTouchpad.GetResults();
              System.Collections.IEnumerator resultsEnumerator = touchpadItems.GetEnumerator();

              ITouchpadItem touchpadItem = null;

              if (resultsEnumerator.MoveNext())
              {
                touchpadItem = (ITouchpadItem)resultsEnumerator.Current;
              }

              if (touchpadItem != null)
              {
                string resultFullValue = touchpadItem.CoordinateX + "|" + touchpadItem.CoordinateY + "|" + touchpadItem.PenState;
                if (IsPenPressedStateResultsDiffer(touchpadItem, resultFullValue, lastResultFullValue))
                {
                  lastResultFullValue = resultFullValue;
                  calibrationPointsCount++;
                  CreateCalibrationDataSetCoordinates(touchpadItem, calibrationPointsCount, ref caliData);
                  CalibrationPointTouched(this, new TouchPadCalibrationEventArgs(calibrationPointsCount));
                  if (calibrationPointsCount >= CalibrationPointsCount)
                  {
                    // Calibration process finished
                    testTouchpad.Stop();
                    break;
                  }
                }
              }
            }

            if (calibrationPointsCount < CalibrationPointsCount)
            {
              testTouchpad.Stop();
            }

            // Probably during the while cycle the Stop method get called
            if (Thread.VolatileRead(ref state) == CancelRequested)
            {
                Interlocked.Exchange(ref state, Stopped);
                return;
            }

            Save(caliData);
                Interlocked.Exchange(ref state, Stopped);
          }
            catch (Exception ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadCalibrationFailedMessage, ex), ErrorOccured);
                Interlocked.Exchange(ref state, Stopped);
            }
        }

      /// <summary>
      /// Determines whether the Pen State got changed.
      /// </summary>
      /// <param name="resultFullValue">
      /// The result Full Value.
      /// </param>
      /// <param name="lastResultFullValue">
      /// The last Result Full Value.
      /// </param>
      /// <param name="touchpadItem">
      /// The touch pad Item.
      /// </param>
      /// <returns>
      /// True if Pen State Results differ otherwise, false.
      /// </returns>
      private static bool IsPenPressedStateResultsDiffer(ITouchpadItem touchpadItem, string resultFullValue, string lastResultFullValue)
      {
        return touchpadItem.PenState == EnumTouchpadTestPenState.enmTouchpadTestPenStatePressed && resultFullValue != lastResultFullValue;
      }

      /// <summary>
      /// Creates the calibration data set coordinates for the current item.
      /// </summary>
      /// <param name="item">The item for which the coordinates will be set.</param>
      /// <param name="calibrationPointNumber">The calibration point number.</param>
      /// <param name="calibrationData">The calibration data on which to set the coordinates.</param>
      private static void CreateCalibrationDataSetCoordinates(ITouchpadItem item, int calibrationPointNumber, ref TouchpadCalibrationData calibrationData)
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
        /// Saves the calibration data with the current Papi.
        /// </summary>
        /// <param name="calibrationData">The calibration data.</param>
        /// <exception cref="InvalidOperationException">The product, the calibration data or the touchpad test is not available.</exception>
        private void Save(TouchpadCalibrationData calibrationData)
        {
            IProduct5 prod = (IProduct5)this.Papi.GetProduct();
            
            if (prod == null || calibrationData == null)
            {
                throw new InvalidOperationException();
            }

            ITouchpadTest2 testTouchpad = prod.KeyboardTest.TouchpadTest;

            if (testTouchpad == null)
            {
                throw new InvalidOperationException();
            }

            testTouchpad.ResetCalibrationData();
            testTouchpad.WriteCalibrationData(calibrationData);
            Utilities.TryHandleEvent(this, EventArgs.Empty, CalibrationCompleted);
        }
    }
}
