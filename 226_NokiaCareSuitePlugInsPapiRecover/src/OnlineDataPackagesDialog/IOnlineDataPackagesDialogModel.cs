/*
 * Declares the online package dialog model: product type and software version inputs, a package
 * fetch answered through a success or an error callback, and starting one package download that
 * returns a trace object.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.OnlineDataPackagesDialog
{
    public interface IOnlineDataPackagesDialogModel
    {
        string ProductType { get; set; }

        string SoftwareVersion { get; set; }

        void BeginGetDataPackages(Action<IEnumerable<SoftwareVersionItem>> callback, Action<Exception> errorCallback);

        void StartDataPackageDownload(SoftwareVersionItem dataPackage, out object dataPackageTrace);
    }
}
