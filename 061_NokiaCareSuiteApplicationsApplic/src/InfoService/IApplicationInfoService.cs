using System.Collections.ObjectModel;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.InfoService
{
    /// <summary>
    /// Inteface for an online information service
    /// </summary>
    public interface IApplicationInfoService
    {
        /// <summary>
        /// Gets All Nokia Care Suite Applications Infos
        /// </summary>
        ReadOnlyCollection<ApplicationSoftwareInfo> Applications { get; }

        /// <summary>
        /// Starts Application Scanning on a worker thread
        /// </summary>
        void ScanApplications();
    }
}
