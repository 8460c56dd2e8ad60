/*
 * Declares the main recovery model. It extends IActivatable, raises events when recovery info or
 * the application network mode changes, and exposes the known software versions. It also offers
 * list updating, report sending and data package path lookup. Further methods hand out the current
 * connection, data package download, preferences and product type, and answer two data package
 * policy questions.
 */
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.WezenRecovery.WezenFactory;
using System;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    interface IWezenRecoveryModel:IActivatable
    {
        event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        ICollection<SoftwareVersionItem> SoftwareVersions { get; }

        Boolean IsOnlineModeAndNetworkAvailable{ get; }

        Boolean AutoUpdateList {get; set;}

        List<string> GetDataPackagePaths();

        /// <summary>
        /// Returns an int comparison result for two items, in the form a sort or comparer over
        /// SoftwareVersionItem values expects.
        /// </summary>
        int CompareSoftwareVersions(SoftwareVersionItem item1, SoftwareVersionItem item2);

        void SupressEvents();

        void RestoreEvents();

        /// <summary>
        /// The flag picks a full or partial update, and the bool result tells the caller the
        /// outcome.
        /// </summary>
        bool UpdateList(Boolean fullUpdate);
        
        void SendReport(ReportData reportData);

        IConnection GetCurrentConnection();

        IDataPackageDownload GetDataPackageDownload();

        IPreferences GetPreferences();

        String GetCurrentProductType();

        /// <summary>
        /// Both policy methods return plain flags that callers check before accepting a duplicated
        /// path or an older package.
        /// </summary>
        Boolean DataPackagesPolicyCanUseDuplicatedPath();

        Boolean DataPackagesPolicyCanUseOlderPackages();
    }
}
