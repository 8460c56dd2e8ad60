using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls
{
    /// <summary>
    /// Operating modes of the product's ambient light sensor, as the product numbers them.
    /// </summary>
    public enum AmbientLightSensorMode
    {
        [Description("Automatic")]
        Automatic = 0,

        [Description("Always on")]
        AlwaysOn = 1,

        [Description("Always off")]
        AlwaysOff = 2
    }
}
