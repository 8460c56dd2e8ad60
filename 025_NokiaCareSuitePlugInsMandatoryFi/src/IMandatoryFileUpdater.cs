using System;
using System.ComponentModel;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    /// <summary>
    /// Provides utility method to download and update mandatory files within the MSR shortcut Order
    /// </summary>
    public interface IMandatoryFileUpdater
    {
        /// <summary>
        /// Raised before download starting event
        /// </summary>
        event EventHandler<AsyncStartingEventArgs> VariantFileInformationRetrievalStarting;
        
        /// <summary>
        /// Raised after download finished event
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> VariantFileInformationRetrievalCompleted;

        /// <summary>
        /// Raised before download starting event
        /// </summary>
        event EventHandler<AsyncStartingEventArgs> ServiceFileInformationRetrievalStarting;
        
        /// <summary>
        /// Raised after download finished event
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> ServiceFileInformationRetrievalCompleted;
        
        /// <summary>
        /// Raised before Download starting event
        /// </summary>
        event EventHandler<DownloadStartingEventArgs> VariantFileDownloadStarting;
        
        /// <summary>
        /// Raised after download progress changed event
        /// </summary>
        event EventHandler<DownloadProgressChangedEventArgs> VariantFileDownloadProgressChanged;
        
        /// <summary>
        /// Raised after download completed event
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> VariantFileDownloadCompleted;
        
        /// <summary>
        /// Raised before Download starting event
        /// </summary>
        event EventHandler<DownloadStartingEventArgs> ServiceFileDownloadStarting;
        
        /// <summary>
        /// Raised after download progress changed event
        /// </summary>
        event EventHandler<DownloadProgressChangedEventArgs> ServiceFileDownloadProgressChanged;
        
        /// <summary>
        /// Raised after download completed event
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> ServiceFileDownloadCompleted;

        /// <summary>
        /// Raised before unzip starting event
        /// </summary>
        event EventHandler<AsyncStartingEventArgs> ServiceFileUnzipStarting;

        /// <summary>
        /// Raised after unzip finished event
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> ServiceFileUnzipCompleted;

        /// <summary>
        /// Raised after update completed event
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> MandatoryFileUpdateCompleted;

        /// <summary>
        /// Update the mandatory files used for that single-shot order
        /// </summary>
        /// <param name="dataPackage">Data Package, containing previwe from MCL</param>
        /// <param name="userState">user defined state</param>
        void UpdateMandatoryFilesAsync(DataPackageInfo dataPackage, object userState);
    }
}
