/*
 * Declares the online dialog's model, which fetches available data packages for its ProductType
 * and starts the download of one chosen package.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog
{
    public interface IOnlineDataPackagesDialogModel
    {
        string ProductType { get; set; }

        /// <summary>
        /// Results come back through callback and failures through errorCallback rather than as a
        /// return value.
        /// </summary>
        void BeginGetDataPackages(Action<IEnumerable<SoftwareVersionItem>> callback, Action<Exception> errorCallback);

        void StartDataPackageDownload(SoftwareVersionItem dataPackage, out object dataPackageTrace);
    }
}
