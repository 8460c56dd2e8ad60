/*
 * The Pelravik refurbish plug-in's model: it follows the phone in NCSD mode and the selected data
 * package, reads the phone's software version and offers refurbishing when the software update
 * policy allows the package's software on the phone.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    internal sealed class PelravikRefurbishModel : IPelravikRefurbishModel
    {
        private readonly IPelravikNcsd pelravikNcsd;
        private readonly IDataPackage dataPackage;
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IPelravikComponentsFactory pelravikComponentsFactory;

        // Unknown (null) until the plug-in is activated, so that activation tells the view all three.
        private string currentSoftwareVersion;
        private string newSoftwareVersion;
        private bool? refurbishAvailable;

        public PelravikRefurbishModel(
            IPelravikNcsd pelravikNcsd,
            IDataPackage dataPackage,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IPelravikComponentsFactory pelravikComponentsFactory)
        {
            this.pelravikNcsd = pelravikNcsd;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.pelravikComponentsFactory = pelravikComponentsFactory;
        }

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        public void Activate()
        {
            currentSoftwareVersion = null;
            newSoftwareVersion = null;
            refurbishAvailable = null;
            pelravikNcsd.StateChanged += HandlePelravikNcsdStateChanged;
            dataPackage.CurrentDataPackageChanged += HandleCurrentDataPackageChanged;

            var state = pelravikNcsd.GetState();
            HandlePelravikNcsdStateChanged(pelravikNcsd, new PelravikNcsdStateChangedEventArgs(state, state));
            HandleCurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
        }

        public void Deactivate()
        {
            pelravikNcsd.StateChanged -= HandlePelravikNcsdStateChanged;
            dataPackage.CurrentDataPackageChanged -= HandleCurrentDataPackageChanged;
        }

        public void SuppressEvents()
        {
            pelravikNcsd.SuppressEvents();
        }

        public void RestoreEvents()
        {
            pelravikNcsd.ResumeEvents();
            pelravikNcsd.Refresh();
        }

        public void SendActionReport(Exception exception, bool canceled)
        {
            ActionReport actionReport;
            if (canceled)
            {
                actionReport = new ActionReport("PelravikRefurbish", "Refurbish", ActionStatus.Canceled, Resources.RefurbishCanceledMessage);
            }
            else if (exception == null)
            {
                actionReport = new ActionReport("PelravikRefurbish", "Refurbish", ActionStatus.Succeeded, Resources.RefurbishCompletedMessage);
            }
            else
            {
                actionReport = new ActionReport("PelravikRefurbish", "Refurbish", ActionStatus.Failed, exception, Resources.RefurbishFailedMessage);
            }

            actionReportSender.Send(actionReport);
        }

        private void HandlePelravikNcsdStateChanged(object sender, PelravikNcsdStateChangedEventArgs e)
        {
            // The software version is valid only while the phone is connected in NCSD mode.
            SetCurrentSoftwareVersion(e.NewState.IsProductConnected && e.NewState.IsReady ? ReadSoftwareVersion() : string.Empty);
            SetRefurbishAvailable(IsRefurbishAvailable(e.NewState, dataPackage.CurrentDataPackage));
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            SetNewSoftwareVersion(e.DataPackageInfo != null ? e.DataPackageInfo.SoftwareVersion : string.Empty);
            SetRefurbishAvailable(IsRefurbishAvailable(pelravikNcsd.GetState(), e.DataPackageInfo));
        }

        private string ReadSoftwareVersion()
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd component = null;
            try
            {
                component = pelravikComponentsFactory.CreateProductInformationComponent(pelravikNcsd.GetConnection());
                component.Initialize();
                return component.ReadSwVersion();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (component != null)
                {
                    component.Release();
                }
            }
        }

        private bool IsRefurbishAvailable(PelravikNcsdState state, DataPackageInfo dataPackageInfo)
        {
            return state.IsProductConnected && state.IsReady && dataPackageInfo != null
                && softwareUpdatePolicy.CanUseDataPackage(currentSoftwareVersion, dataPackageInfo.SoftwareVersion);
        }

        private void SetCurrentSoftwareVersion(string value)
        {
            if (currentSoftwareVersion != value)
            {
                currentSoftwareVersion = value;
                Raise(CurrentSoftwareVersionChanged, new SoftwareVersionChangedEventArgs(value));
            }
        }

        private void SetNewSoftwareVersion(string value)
        {
            if (newSoftwareVersion != value)
            {
                newSoftwareVersion = value;
                Raise(NewSoftwareVersionChanged, new SoftwareVersionChangedEventArgs(value));
            }
        }

        private void SetRefurbishAvailable(bool value)
        {
            if (refurbishAvailable != value)
            {
                refurbishAvailable = value;
                Raise(RefurbishAvailableChanged, new RefurbishAvailableChangedEventArgs(value));
            }
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : System.EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
