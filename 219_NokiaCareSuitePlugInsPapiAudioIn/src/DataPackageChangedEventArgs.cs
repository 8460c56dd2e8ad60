/*
 * Carries one flag telling listeners whether a data package is loaded after the current package
 * changed.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;

    /// <summary>
    /// An <see cref="EventArgs"/> implementation for the
    /// <see cref="IPapiAudioInputTestModel.DataPackageChanged"/> event. Produced by the
    /// <see cref="PapiAudioInputTestModel"/> class.
    /// </summary>
    public class DataPackageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of <see cref="DataPackageChangedEventArgs"/>.
        /// </summary>
        /// <param name="dataPackageAvailable"><see cref="DataPackageAvailable"/>.</param>
        public DataPackageChangedEventArgs(bool dataPackageAvailable)
        {
            // The model sets this true only when the change event brings package info, so a
            // cleared package arrives as false; the value cannot change afterwards.
            this.DataPackageAvailable = dataPackageAvailable;
        }

        /// <summary>
        /// True if a data package is available.
        /// </summary>
        public bool DataPackageAvailable { get; private set; }
    }
}
