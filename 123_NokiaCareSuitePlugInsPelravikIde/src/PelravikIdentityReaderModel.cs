/*
 * Tracks whether either of two product sources, pelravikLabel and pelravikNcsd, is ready, and
 * turns changes in that state into plug-in started and stopped events, product reads and action
 * reports. Activate takes a snapshot and subscribes. The two state handlers each keep one
 * readiness flag and recompute the overall state through PelravikStateChange. Product information
 * read from the first ready source is kept in a field so SaveProductInformation can write it to
 * the folder path held in preferences, which falls back to the application data directory. The
 * failure types that are caught surface as ErrorOccurred or FileWriteErrorOccurred events instead
 * of exceptions.
 */
using System;
using Newtonsoft.Json;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.PlugIns.PelravikIdentityReader.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Pelravik.Connectivity.JsonMessaging;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    [CLSCompliant(false)]
    internal class PelravikIdentityReaderModel : IPelravikIdentityReaderModel, IActivatable
    {
        /// <summary>
        /// Application data directory, used whenever no folder path preference is stored;
        /// PelravikStateChange never writes it to preferences.
        /// </summary>
        private readonly string defaultFolderPath;
        private readonly IActionReporting actionReporting;
        private readonly IPelravikLabel pelravikLabel;
        private readonly IPelravikNcsd pelravikNcsd;
        private readonly IPreferencesAccessor preferencesAccessor;
        
        /// <summary>
        /// Result of the last successful ReadProductInfo; SaveProductInformation writes whatever is
        /// held here, and nothing in this class resets it.
        /// </summary>
        private ProductInfo productInformation;
        /// <summary>
        /// One readiness flag per source, set by Activate and the state handlers; the plug-in
        /// counts as started while either is true.
        /// </summary>
        private bool pelravikLabelEnabled;
        private bool pelravikNcsdEnabled;

        public PelravikIdentityReaderModel(IPelravikLabel pelravikLabel, 
            IPelravikNcsd pelravikNcsd, 
            IActionReporting actionReporting, 
            IApplicationInfo applicationInfo, 
            IPreferences preferences)
        {
            if (pelravikLabel == null)
            {
                throw new ArgumentNullException("pelravikLabel");
            }

            if (pelravikNcsd == null)
            {
                throw new ArgumentNullException("pelravikNcsd");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            if (applicationInfo == null)
            {
                throw new ArgumentNullException("applicationInfo");
            }

            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }
            
            this.pelravikLabel = pelravikLabel;

            this.pelravikNcsd = pelravikNcsd;

            this.actionReporting = actionReporting;

            defaultFolderPath = ApplicationDirectories.GetApplicationDataDirectoryPath(applicationInfo);

            // The accessor is obtained with this object's runtime type as its key.
            preferencesAccessor = preferences.GetPreferenceAccessor(GetType());
        }

        public event EventHandler<PlugInStartedEventArgs> PlugInStarted;

        public event EventHandler<ErrorEventArgs> PlugInStopped;

        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        public event EventHandler<ErrorEventArgs> FileWriteErrorOccurred;

        public event EventHandler<ProductInformationAvailableEventArgs> ProductInformationAvailable;

        /// <summary>
        /// State is read before subscribing. A change that arrives in between is handled by the
        /// subscription, and PelravikStateChange then reapplies the snapshot.
        /// </summary>
        public void Activate()
        {
            PelravikLabelState pelravikLabelState = pelravikLabel.GetState();

            pelravikLabel.StateChanged += HandlePelravikLabelStateChanged;

            PelravikNcsdState pelravikNcsdState = pelravikNcsd.GetState();

            pelravikNcsd.StateChanged += HandlePelravikNcsdStateChanged;

            pelravikLabelEnabled = pelravikLabelState.IsReady;

            pelravikNcsdEnabled = pelravikNcsdState.IsReady;

            PelravikStateChange();
        }

        /// <summary>
        /// Unsubscribing first means no state change can restart the plug-in after the stopped
        /// event is raised.
        /// </summary>
        public void Deactivate()
        {
            pelravikLabel.StateChanged -= HandlePelravikLabelStateChanged;

            pelravikNcsd.StateChanged -= HandlePelravikNcsdStateChanged;

            ClearAndReportDeviceDisconnected();
        }

        public void ReadProductInformation()
        {
            ReadProductInfo();
        }

        /// <summary>
        /// Only UnauthorizedAccessException becomes a FileWriteErrorOccurred event; any other
        /// exception from the write reaches the caller.
        /// </summary>
        public void SaveProductInformation()
        {
            try
            {
                ProductInfoIO.WriteProductInfo(ReadPath(), productInformation);
            }
            catch (UnauthorizedAccessException ex)
            {
                Utilities.RaiseEvent(FileWriteErrorOccurred, this, new ErrorEventArgs(Resources.FileNotWritable, ex));
            }
        }

        public void SaveFolderPath(string path)
        {
            SavePath(path);
        }

        public string LoadFolderPath()
        {
            return ReadPath();
        }

        private void HandlePelravikLabelStateChanged(object sender, PelravikLabelStateChangedEventArgs args)
        {
            // A null new state counts as not ready.
            pelravikLabelEnabled = args.NewState != null && args.NewState.IsReady;

            // Recomputes only when the other source is not ready; while it is, the plug-in is
            // already started and this change neither restarts nor stops it. Example: with
            // pelravikNcsdEnabled false, the label going ready raises PlugInStarted and going
            // unready raises PlugInStopped; with it true, both changes are ignored.
            if (!pelravikNcsdEnabled)
            {
                PelravikStateChange();
            }
        }

        private void HandlePelravikNcsdStateChanged(object sender, PelravikNcsdStateChangedEventArgs args)
        {
            pelravikNcsdEnabled = args.NewState != null && args.NewState.IsReady;

            // Mirror of the label handler: ignored while the label source is ready.
            if (!pelravikLabelEnabled)
            {
                PelravikStateChange();
            }
        }

        private void PelravikStateChange()
        {
            if (pelravikLabelEnabled || pelravikNcsdEnabled)
            {
                string path = ReadPath();

                // Only a non-default path is written back to preferences; when ReadPath fell back
                // to the default, nothing is stored.
                if (path != defaultFolderPath)
                {
                    SavePath(path);
                }

                // Order: action report, then PlugInStarted with the path to display, then an
                // immediate product read whose outcome arrives as ProductInformationAvailable or
                // ErrorOccurred.
                SendActionReport(Resources.PluginName, ActionStatus.Started, Resources.PluginStarted);

                Utilities.RaiseEvent(PlugInStarted, this, new PlugInStartedEventArgs(path));

                ReadProductInfo();
            }
            else
            {
                ClearAndReportDeviceDisconnected();
            }
        }

        private string ReadPath()
        {
            // A missing or empty preference gives the default, and an ArgumentNullException from
            // Read is treated the same way.
            string path = string.Empty;

            try
            {
                path = preferencesAccessor.Read<string>(Resources.FolderPath);
            }
            catch (ArgumentNullException)
            {
            }

            return string.IsNullOrEmpty(path) ? defaultFolderPath : path;
        }

        private void SavePath(string path)
        {
            preferencesAccessor.Write(Resources.FolderPath, path);
        }

        private void ReadProductInfo()
        {
            try
            {
                // Each source needs both IsProductConnected and IsReady; the label source is used
                // when both qualify.
                if (pelravikLabel.IsProductConnected && pelravikLabel.IsReady)
                {
                    productInformation = ProductInfoIO.ReadProductInformation(pelravikLabel);
                }
                else if (pelravikNcsd.IsProductConnected && pelravikNcsd.IsReady)
                {
                    productInformation = ProductInfoIO.ReadProductInformation(pelravikNcsd);
                }
                else
                {
                    // Thrown inside the try, so the matching catch below turns it into an
                    // ErrorOccurred event like any other read failure.
                    throw new InvalidOperationException("Neither PelravikLabel nor PelravikNcsd ready for product reading.");
                }

                Utilities.RaiseEvent(
                    ProductInformationAvailable, 
                    this, 
                    new ProductInformationAvailableEventArgs(productInformation));
            }
            catch (InvalidOperationException ex)
            {
                // Only these four exception types become ErrorOccurred; any other exception
                // propagates to the caller, such as Activate or a state handler.
                ReportOperationFailed(ex);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                ReportOperationFailed(ex);
            }
            catch (JsonSerializationException ex)
            {
                ReportOperationFailed(ex);
            }
            catch (InvalidResponseParametersException ex)
            {
                ReportOperationFailed(ex);
            }
        }

        /// <summary>
        /// Raises PlugInStopped with the product-disconnected message, which the presenter shows as
        /// its warning text.
        /// </summary>
        private void ClearAndReportDeviceDisconnected()
        {
            Utilities.RaiseEvent(
                PlugInStopped, 
                this, 
                new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        /// <summary>
        /// Wraps the message in an ActionReport tagged with the plug-in's feature name.
        /// </summary>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            actionReporting.Send(
                new ActionReport(
                    Resources.FeatureNameForActionReporting,
                    action,
                    status,
                    message));
        }

        /// <summary>
        /// Every caught read failure uses the same generic message; the exception travels as
        /// InnerException.
        /// </summary>
        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(
                ErrorOccurred, 
                this, 
                new ErrorEventArgs(Resources.PluginFailedMessage, ex));
        }
    }
}
