/*
 * Hosts the product code change plug-in as a WinForms view: the constructor builds the model,
 * preferences and presenter, and the presenter then drives the screen through the properties,
 * events and dialog methods of IPapiProductCodeChangeView. The grid of installed data packages is
 * filled through IDataPackagesView, with rows added, cleared, read back as the selected package,
 * and hidden or shown by three per-column text filters. Nearly every member routes its work
 * through InvokeIfNeeded, so the presenter can call in from any thread while controls are touched
 * only on the UI thread. Activate and Deactivate forward to the presenter and attach or detach the
 * filter handlers, and button clicks forward straight to the presenter.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.OnlineDataPackagesDialog;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.ProductApi.Product;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
  [PlugIn]
  [Feature(@"Product Code Change",
    typeof (Resources),
    @"Feature_DisplayName",
    @"Feature_Icon")]
  [FeatureImplementation(@"PAPI")]
  public sealed partial class PapiProductCodeChangeView : PlugInArea,
                                                          IPapiProductCodeChangeView,
                                                          IActivatable,
                                                          IDataPackagesView
  {
    /// <summary>
    /// Created once in the constructor with this view passed in, so every button action and
    /// activation call goes through this single presenter.
    /// </summary>
    private readonly PapiProductCodeChangePresenter presenter;
    /// <summary>
    /// Built when the view is built, and the same instance is always handed out by the
    /// ProductCodeChangeDialogView property.
    /// </summary>
    private readonly ProductCodeChangeDialogView productCodeChangeDialogView = new ProductCodeChangeDialogView();
    /// <summary>
    /// Left null until the InstalledDataPackages getter first runs, which creates it on the UI
    /// thread with this view as its IDataPackagesView.
    /// </summary>
    private IDataPackageList installedDataPackages;

    public PapiProductCodeChangeView(IPapi papi,
                                     IActionReporting reportSender,
                                     IPreferences preferences,
                                     IApplicationNetworkMode applicationNetworkMode,
                                     IDownloadManager downloadManager,
                                     IFiReManager fiReManager,
                                     IFiReReporting fiReReporting,
                                     IDataPackageDownload dataPackageDownload,
                                     IApplicationInfo applicationInfo,
                                     IDataPackagesPolicy dataPackagesPolicy
      )
    {
      // Must run first, because the following lines read the grid's header height and row
      // template, and those controls exist only after this call.
      InitializeComponent();

      // Setting the minimum and maximum to the same height pins the grid to its header plus
      // exactly seven rows, so the auto-sizing table cannot grow or shrink it. For example, a
      // 45-pixel header with 22-pixel rows gives 45 + 7 × 22 = 199 pixels; a width of 0 leaves the
      // width unconstrained.
      dgvInstalledDataPackages.MinimumSize = new Size(0,
                                                      dgvInstalledDataPackages.ColumnHeadersHeight + 7 *
                                                      dgvInstalledDataPackages.RowTemplate.Height);
      dgvInstalledDataPackages.MaximumSize = new Size(0,
                                                      dgvInstalledDataPackages.ColumnHeadersHeight + 7 *
                                                      dgvInstalledDataPackages.RowTemplate.Height);

      ckAutoVariantsUpdate.Adapter = CareSuiteCheckBoxAdapter.Instance;

      PlugInName = Resources.Feature_DisplayName;

      // The model receives only the device API, action reporting, network mode and data package
      // policy; the raw preferences are first wrapped in ProductCodeChangePreferences before the
      // presenter gets them.
      var model = new PapiProductCodeChangeModel(papi, reportSender, applicationNetworkMode, dataPackagesPolicy);
      var productCodeChangePreferences = new ProductCodeChangePreferences(preferences);

      presenter = new PapiProductCodeChangePresenter(
        this,
        model,
        productCodeChangePreferences,
        downloadManager,
        fiReManager,
        fiReReporting,
        dataPackageDownload,
        applicationInfo);
    }

    #region Implementation of IPapiProductCodeChangeView

    /// <summary>
    /// Raised from the grid's SelectionChanged handler and the checkbox's CheckedChanged handler
    /// further down.
    /// </summary>
    public event EventHandler<EventArgs> DataPackageSelectionChanged;
    public event EventHandler<EventArgs> AutomaticUpdateChanged;

    public bool AutomaticUpdate
    {
      // The local is written inside the lambda, so the result is only the checkbox state if the
      // delegate has finished before the getter returns; otherwise the initial false is returned.
      get
      {
        var automaticUpdate = false;

        this.InvokeIfNeeded(() => { automaticUpdate = ckAutoVariantsUpdate.Checked; });

        return automaticUpdate;
      }
      set { this.InvokeIfNeeded(() => { ckAutoVariantsUpdate.Checked = value; }); }
    }

    public string CurrentSoftwareVersion
    {
      set { this.InvokeIfNeeded(() => { currentSoftwareVesion.Text = value; }); }
    }

    public string CurrentProductCode
    {
      // Public callers can only write this value; reading it back is limited to this class and
      // goes through the UI thread like the setter.
      private get
      {
        var currentProductCode = String.Empty;

        this.InvokeIfNeeded(() => { currentProductCode = this.currentProductCode.Text; });

        return currentProductCode;
      }
      set { this.InvokeIfNeeded(() => { currentProductCode.Text = value; }); }
    }

    public bool FindOnlineEnabled
    {
      set { this.InvokeIfNeeded(() => { btnFindOnline.Enabled = value; }); }
    }

    public IProductCodeChangeDialogView ProductCodeChangeDialogView
    {
      get { return productCodeChangeDialogView; }
    }

    public IDataPackageList InstalledDataPackages
    {
      // Creating the list inside the marshalled lambda keeps its construction on the UI thread,
      // and the null check means later calls return the same list.
      get
      {
        this.InvokeIfNeeded(() =>
                              {
                                if (installedDataPackages == null)
                                  installedDataPackages = new DataPackageList(this);
                              });

        return installedDataPackages;
      }
    }

    public bool StartEnabled
    {
      set { this.InvokeIfNeeded(() => { btnStartProductCodeChange.Enabled = value; }); }
    }

    public bool UpdateEnabled
    {
      set { this.InvokeIfNeeded(() => { btnDataPackagesUpdate.Enabled = value; }); }
    }

    #endregion

    #region Implementation of IDataPackagesView

    DataPackageInfo IDataPackagesView.SelectedDataPackage
    {
      // Returns null when no row is selected; because MultiSelect is off and selection is by full
      // row, at most one row is selected and index 0 is that row.
      get
      {
        DataPackageInfo selectedDataPackage = null;

        this.InvokeIfNeeded(() =>
                              {
                                if (dgvInstalledDataPackages.SelectedRows.Count.Equals(0))
                                  return;

                                var selectedRow = dgvInstalledDataPackages.SelectedRows[0];

                                if (selectedRow == null)
                                  return;

                                // Only the three visible cell values are carried over, placed as
                                // product code, software version and variant name; every other
                                // field is null and availability is NotAvailable, so callers get
                                // no path or online data from this object.
                                selectedDataPackage = new DataPackageInfo(
                                  null,
                                  selectedRow.Cells[ProductCode.Name].Value.ToString(),
                                  selectedRow.Cells[SoftwareVersion.Name].Value.ToString(),
                                  null,
                                  selectedRow.Cells[VariantName.Name].Value.ToString(),
                                  null,
                                  DataPackageOnlineAvailability.NotAvailable);
                              });

        return selectedDataPackage;
      }
    }

    /// <summary>
    /// For each column, the preferred width over all cells including the header becomes both its
    /// minimum and its current width; because the columns use Fill sizing, they can still widen to
    /// fill the grid but never narrow below their longest content.
    /// </summary>
    public void AdjustInstalledDataPackagesView()
    {
      this.InvokeIfNeeded(() =>
                            {
                              int productCodeColumnMinimumWidth =
                                dgvInstalledDataPackages.Columns[ProductCode.Name].GetPreferredWidth(
                                  DataGridViewAutoSizeColumnMode.AllCells,
                                  true);
                              dgvInstalledDataPackages.Columns[ProductCode.Name].MinimumWidth =
                                productCodeColumnMinimumWidth;
                              dgvInstalledDataPackages.Columns[ProductCode.Name].Width = productCodeColumnMinimumWidth;

                              int variantNameColumnMinimumWidth =
                                dgvInstalledDataPackages.Columns[VariantName.Name].GetPreferredWidth(
                                  DataGridViewAutoSizeColumnMode.AllCells,
                                  true);
                              dgvInstalledDataPackages.Columns[VariantName.Name].MinimumWidth =
                                variantNameColumnMinimumWidth;
                              dgvInstalledDataPackages.Columns[VariantName.Name].Width = variantNameColumnMinimumWidth;

                              int softwareVersionColumnMinimumWidth =
                                dgvInstalledDataPackages.Columns[SoftwareVersion.Name].GetPreferredWidth(
                                  DataGridViewAutoSizeColumnMode.AllCells,
                                  true);
                              dgvInstalledDataPackages.Columns[SoftwareVersion.Name].MinimumWidth =
                                softwareVersionColumnMinimumWidth;
                              dgvInstalledDataPackages.Columns[SoftwareVersion.Name].Width = softwareVersionColumnMinimumWidth;
                            });
    }

    /// <summary>
    /// Clearing the boxes raises TextChanged, so while the view is activated OnFilterTextChanged
    /// reruns, and since every string contains the empty string, every row becomes visible again.
    /// </summary>
    public void ClearInstalledDataPackagesFilters()
    {
      this.InvokeIfNeeded(() =>
                            {
                              ProductCode.FilterControl.Text = String.Empty;
                              VariantName.FilterControl.Text = String.Empty;
                              SoftwareVersion.FilterControl.Text = String.Empty;
                            });
    }

    public void ShowDataPackageWarning(string message)
    {
      this.InvokeIfNeeded(() =>
                            {
                              // The dialog is modal with a single OK button and is disposed as
                              // soon as it closes.
                              using (var warningDialog = new WarningDialog(message, MessageBoxButtons.OK))
                                warningDialog.ShowDialog();
                            });
    }

    public void ShowOnlineDatapackagesDialog(string productType,
                                             string softwareVersion,
                                             IDataPackageDownload dataPackageDownload,
                                             IFiReManager fiReManager,
                                             IProduct product)
    {
      // The online dialog is shown modally with this view as its owner; only after it closes is
      // its Error checked, and a non-null error is reported through the same warning dialog path
      // used elsewhere.
      this.InvokeIfNeeded(() =>
                            {
                              using (var onlineDataPackages =
                                new OnlineDataPackagesDialogView(
                                  productType,
                                  softwareVersion,
                                  dataPackageDownload,
                                  fiReManager,
                                  product))
                              {
                                onlineDataPackages.ShowDialog(this);

                                if (onlineDataPackages.Error != null)
                                  ShowDataPackageWarning(onlineDataPackages.Error.Message);
                              }
                            });
    }

    public void ShowProductCodeChangeResult(string message, bool succeeded, Exception error)
    {
      // With no exception, a MessageDialog shows the message under the view's Text and a Success
      // or Aborted label chosen by succeeded; with an exception, an ExceptionDialog shows the
      // message and the exception, and succeeded is not used.
      this.InvokeIfNeeded(() =>
                            {
                              using (
                                CareSuiteForm resultDialog =
                                  (
                                  error == null)
                                    ? (CareSuiteForm) new MessageDialog(
                                        message,
                                        Text,
                                        succeeded ? Resources.Success : Resources.Aborted)
                                    : new ExceptionDialog(message, error)
                                )
                              {
                                resultDialog.ShowDialog(this);
                              }
                            });
    }

    #endregion

    #region Implementation of IActivatable

    void IActivatable.Activate()
    {
      // The presenter is activated before the filter handlers are attached, and Deactivate
      // detaches the same three handlers, so each Activate must be paired with a Deactivate or the
      // handler would run more than once per keystroke.
      this.InvokeIfNeeded(() =>
                            {
                              presenter.Activate();

                              ProductCode.FilterControl.TextChanged += OnFilterTextChanged;
                              VariantName.FilterControl.TextChanged += OnFilterTextChanged;
                              SoftwareVersion.FilterControl.TextChanged += OnFilterTextChanged;
                            });
    }

    void IActivatable.Deactivate()
    {
      this.InvokeIfNeeded(() =>
                            {
                              presenter.Deactivate();

                              ProductCode.FilterControl.TextChanged -= OnFilterTextChanged;
                              VariantName.FilterControl.TextChanged -= OnFilterTextChanged;
                              SoftwareVersion.FilterControl.TextChanged -= OnFilterTextChanged;
                            });
    }

    #endregion

    #region Implementation of IDataPackagesView

    void IDataPackagesView.Add(DataPackageInfo dataPackage)
    {
      // The null check runs before marshalling, so a null argument throws on the caller's thread
      // rather than inside the UI-thread delegate.
      if (dataPackage == null) throw new ArgumentNullException(@"dataPackage");

      this.InvokeIfNeeded(() =>
                            {
                              var row = new DataGridViewRow();
                              // Values are passed in the grid's column order (code, variant,
                              // version), which must match the order the columns were added to the
                              // grid.
                              row.CreateCells(dgvInstalledDataPackages,
                                              dataPackage.ProductCode,
                                              dataPackage.VariantDescription,
                                              dataPackage.SoftwareVersion);
                              // Each of the three cells shows the package's VplPath as its
                              // tooltip, so hovering anywhere on the row reveals the file behind
                              // it.
                              row.Cells[0].ToolTipText = dataPackage.VplPath;
                              row.Cells[1].ToolTipText = dataPackage.VplPath;
                              row.Cells[2].ToolTipText = dataPackage.VplPath;
                              dgvInstalledDataPackages.Rows.Add(row);
                            });
    }

    void IDataPackagesView.Clear()
    {
      this.InvokeIfNeeded(() => dgvInstalledDataPackages.Rows.Clear());
    }

    int IDataPackagesView.GetDataPackageHashCode(DataPackageInfo dataPackage)
    {
      if (dataPackage == null) throw new ArgumentNullException(@"dataPackage");

      // All three fields must be non-empty, otherwise InvalidOperationException is thrown instead
      // of returning a hash.
      if (String.IsNullOrEmpty(dataPackage.ProductCode) ||
          String.IsNullOrEmpty(dataPackage.VariantDescription) ||
          String.IsNullOrEmpty(dataPackage.SoftwareVersion))
        throw new InvalidOperationException();

      // The hash comes from the three strings joined with no separator under the invariant
      // culture; for example, code "A1", variant "B" and version "2" are hashed as the string
      // "A1B2".
      int hashCode = String.Format(CultureInfo.InvariantCulture, @"{0}{1}{2}", dataPackage.ProductCode, dataPackage.VariantDescription,
                                   dataPackage.SoftwareVersion).GetHashCode();
      return hashCode;
    }

    #endregion

    public void ShowWarningDialog(string warningMessage)
    {
      // Unlike the other members, this uses an explicit Invoke that re-enters the method on the UI
      // thread, where InvokeRequired is false, so the dialog is shown on the second pass.
      if (InvokeRequired)
      {
        Invoke((MethodInvoker) (() => ShowWarningDialog(warningMessage)));
        return;
      }
      using (var warningDialog = new WarningDialog(warningMessage, MessageBoxButtons.OK))
      {
        warningDialog.ShowDialog();
      }
    }

    private void OnAutoVariantsUpdateCheckedChanged(object sender, EventArgs e)
    {
      // The event is copied to a local before the null check, so an unsubscribe made between the
      // check and the call cannot turn it into a null call.
      var autoVariantsUpdateChanged = AutomaticUpdateChanged;

      if (autoVariantsUpdateChanged != null)
        autoVariantsUpdateChanged(this, e);
    }

    private void OnButtonVariantsUpdateClick(object sender, EventArgs e)
    {
      // The Update list button asks the presenter to refresh the grid contents.
      presenter.UpdateInstalledDataPackagesView();
    }

    /// <summary>
    /// Runs whenever any of the three filter boxes changes and recomputes visibility for every row,
    /// reading all three filters each time.
    /// </summary>
    private void OnFilterTextChanged(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in dgvInstalledDataPackages.Rows)
      {
        // Product code filter
        var productCode = row.Cells[ProductCode.Name].Value.ToString();
        var productCodeFilter = ProductCode.FilterControl.Text;

        // This is a case-insensitive ordinal substring match: filter "ab" against code "XAB1"
        // gives IndexOf 1, which counts as a match, while an empty filter gives 0 and matches
        // every row.
        var filteredByProductCode = productCode.IndexOf(productCodeFilter, StringComparison.OrdinalIgnoreCase) >= 0;

        // Variant name filter
        var variantName = row.Cells[VariantName.Name].Value.ToString();
        var variantNameFilter = VariantName.FilterControl.Text;

        var filteredByVariantName = variantName.IndexOf(variantNameFilter, StringComparison.OrdinalIgnoreCase) >= 0;

        // Software version filter
        var softwareVersion = row.Cells[SoftwareVersion.Name].Value.ToString();
        var softwareVersionFilter = SoftwareVersion.FilterControl.Text;

        var filteredBySoftwareVersion = softwareVersion.IndexOf(softwareVersionFilter, StringComparison.OrdinalIgnoreCase) >= 0;

        // IMPLICIT AND is used as filter type of each data grid view columns
        if (filteredByProductCode && filteredByVariantName != false && filteredBySoftwareVersion != false)
          row.Visible = true;
        else
          row.Visible = false;
      }
    }

    private void OnInstalledDataPackagesSelectionChanged(object sender, EventArgs e)
    {
      // Uses the same local-copy pattern as the checkbox handler before raising the selection
      // event to the presenter.
      var dataPackageSelectionChanged = DataPackageSelectionChanged;

      if (dataPackageSelectionChanged != null)
        dataPackageSelectionChanged(this, e);
    }

    private void OnStartProductCodeChangeClick(object sender, EventArgs e)
    {
      // The Start button starts out disabled, and only the presenter enables it through
      // StartEnabled before this can run.
      presenter.ChangeProductCode();
    }

    private void OnFindOnlineClick(object sender, EventArgs e)
    {
      // The presenter decides what to do for Find online and calls back into
      // ShowOnlineDatapackagesDialog when the dialog is needed.
      presenter.HandleFindOnline();
    }
  }
}
