using System;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.EventArgs;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
    /// <summary>
    /// The ambient light sensor of the connected product and whether it can be tested.
    /// </summary>
    internal interface IPapiAmbientLightSensorBasicTestModel : IActivatable
    {
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        AmbientLightSensorMode AmbientLightSensorMode { get; set; }

        int Luminance { get; }
    }
}
