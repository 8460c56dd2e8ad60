/*
 * Gathers phones reported by two connection watchers, one for Windows phones and one for USB
 * mass-storage devices, into a single ConnectedDevices collection, and prints IMEI labels for them
 * through PrintingManager. Collection changes are posted through the view's BeginInvokeIfNeeded,
 * and the view's rename, print-all and menu controls follow the collection as it becomes empty or
 * non-empty. Keys from a KeyboardListener build up in a buffer, and a run of 15 digits followed by
 * a non-digit raises ImeiScanned. The key handler is detached while dialogs or cell editing are
 * active and reattached afterwards. View must be set before Activate, and Deactivate stops both
 * watchers and empties the collection.
 */
using System;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.Pelravik;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Forms;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Model;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader
{
    /// <summary>
    /// Activate and Deactivate form a pair: the first loads the devices already present and starts
    /// watching, and the second stops watching and clears the list.
    /// </summary>
    public sealed class MultiImeiReaderPresenter : IActivatable
    {
        /// <summary>
        /// Filter string given to the USB mass-storage watcher, which uses it as it stands.
        /// </summary>
        private const string NokiaProduct = "VID_0421";
        /// <summary>
        /// Upper bound on buffered key characters: past it the oldest character is dropped, so the
        /// buffer holds at most 100.
        /// </summary>
        private const int keyboardBufferSize = 100;
        private MultiImeiReaderView view;

        private WinPhoneConnectionWatcher winPhoneConnectionWatcher;
        private UsbMassStorageDeviceConnectionWatcher usbUsbMassStorageDeviceConnetionWatcher;

        private ConnectedDevices connectedDevices;
        private PrintingManager printingManager;

        private KeyboardListener keyboardListener;
        /// <summary>
        /// Holds keystrokes since the last recognised IMEI and is reset to empty after each one.
        /// </summary>
        private string keyboardBuffer = string.Empty;

        /// <summary>
        /// Both watchers report to the same connect and disconnect handlers, so devices of either
        /// kind end up in one collection. The key handler is attached here, while the watchers are
        /// started only in Activate.
        /// </summary>
        public MultiImeiReaderPresenter(ConnectionManager connectionManager, IMultiWezenImeiReader multiWezenImeiReader, IMultiPelravikImeiReader multiPelravikImeiReader)
        {
            printingManager = new PrintingManager();
            printingManager.Printing += OnPrinting;
            printingManager.Printed += OnPrinted;

            winPhoneConnectionWatcher = new WinPhoneConnectionWatcher(connectionManager, multiWezenImeiReader, multiPelravikImeiReader);
            winPhoneConnectionWatcher.DeviceConnected += OnDeviceConnected;
            winPhoneConnectionWatcher.DeviceDisconnected += OnDeviceDisconnected;

            usbUsbMassStorageDeviceConnetionWatcher = new UsbMassStorageDeviceConnectionWatcher(NokiaProduct);
            usbUsbMassStorageDeviceConnetionWatcher.DeviceConnected += OnDeviceConnected;
            usbUsbMassStorageDeviceConnetionWatcher.DeviceDisconnected += OnDeviceDisconnected;

            connectedDevices = new ConnectedDevices();
            connectedDevices.LastDeviceDisconnected += OnConnectedDevicesEmpty;
            connectedDevices.FirstDeviceConnected += OnConnectedDevicesNotEmpty;

            keyboardListener = new KeyboardListener();
            Register(keyboardListener);
        }

        public event EventHandler<ImeiScannedEventArgs> ImeiScanned;

        /// <summary>
        /// The setter also hands the view to the USB watcher, and View is dereferenced without a
        /// null check throughout, so it must be set before any other member is used.
        /// </summary>
        internal MultiImeiReaderView View
        {
            get { return view; }
            set
            {
                view = value;
                usbUsbMassStorageDeviceConnetionWatcher.View = value;
            }
        }

        /// <summary>
        /// Reads or writes the selected device's cable name, or returns empty when nothing is
        /// selected. The setter also records the name under the device's PortId in both watchers'
        /// mapping managers, so the two mappings stay in step with the device.
        /// </summary>
        internal string Name
        {
            get
            {
                ConnectedDevice selectedDevice = View.SelectedDevice;

                if (selectedDevice != null)
                {
                    return selectedDevice.CableName;
                }

                return string.Empty;
            }

            set
            {
                ConnectedDevice selectedDevice = View.SelectedDevice;

                if (selectedDevice != null)
                {
                    selectedDevice.CableName = value;
                    usbUsbMassStorageDeviceConnetionWatcher.CableNameMappingManager.SetCableName(selectedDevice.PortId, selectedDevice.CableName);
                    winPhoneConnectionWatcher.CableNameMappingManager.SetCableName(selectedDevice.PortId, selectedDevice.CableName);
                }
            }
        }

        /// <summary>
        /// Unlike Name, the setter changes only the device object and records nothing in the
        /// watchers.
        /// </summary>
        internal string Imei
        {
            get
            {
                ConnectedDevice selectedDevice = View.SelectedDevice;

                if (selectedDevice != null)
                {
                    return selectedDevice.Imei;
                }

                return string.Empty;
            }

            set
            {
                ConnectedDevice selectedDevice = View.SelectedDevice;

                if (selectedDevice != null)
                {
                    selectedDevice.Imei = value;
                }
            }
        }

        internal PrintingManager PrintingManager
        {
            get
            {
                return printingManager;
            }
        }

        public void DisposeKeyboardListener()
        {
            keyboardListener.Dispose();
        }

        /// <summary>
        /// Example: the keys "1234567890123456" and then "\r" leave no match until the "\r"
        /// arrives, and then the leftmost match skips the first digit, so ExtractImei returns
        /// "234567890123456". A run longer than 15 digits therefore yields its last 15.
        /// </summary>
        private void KeyboardListenerKeyPress(object sender, KeyPressEventArgs e)
        {
            keyboardBuffer += e.KeyChar;

            // Trimming from the front keeps the newest keys, so an IMEI at the end of a long
            // stream of input is still found.
            if (keyboardBuffer.Length > keyboardBufferSize)
            {
                keyboardBuffer = keyboardBuffer.Substring(1);
            }

            string imei = ExtractImei(keyboardBuffer);

            if (!string.IsNullOrEmpty(imei))
            {
                // identify is true when a listed device already carries this IMEI, compared
                // case-insensitively.
                bool identify = ConnectedDevices.Contains((device) =>
                {
                    return device.Imei.Equals(imei, StringComparison.OrdinalIgnoreCase);
                });

                RaiseImeiScanned(new ImeiScannedEventArgs(imei, identify));
                // Clearing the buffer stops the same scan from matching again on the next key
                // press.
                keyboardBuffer = string.Empty;
            }
        }

        private void RaiseImeiScanned(ImeiScannedEventArgs e)
        {
            // Copying the delegate first keeps a subscriber that detaches between the null check
            // and the call from causing a null dereference.
            var handler = ImeiScanned;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Returns the last match without its terminating non-digit, or empty when no match is
        /// found.
        /// </summary>
        private static string ExtractImei(string buffer)
        {
            var regex = new Regex(@"[0-9]{15}[^0-9]{1}");
            var matches = regex.Matches(buffer);

            if (matches.Count > 0)
            {
                // If the buffer holds several complete scans, only the most recent one is
                // reported.
                var lastScan = matches[matches.Count - 1].Value;

                return lastScan.Substring(0, lastScan.Length - 1);
            }

            return string.Empty;
        }

        private void OnConnectedDevicesNotEmpty(object sender, EventArgs e)
        {
            View.EnableRename();
            View.EnablePrintAll();
            View.EnableOrDisableAllMenuItems(true);
            View.RefreshPreview();
        }

        private void OnConnectedDevicesEmpty(object sender, EventArgs e)
        {
            View.DisableRename();
            View.DisablePrintAll();
            View.EnableOrDisableAllMenuItems(false);
            View.RefreshPreview();
        }

        private void Register(KeyboardListener keyboardListener)
        {
            keyboardListener.KeyPress += KeyboardListenerKeyPress;
        }

        private void Unregister(KeyboardListener keyboardListener)
        {
            keyboardListener.KeyPress -= KeyboardListenerKeyPress;
        }

        /// <summary>
        /// Adding happens inside the posted delegate, so the AutoPrinting preference is read when
        /// the delegate runs, not when the event is raised.
        /// </summary>
        private void OnDeviceConnected(object sender, DeviceConnectedEventArgs e)
        {
            View.BeginInvokeIfNeeded((MethodInvoker)(() =>
            {
                connectedDevices.Add(e.ConnectedDevice);

                if (MultiImeiReaderPreferences.Instance.AutoPrinting)
                {
                    PrintLabelFor(e.ConnectedDevice);
                }
            }));
        }

        private void OnDeviceDisconnected(object sender, DeviceDisconnectedEventArgs e)
        {
            View.BeginInvokeIfNeeded((MethodInvoker)(() =>
            {
                // Removal is by PortId, so it relies on each device's PortId being unique within
                // the collection.
                connectedDevices.Remove(e.PortId);
            }));
        }

        internal ConnectedDevices ConnectedDevices
        {
            get
            {
                return connectedDevices;
            }
        }

        /// <summary>
        /// Copies the view's automatic-mode state into the shared preferences, where
        /// OnDeviceConnected reads it.
        /// </summary>
        internal void HandleAutoPrintChanged()
        {
            MultiImeiReaderPreferences.Instance.AutoPrinting = View.AutomaticMode;
        }

        /// <summary>
        /// Writes a trace only when both the exception and the reporter are non-null; the reporter
        /// is not otherwise used.
        /// </summary>
        public void ReportException(object reporter, Exception ex)
        {
            if (ex != null && reporter != null)
            {
                Tracer<MultiImeiReaderPresenter>.WriteError(ex);
            }
        }

        /// <summary>
        /// The order matters: USB devices already present are added synchronously, and the handler
        /// is attached before the asynchronous Windows phone collection starts, so an early
        /// completion is not lost. Only then do both watchers start reporting later changes.
        /// </summary>
        public void Activate()
        {
            View.AutomaticMode = MultiImeiReaderPreferences.Instance.AutoPrinting;

            var deviceDataList = usbUsbMassStorageDeviceConnetionWatcher.CollectConnectedDevices();
            ConnectedDevices.AddDevices(deviceDataList);
            winPhoneConnectionWatcher.ConnecetedDevicesCollected += OnWinPhoneConnectionWatcherConnecetedDevicesCollected;
            winPhoneConnectionWatcher.CollectConnectedDevicesAsync();

            usbUsbMassStorageDeviceConnetionWatcher.Start();
            winPhoneConnectionWatcher.Start();
        }

        /// <summary>
        /// Results of the asynchronous collection are posted through the view like every other
        /// change to the collection.
        /// </summary>
        private void OnWinPhoneConnectionWatcherConnecetedDevicesCollected(object sender, ConnectedDevicesCollectedEventArgs e)
        {
            View.BeginInvokeIfNeeded((MethodInvoker)(() =>
            {
                connectedDevices.AddDevices(e.Data);
            }));
        }

        /// <summary>
        /// Detaching the collection handler first means a completion raised after this point adds
        /// nothing to the list being cleared.
        /// </summary>
        public void Deactivate()
        {
            winPhoneConnectionWatcher.ConnecetedDevicesCollected -= OnWinPhoneConnectionWatcherConnecetedDevicesCollected;
            winPhoneConnectionWatcher.Stop();

            usbUsbMassStorageDeviceConnetionWatcher.Stop();
            connectedDevices.Clear();
        }

        /// <summary>
        /// A null device is ignored. Only Win32Exception is caught and traced; any other exception
        /// reaches the caller.
        /// </summary>
        internal void PrintLabelFor(ConnectedDevice connectedDevice)
        {
            if (connectedDevice != null)
            {
                try
                {
                    PrintingManager.PrintLabelFor(connectedDevice);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    ReportException(this, ex);
                }
            }
        }

        /// <summary>
        /// Printing every label runs on a thread-pool thread instead of the caller's thread, and a
        /// Win32Exception there is traced.
        /// </summary>
        internal void PrintAllLabels()
        {
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    PrintingManager.PrintLabelForAll(ConnectedDevices);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    ReportException(this, ex);
                }
            });
        }

        /// <summary>
        /// Refreshes the preview after the name is stored so the label shows the new value.
        /// </summary>
        private void SetCableName(string cableName)
        {
            Name = cableName;
            View.RefreshPreview();
        }

        private void SetImei(string imei)
        {
            Imei = imei;
            View.RefreshPreview();
        }

        /// <summary>
        /// Uses View.SelectedDevice without a null check, so a device must be selected. Load is
        /// wired to the same validator as the field changes, so the error text reflects the initial
        /// values as soon as the form opens. The IMEI box is editable only for devices that were
        /// not identified. The key handler is detached so that typing in the dialog is not read as
        /// a scan, and the finally block reattaches it even if the dialog throws.
        /// </summary>
        internal void EditImeiLabel()
        {
            var labelCreatorForm = new LabelCreatorForm();
            labelCreatorForm.ImeiChanged += HandleCableNameOrImeiChanged;
            labelCreatorForm.CableNameChanged += HandleCableNameOrImeiChanged;
            labelCreatorForm.Load += HandleCableNameOrImeiChanged;
            labelCreatorForm.CableName = View.SelectedDevice.CableName;
            labelCreatorForm.Imei = View.SelectedDevice.Imei;
            labelCreatorForm.EnableImeiBox = !View.SelectedDevice.WasIdentyfied;

            try
            {
                Unregister(keyboardListener);

                var result = labelCreatorForm.ShowDialog(View);

                if (result == DialogResult.OK)
                {
                    SetCableName(labelCreatorForm.CableName);
                    SetImei(labelCreatorForm.Imei);
                }
                else
                {
                    // On cancel, a device whose IMEI is non-empty but invalid is removed, while
                    // one with an empty IMEI stays in the list.
                    if (!IsImeiValid(View.SelectedDevice.Imei) && !string.IsNullOrEmpty(View.SelectedDevice.Imei))
                    {
                        HandleRemoveStripMenuItemClick(View.SelectedDevice);
                    }
                }
            }
            finally
            {
                Register(keyboardListener);
                labelCreatorForm.Dispose();
            }
        }

        /// <summary>
        /// An invalid IMEI takes priority over a cable name in use, and the message is empty only
        /// when both pass. The cable name check runs against the view's selected device.
        /// </summary>
        private void HandleCableNameOrImeiChanged(object sender, EventArgs e)
        {
            var labelCreatorForm = sender as LabelCreatorForm;

            if (labelCreatorForm != null)
            {
                labelCreatorForm.ErrorMessage = !IsImeiValid(labelCreatorForm.Imei) ? Resources.Error_InvalidImei
                    : (!IsCableNameValid(labelCreatorForm.CableName) ? Resources.Error_LabelInUse : string.Empty);
            }
        }

        /// <summary>
        /// Adds a blank device, selects the last row and opens the label editor for the selected
        /// device.
        /// </summary>
        internal void HandleCreateButtonClick()
        {
            HandleCreateStripMenuItemClick();
            View.SelectLastDevice();
            EditImeiLabel();
        }

        /// <summary>
        /// Any exception from the settings dialog is traced instead of passed on, and the finally
        /// block reattaches the key handler in both cases.
        /// </summary>
        internal void ShowSettings()
        {
            try
            {
                Unregister(keyboardListener);

                using (var printingSettingsDialog = new PrintingSettingsDialog(this))
                {
                    printingSettingsDialog.ShowDialog(View);
                }
            }
            catch (Exception ex)
            {
                ReportException(this, ex);
            }
            finally
            {
                Register(keyboardListener);
            }
        }

        internal bool CanPrint()
        {
            return connectedDevices.Count > 0;
        }

        /// <summary>
        /// A name is accepted only when there is a selection and both watchers' mapping managers
        /// accept it for that PortId.
        /// </summary>
        internal bool IsCableNameValid(string name)
        {
            ConnectedDevice selectedDevice = View.SelectedDevice;

            if (selectedDevice == null)
            {
                return false;
            }

            var usbNameIsValid = usbUsbMassStorageDeviceConnetionWatcher.CableNameMappingManager.IsCableNameValid(selectedDevice.PortId, name);
            var wpNameIsValid = winPhoneConnectionWatcher.CableNameMappingManager.IsCableNameValid(selectedDevice.PortId, name);

            return usbNameIsValid && wpNameIsValid;
        }

        /// <summary>
        /// Requires exactly 15 characters that are all Char.IsDigit, which accepts any Unicode
        /// decimal digit, not only 0 to 9. For example, a 14-digit string fails the length test,
        /// and "12345678901234A" fails the digit test.
        /// </summary>
        internal bool IsImeiValid(string imei)
        {
            bool valid = true;

            if (string.IsNullOrEmpty(imei))
            {
                return false;
            }

            foreach (Char c in imei.ToCharArray())
            {
                valid = valid && Char.IsDigit(c);
            }

            valid = valid && imei.Length == 15;

            return valid;
        }

        internal void HandleRemoveStripMenuItemClick(ConnectedDevice selectedDevice)
        {
            if (selectedDevice != null)
            {
                // Removal is posted through the view, and the last device is then selected. A null
                // device is ignored.
                View.BeginInvokeIfNeeded(new MethodInvoker(() =>
                {
                    connectedDevices.Remove(selectedDevice.PortId);
                }));

                View.SelectLastDevice();
            }
        }

        internal void HandleCreateStripMenuItemClick()
        {
            View.BeginInvokeIfNeeded((MethodInvoker)(() =>
            {
                // A device added by hand starts from an empty string and gets its IMEI and cable
                // name in EditImeiLabel.
                connectedDevices.Add(new ConnectedDevice(string.Empty));
            }));
        }

        private void OnPrinting(object sender, PrintEventArgs e)
        {
            // InvokeIfNeeded is the synchronous form, so e.Cancel is already set when this handler
            // returns and the printing manager reads it. An empty printer name shows a warning and
            // cancels the job.
            View.InvokeIfNeeded(new MethodInvoker(() =>
            {
                if (string.IsNullOrEmpty(e.PrinterName))
                {
                    var noPrinterFoundDialog = new WarningDialog("No printers are installed.",
                                                                 "Multi IMEI Reader",
                                                                 MessageBoxButtons.OK);

                    noPrinterFoundDialog.ShowDialog();
                    e.Cancel = true;
                }
            }));
        }

        private void OnPrinted(object o, PrintEventArgs e)
        {
            // The sent-labels dialog shows e.Count and appears only while ShowSentToPrinterDialog
            // is set. Whatever the user chooses in that dialog is written back to the flag, so
            // later jobs can skip the dialog.
            View.BeginInvokeIfNeeded((MethodInvoker)(() =>
            {
                if (PrintingManager.ShowSentToPrinterDialog)
                {
                    var sentLabelForm = new SentLabelsForm { Counter = e.Count };
                    sentLabelForm.ShowDialog();

                    PrintingManager.ShowSentToPrinterDialog = sentLabelForm.ShowSentToPrinterDialog;
                    sentLabelForm.Dispose();
                }

                View.Refresh();
            }));
        }

        internal void HandleCellValueChanged()
        {
            View.RefreshPreview();
        }

        /// <summary>
        /// An invalid IMEI first opens the label editor, and the cell is marked only afterwards,
        /// using the IMEI as it stands after editing. The result is the empty string in every case.
        /// </summary>
        internal string HandleCellValueChanged(ConnectedDevice device)
        {
            if (!IsImeiValid(device.Imei))
            {
                EditImeiLabel();
            }
            View.BeginInvokeIfNeeded((MethodInvoker)(() =>
            {
                View.MarkIncorrectImei(device, IsImeiValid(device.Imei));
            }));

            View.RefreshPreview();
            return string.Empty;
        }

        public void HandleCellEditingEnds()
        {
            // Reattaches the key handler that HandleCellEditingStarts detached, so scans are read
            // again once the cell is no longer being edited.
            Register(keyboardListener);
        }

        public void HandleCellEditingStarts()
        {
            Unregister(keyboardListener);
        }
    }
}
