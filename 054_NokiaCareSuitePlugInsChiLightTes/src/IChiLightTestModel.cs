using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// LightTest plugin model interface
    /// </summary>
    public interface IChiLightTestModel : IActivatable
    {
        /// <summary>
        /// Error occurred event
        /// </summary>
        event EventHandler<ChiLightTestErrorEventArgs> ErrorOccured;

        /// <summary>
        /// ChiTest state change event
        /// </summary>
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Turn off all the channels
        /// </summary>
        void AllChannelsOff();

        /// <summary>
        /// Turn on channels
        /// </summary>
        /// <param name="channels">Channels to turn on</param>
        void ChannelsOn(ReadOnlyCollection<LightChannel> channels);
        
        /// <summary>
        /// Do the camera flash
        /// </summary>
        void CameraFlash();

        /// <summary>
        /// Get Available channels
        /// </summary>
        /// <returns>Available channels</returns>
        ReadOnlyCollection<LightChannel> Channels();
    }
}
