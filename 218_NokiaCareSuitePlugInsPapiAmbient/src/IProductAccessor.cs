using System;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
    /// <summary>
    /// Access to the connected product's ambient light sensor.
    /// </summary>
    internal interface IProductAccessor
    {
        event EventHandler<PapiStateChangedEventArgs> StateChanged;

        string ProductType { get; }

        bool HasProductAmbientLightSensor { get; }

        AmbientLightSensorMode ReadAmbientLightSensorMode();

        void WriteAmbientLightSensorMode(AmbientLightSensorMode mode);

        int ReadLuminance();

        void Reset();
    }
}
