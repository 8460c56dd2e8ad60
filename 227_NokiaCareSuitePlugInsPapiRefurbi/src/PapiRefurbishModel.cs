/*
 * The Papi refurbish plug-in's model: the phone's software version, the one of the selected data
 * package, and whether the refurbish can start (a ready phone, a data package that the software
 * update policy lets it use); the action report of a refurbish.
 */
using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    internal sealed class PapiRefurbishModel : IPapiRefurbishModel
    {
        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;

        public PapiRefurbishModel(IPapi papi, IDataPackage dataPackage, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
        }

        public event EventHandler Changed;

        public string CurrentSoftwareVersion { get; private set; }

        public string NewSoftwareVersion { get; private set; }

        public bool RefurbishAvailable { get; private set; }

        public void Activate()
        {
            papi.StateChanged += HandleChanged;
            dataPackage.CurrentDataPackageChanged += HandleChanged;
            Update();
        }

        public void Deactivate()
        {
            papi.StateChanged -= HandleChanged;
            dataPackage.CurrentDataPackageChanged -= HandleChanged;
        }

        public void SuppressEvents()
        {
            papi.SuppressEvents();
        }

        public void RestoreEvents()
        {
            papi.ResumeEvents();
            papi.Refresh();
        }

        public void SendActionReport(Exception exception, bool canceled)
        {
            if (canceled)
            {
                actionReportSender.Send(new ActionReport("PapiRefurbish", "Refurbish", ActionStatus.Canceled, Resources.RefurbishCanceledMessage));
            }
            else if (exception == null)
            {
                actionReportSender.Send(new ActionReport("PapiRefurbish", "Refurbish", ActionStatus.Succeeded, Resources.RefurbishCompletedMessage));
            }
            else
            {
                actionReportSender.Send(new ActionReport("PapiRefurbish", "Refurbish", ActionStatus.Failed, exception, Resources.RefurbishFailedMessage));
            }
        }

        private void HandleChanged(object sender, System.EventArgs e)
        {
            Update();
        }

        private void Update()
        {
            var dataPackageInfo = dataPackage.CurrentDataPackage;
            CurrentSoftwareVersion = papi.IsReady ? ReadSoftwareVersion() : string.Empty;
            NewSoftwareVersion = dataPackageInfo == null ? string.Empty : dataPackageInfo.SoftwareVersion;
            RefurbishAvailable = !string.IsNullOrEmpty(CurrentSoftwareVersion) && dataPackageInfo != null
                && softwareUpdatePolicy.CanUseDataPackage(CurrentSoftwareVersion, NewSoftwareVersion);

            var handler = Changed;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private string ReadSoftwareVersion()
        {
            try
            {
                var productDetection = (IProductDetection3)papi.GetProduct().ProductInformation.ProductDetection;
                return productDetection.ParseSwVersion(productDetection.ProductDetectionInformation.SwVersion);
            }
            catch (COMException)
            {
                return string.Empty;
            }
        }
    }
}
