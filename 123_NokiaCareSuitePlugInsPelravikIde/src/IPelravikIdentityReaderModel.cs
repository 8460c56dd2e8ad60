/*
 * Declares the model behind the identity reader: it reads and saves product information, stores a
 * folder path, and reports progress and failures through events.
 */
namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    using System;

    internal interface IPelravikIdentityReaderModel : IActivatable
    {
        event EventHandler<PlugInStartedEventArgs> PlugInStarted;
        event EventHandler<ErrorEventArgs> PlugInStopped;
        event EventHandler<ErrorEventArgs> ErrorOccurred;
        event EventHandler<ErrorEventArgs> FileWriteErrorOccurred;
        event EventHandler<ProductInformationAvailableEventArgs> ProductInformationAvailable;

        /// <summary>
        /// Nothing is returned here, so results can only reach a caller through the events above.
        /// </summary>
        void ReadProductInformation();
        void SaveProductInformation();
        void SaveFolderPath(string path);
        string LoadFolderPath();
    }
}
