namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
	/// <summary>
    /// Interface for the Draco Accelerometer Test View.
	/// </summary>
	public interface IDracoAccelerometerTestView
	{
        /// <summary>
        /// Configure PlugIn name text.
        /// </summary>
        /// <param name="name">Name value.</param>
		void SetPlugInName(string name);
        
        /// <summary>
        /// Configure overview text.
        /// </summary>
        /// <param name="text">Text value.</param>
		void SetOverviewText(string text);
        
        /// <summary>
        /// Configure header text.
        /// </summary>
        /// <param name="text">Text value.</param>
		void SetHeaderText(string text);
        
        /// <summary>
        /// Configure test instruction text.
        /// </summary>
        /// <param name="text">Text value.</param>
		void SetTestInstruction(string text);
        
        /// <summary>
        /// Enable the controls on the View.
        /// </summary>
        void EnableControls();
        
        /// <summary>
        /// Disable the controls on the View.
        /// </summary>
		void DisableControls();
        
        /// <summary>
        /// Configure the visibility of warning icons.
        /// </summary>
        /// <param name="visible">The warning icon visibility true/false.</param>
        void SetWarningVisible(bool visible);
        
        /// <summary>
        /// Configure warning text.
        /// </summary>
        /// <param name="text">Text value.</param>
        void SetWarningText(string text);
        
        /// <summary>
        /// Configure error message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        void SetErrorMessage(string errorMessage);
        
        /// <summary>
        /// Configure the test states on the Start and Stop buttons.
        /// </summary>
        /// <param name="testRunning">The bool value of whether the test is running or not.</param>
        void SetControlStates(bool testRunning);
        
        /// <summary>
        /// Update the accelerometer test coordinate values.
        /// </summary>
        /// <param name="coordinates">The accelerometer coordinates object.</param>
        void SetAccelerometerCoordinates(AccelerometerCoordinates coordinates);
        
        /// <summary>
        /// Clear accelerometer Test results.
        /// </summary>
        void ClearResults();
	}
}
