using Nokia.WindowsPhone7.Definitions.OperatingMode;

namespace Nokia.Wezen.Product.OperatingMode
{
    /// <summary> Interface for handling operating modes for a device. </summary>
    public interface IWezenMode : IInitializable, IReleasable
    {
        /// <summary> Sets the hardware to requested mode. </summary>
        /// <param name="mode"> New mode.</param>
        void SetMode(WindowsPhone7ProductOperatingMode mode);

        /// <summary> Gets the current hardware OS/Flash mode. </summary>
        /// <returns> Current product operating mode.</returns>
        WindowsPhone7ProductOperatingMode GetMode();
    }
}
