namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorTest {

	/// <summary>
	/// Common interface that all braretix proximity sensor test model must implement.
	/// This interface defines the operations which the view executes
	/// through its presenter.
	/// </summary>
	public interface IBraretixIsiProximitySensorTestModel:IActivatable {
		/// <summary>Invoked when an error occurs.</summary>
        event System.EventHandler<BraretixProximitySensorTestErrorEventArgs> ErrorOccured;
		/// <summary>Invoked when the Braretix IsiState changes.</summary>
        event System.EventHandler<Nokia.CareSuite.ProductAdaptation.BraretixIsiStateChangedEventArgs> BraretixIsiStateChanged;
		/// <summary>Invoked when the sensor ID has been read in the Braretix Proximity Sensor Test.</summary>
		event System.EventHandler<BraretixProximitySensorTestEventArgs> BraretixProximitySensorTestEvent;

		/// <summary>Starts the sensor test.</summary>
		void StartTest();

		/// <summary>
		/// Intended as temp function to read_sensor_id through public interface
		/// </summary>
		/// <returns>Sensor ID</returns>
		string ReadSensorId();
	}

    /// <summary>
    /// Common interface that all braretix proximity sensor test views must implement.
    /// </summary>
	public interface IBraretixProximitySensorTestView {
        /// <summary>
        /// Set the name of the feature, shown in title bar in the execution environment. 
        /// </summary>
        /// <param name="name">Name of the header.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Set text to be shown as overview and instruction text.
        /// </summary>
        /// <param name="text">Overview text</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Set text to be show as a header of the plugin.
        /// </summary>
        /// <param name="text">Headertext</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Set proximity Id text
        /// </summary>
        /// <param name="text">Sensor id text</param>
        void SetProximityId(string text);

        /// <summary>
        /// Set telephony test instruction
        /// </summary>
        /// <param name="text">Instruction text to perform the test</param>
        void SetTestInstruction(string text);

        /// <summary>
        /// Enables the controls. 
        /// </summary>
        void EnableControls();

        /// <summary>
        /// Disables the controls. 
        /// </summary>
        void DisableControls();

        /// <summary>
        /// Set warning visible. 
        /// </summary>
        /// <param name="visible">If set to <c>true</c> warning is visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Fill warning with given warning text. 
        /// </summary>
        /// <param name="text">Warning text</param>
        void SetWarningText(string text);

        /// <summary>
        /// Set the specified error message in the text box. 
        /// </summary>
        /// <param name="errorMessage">Error message.</param>
        void SetErrorMessage(string errorMessage);

        /// <summary>
        /// Sets the status of the proximity odd even test. 
        /// </summary>
        /// <param name="status">Status value which will be showed in GUI</param>
        void SetProximitySensorStatus(ProximitySensorStatus status);

        /// <summary>
        /// Clears visible results. 
        /// </summary>
        void ClearResults();
	}

	/// <summary>
	/// This interface is needed for the unit testing purpose.
	/// </summary>
	public interface IThreadWrapper {
		/// <summary>
		/// Gets or sets the method to run.
		/// </summary>
		/// <value>The method to run.</value>
		System.Threading.ThreadStart MethodToRun { get; set; }
	}
}
