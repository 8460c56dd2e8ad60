using System;

namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest
{
    /// <summary>
    /// Lets the presenter drive the page; the view implements every method so that it can be called
    /// from any thread.
    /// </summary>
    public interface IChiAccelerometerTestView
    {
        void SetPlugInName(string name);

        void SetOverviewText(string text);

        void SetHeaderText(string text);

        void SetTestInstruction(string text);

        void EnableControls();

        void DisableControls();

        void SetWarningVisible(bool visible);

        void SetWarningText(string text);

        void SetErrorMessage(string errorMessage);

        void SetControlStates(bool testRunning);

        void SetAccelerometerCoordinates(AccelerometerCoordinates coordinates);

        void ClearResults();
    }

    /// <summary>
    /// Raises its events from the test side, which may be a background thread, so handlers that
    /// update the view go through its marshalling methods.
    /// </summary>
    public interface IChiAccelerometerTestModel : IActivatable
    {
        event EventHandler<ChiAccelerometerErrorEventArgs> ErrorOccured;

        event EventHandler<Nokia.CareSuite.ProductAdaptation.ChiTestStateChangedEventArgs> ChiTestStateChanged;

        event EventHandler<ChiAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;

        void StartTest();

        void StopTest();
    }

    public interface IChiAccelerometerTestExecution
    {
        /// <summary>
        /// Reads one sample of the gravity direction on the X, Y and Z axes from the device.
        /// </summary>
        AccelerometerCoordinates ReadGravityCoordinates();
    }

    /// <summary>
    /// Holds the delegate that a thread runs.
    /// </summary>
    public interface IThreadWrapper
    {
        System.Threading.ThreadStart MethodToRun { get; set; }
    }
}
