/*
 * Backs the device scan dialog, and each import gets its own instance. The constructor wraps the
 * model's initial scan parameters for editing and reads the current configuration for the window
 * texts, so the model must already hold a configuration. StartScan joins the parameters into a
 * scan string and runs the model's scan. On the UI thread, OnScanCompleted then fills one row of
 * values per found media, and a final continuation clears the scanning flags. OnAccept merges the
 * selected row into the model's configuration, stores it and asks the view to close through
 * CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using Nokia.Fuse;

namespace FuseUINext
{
    [Export("DeviceScan")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeviceScanViewModel : ViewModelBase
    {
        private readonly IDeviceScanModel model;
        /// <summary>
        /// Asked by CanClose whether closing may go ahead when confirmation is required.
        /// </summary>
        private readonly ApplicationCommands.ShowConfirmationWindowCommand showConfirmationWindowCommand;
        private readonly ReadOnlyCollection<FuseMediaParameter> scanInitialParameters;
        private readonly string windowTitle;
        private readonly string windowLabel;

        private ReadOnlyCollection<MediaParameter> scanParameters;
        private IEnumerable<string> parametersNames;
        private ReadOnlyCollection<ConnectivityMediaConfiguration> configurations;
        /// <summary>
        /// One row per found media; each row holds that media's parameter values in its own
        /// parameter order, and ParametersNames supplies the column headers.
        /// </summary>
        private string[][] mediaParameters;
        private bool isScanOngoing;
        /// <summary>
        /// Set by StopScan so the stop command disables at once; it is reset only after the scan
        /// task has finished.
        /// </summary>
        private bool isStopping;

        private CancellationTokenSource cancellationTokenSource;

        private bool executeCancelCommandOnClosing;

        /// <summary>
        /// True asks the view to close; CanClose sets it back to null when closing is refused, so a
        /// later true counts as a change and raises the notification again.
        /// </summary>
        private bool? closeWindow;

        private string[] selectedItem;
        /// <summary>
        /// -1 means no row is selected; OnScanCompleted selects row 0 once results arrive.
        /// </summary>
        private int selectedIndex = -1;

        [ImportingConstructor]
        public DeviceScanViewModel(IDeviceScanModel model, ApplicationCommands.ShowConfirmationWindowCommand showConfirmationWindowCommand)
        {
            this.model = model;
            this.showConfirmationWindowCommand = showConfirmationWindowCommand;

            // Each command's CanExecute reads the same computed properties the view binds to, so
            // the notifications raised in IsScanOngoing keep the buttons in step.
            StartScanCommand = new RelayCommand(StartScan, () => IsStartEnabled);

            StopScanCommand = new RelayCommand(StopScan, () => IsStopEnabled);

            AcceptCommand = new RelayCommand(OnAccept, CanAccept);
            CancelCommand = new RelayCommand(() => CloseWindow = true, () => IsScanOngoing == false);
            // Executing does nothing; its whole effect is CanClose, which it evaluates as its
            // CanExecute.
            ClosingCommand = new RelayCommand(() => {}, CanClose);

            scanInitialParameters = this.model.GetInitialScanParameters();

            // The ScanParameters setter also raises IsStartEnabled, so the start button reflects
            // the validity of the new parameters.
            ScanParameters = (from i in scanInitialParameters
                                  select new MediaParameter(i, false, OnMediaParameterValidationRequired)).ToList().AsReadOnly();

            // Dereferences the model's configuration, so a configuration must be set before this
            // view model is created.
            windowTitle = string.Format(Properties.Resources.ScanWindow_WindowTitleFormat, this.model.GetConfiguration().BusFriendlyName);
            windowLabel = string.Format(Properties.Resources.ScanWindow_WindowLabelFormat, this.model.GetConfiguration().BusFriendlyName);
        }

        public bool IsStartEnabled
        {
            get
            {
                // Start is allowed only when no scan is running and no parameter reports IsValid
                // false; for example, three parameters with one invalid give a count of 1 and
                // return false.
                if (ScanParameters != null && !IsScanOngoing)
                {
                    var invalidParameters = ScanParameters.Count(p => p.IsValid == false);

                    return invalidParameters == 0;
                }

                return false;
            }
        }

        public bool IsStopEnabled
        {
            get
            {
                // Stop is offered while a scan runs, until StopScan has been used once.
                return isScanOngoing && !isStopping;
            }
        }

        public bool IsStopVisible
        {
            get
            {
                return isScanOngoing;
            }
        }

        /// <summary>
        /// Title common for all device scan windows
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return windowTitle;
            }
        }

        /// <summary>
        /// Window label containing name of the bus for which the search was initiated
        /// </summary>
        public string WindowLabel
        {
            get
            {
                return windowLabel;
            }
        }

        public bool? CloseWindow
        {
            get
            {
                return closeWindow;
            }

            set
            {
                // Notifies only on a real change, which is why CanClose resets the value to null.
                if (closeWindow != value)
                {
                    closeWindow = value;
                    OnPropertyChanged("CloseWindow");
                }
            }
        }

        public ICommand StopScanCommand { get; private set; }
        public ICommand StartScanCommand { get; private set; }
        public ICommand AcceptCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand ClosingCommand { get; private set; }

        public IEnumerable<string> ParametersNames
        {
            get
            {
                return parametersNames;
            }
            private set
            {
                parametersNames = value;
                OnPropertyChanged("ParametersNames");
            }
        }

        public string[] SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        public string[][] MediaParameters
        {
            get
            {
                return mediaParameters;
            }
            private set
            {
                mediaParameters = value;
                OnPropertyChanged("MediaParameters");
            }
        }

        public ReadOnlyCollection<MediaParameter> ScanParameters
        {
            get
            {
                return scanParameters;
            }
            private set
            {
                // Reference comparison: a new collection always notifies, even with equal
                // contents.
                if (scanParameters != value)
                {
                    scanParameters = value;
                    OnPropertyChanged("ScanParameters");
                    OnPropertyChanged("IsStartEnabled");
                }
            }
        }

        public bool IsScanNotOngoing
        {
            get
            {
                return !IsScanOngoing;
            }
        }

        public bool IsScanOngoing
        {
            get
            {
                return isScanOngoing;
            }
            // Raises every property derived from the flag on each set, even when the value is
            // unchanged.
            set
            {
                isScanOngoing = value;
                OnPropertyChanged("IsStartEnabled");
                OnPropertyChanged("IsStopEnabled");
                OnPropertyChanged("IsStopVisible");
                OnPropertyChanged("IsScanOngoing");
                OnPropertyChanged("IsScanNotOngoing");
            }
        }

        private bool CanClose()
        {
            if (IsScanOngoing)
            {
                return false;
            }

            if (executeCancelCommandOnClosing == false)
            {
                return true;
            }

            // A confirmation result of false or null both refuse the close.
            var close = IsScanOngoing == false && showConfirmationWindowCommand.Execute() == true;

            if (!close)
            {
                CloseWindow = null;
            }

            return close;
        }

        /// <summary>
        /// Accept needs a finished scan with at least one media and a selected row. If the first
        /// media has an IS_RESERVED parameter, its position gives the column read from the selected
        /// row, and accept is allowed only when that value is "no" in any case. For example, with
        /// parameters [NAME, IS_RESERVED], a row ["x", "No"] returns true and ["x", "yes"] returns
        /// false.
        /// </summary>
        private bool CanAccept()
        {
            if (IsScanOngoing)
            {
                return false;
            }

            if (configurations == null)
            {
                return false;
            }

            var configuration = configurations.FirstOrDefault();

            if (configuration == null)
            {
                return false;
            }

            if (SelectedItem == null)
            {
                return false;
            }

            // The first media's parameter order serves as the column layout for every row.
            var reservedParm = configuration.ConnectivityMediaParameters.FirstOrDefault(param => param.Name == "IS_RESERVED");

            if (reservedParm == null)
            {
                return true;
            }

            var index = configuration.ConnectivityMediaParameters.IndexOf(reservedParm);

            return string.Equals(SelectedItem[index], "no", System.StringComparison.InvariantCultureIgnoreCase);
        }

        private void StopScan()
        {
            // Cancelling only signals the token; the flags are cleared by the continuation in
            // StartScan once the scan task ends.
            isStopping = true;

            OnPropertyChanged("IsStopEnabled");

            cancellationTokenSource.Cancel();
        }

        private void OnAccept()
        {
            // SelectedIndex picks the scanned media; SetConfiguration also makes that media the
            // scanner's active one.
            var finalScanConfiguration = model.MergeConfigurations(model.GetConfiguration(), configurations[SelectedIndex]);
            model.SetConfiguration(finalScanConfiguration);

            CloseWindow = true;
        }

        private void StartScan()
        {
            // Clears the previous results before the new scan starts.
            MediaParameters = null;
            IsScanOngoing = true;
            
            // Joins the parameters as name:value pairs, each followed by a space; A=1 and B=x give
            // "A:1 B:x ".
            string initialScanString = scanParameters.Aggregate(string.Empty, (current, parameter) => current + (parameter.Name + ":" + parameter.CurrentValue + " "));

            cancellationTokenSource = new CancellationTokenSource();
            // Captured on the calling thread, so StartScan must run on the UI thread for
            // OnScanCompleted to update bound properties there.
            TaskScheduler uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            model.ScanAsync(initialScanString, cancellationTokenSource.Token).
                ContinueWith(OnScanCompleted, uiTaskScheduler).
                ContinueWith(_ =>
                                 {
                                     isStopping = false;
                                     IsScanOngoing = false;
                                     // Makes WPF query every command's CanExecute again so the
                                     // buttons reflect the finished scan.
                                     System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                                 }, TaskContinuationOptions.ExecuteSynchronously);
        }

        private void OnScanCompleted(Task<ConnectivityMediaScanResult> task)
        {
            // The task's own fault and cancellation are checked first because reading Result on
            // such a task throws; a result error, a cancelled result or zero media also leave the
            // grid empty.
            if (task.Exception != null || task.IsCanceled || task.Result.Error != null || task.Result.IsCanceled || task.Result.FoundMedias.Count == 0)
            {
                MediaParameters = null;
                return;
            }

            configurations = task.Result.FoundMedias;
            // Column headers come from the first media's friendly names, matching the column order
            // used by CanAccept.
            ParametersNames = configurations.First().ConnectivityMediaParameters.Select(parameter => parameter.FriendlyName);

            int rows = 0;
            var parameters = new string[configurations.Count][];

            foreach (var mediaConfig in configurations)
            {
                var values = new string[mediaConfig.ConnectivityMediaParameters.Count];

                int columns = 0;
                foreach (var mediaParam in mediaConfig.ConnectivityMediaParameters)
                {
                    values[columns++] = mediaParam.Value;
                }

                parameters[rows++] = values;
            }

            MediaParameters = parameters;
            // Selects the first row so SelectedItem is set and accept can be evaluated straight
            // away.
            SelectedIndex = 0;
        }

        private void OnMediaParameterValidationRequired()
        {   
        }
    }
}
