namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest {
    using System;
    
    
    /// <summary>
    ///The BraretixAmbientLightSensorTestModel model interface used by the controller.
    /// </summary>
    public interface IBraretixIsiAmbientLightSensorTestModel : IActivatable {
        
        /// <summary>
        ///An error has occured.
        /// </summary>
        event System.EventHandler<BraretixAmbientLightSensorTestErrorEventArgs> ErrorOccured;
        
        /// <summary>
        ///The state of the product has changed.
        /// </summary>
        event System.EventHandler<Nokia.CareSuite.ProductAdaptation.BraretixIsiStateChangedEventArgs> BraretixIsiStateChanged;

        /// <summary>
        /// Ambient Light Sensor Event
        /// </summary>
        event System.EventHandler<BraretixAmbientLightSensorTestEventArgs> BraretixAmbientLightSensorTestEvent;

        /// <summary>
        /// Starts the test.
        /// </summary>
        void StartTest();

        /// <summary>
        /// Reads the sensor id.
        /// </summary>
        string ReadSensorId();
    }

    /// <summary>
    /// Thread wrapper interface
    /// </summary>
    public interface IThreadWrapper
    {
        /// <summary>
        /// Gets or sets the method to run.
        /// </summary>
        System.Threading.ThreadStart MethodToRun { get; set; }
    }
}
