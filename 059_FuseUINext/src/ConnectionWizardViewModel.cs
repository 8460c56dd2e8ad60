/*
 * Runs a three-page add-connection wizard: Type, Parameters and Finish. The constructor drops the
 * bus named "USB", sorts the remaining media by preference, and selects the first one. Selecting a
 * media builds editable parameters with a filtered view and proposes a connection name. Back and
 * forward move an index through the page list, switch IsActive and re-run the filter, which hides
 * non-BASIC parameters before the finish page unless advanced parameters are shown. AddConnection
 * checks for a duplicate name, builds the configuration string, adds and optionally pairs the
 * connection, then sets CloseWizard.
 */
namespace FuseUINext
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel.Composition;
  using System.Linq;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Input;

  using Nokia.Fuse;

  using FuseUINext.ApplicationCommands;
  using FuseUINext.Views;
  using FuseUINext.Views.AddConnectionWizard;

  /// <summary>
  /// NonShared means each import gets a new instance, so every wizard starts with its own pages,
  /// selection and entered values.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [Export(typeof(ConnectionWizardViewModel))]
  public class ConnectionWizardViewModel : ViewModelBase
  {
    private readonly IConnectionWizardModel model;
    private readonly ChangeMediaConfigurationCommand connectionMediaConfigurationCommand;
    private readonly ShowConfirmationWindowCommand showConfirmationWindowCommand;
    private readonly ServerPortMediaValidator serverPortMediaValidator;
    private readonly IConnectionUtility connectionUtility;
    private readonly ReadOnlyCollection<PageViewModel> pageViewModels;

    /// <summary>
    /// Stays true until AddConnection succeeds; after that, CanClose lets the wizard close without
    /// asking the user to confirm.
    /// </summary>
    private bool executeCancelCommand = true;

    private ReadOnlyCollection<MediaTypeViewModel> availableMedias;
    private PageViewModel activePageViewModel;
    private bool pairWithServiceAdapter;
    private bool showAdvancedParamter;
    private FuseMediaConfiguration selectedMediaConfiguration;
    private bool showParameterGrid;
    private ReadOnlyCollection<MediaParameter> initialParameters;
    private string connectionName;

    /// <summary>
    /// Nullable so that CanClose can reset it to null when the user declines. A later Cancel that
    /// sets true then counts as a change, and the setter raises the notification again.
    /// </summary>
    private bool? closeWizard;

    [ImportingConstructor]
    public ConnectionWizardViewModel(IConnectionWizardModel model, ChangeMediaConfigurationCommand connectionMediaConfigurationCommand, ShowConfirmationWindowCommand showConfirmationWindowCommand, ServerPortMediaValidator serverPortMediaValidator, IConnectionUtility connectionUtility)
    {
      this.model = model;
      this.connectionMediaConfigurationCommand = connectionMediaConfigurationCommand;
      this.showConfirmationWindowCommand = showConfirmationWindowCommand;
      this.serverPortMediaValidator = serverPortMediaValidator;
      this.connectionUtility = connectionUtility;

      // The match is exact and case-sensitive, so only a bus named exactly "USB" is dropped; a
      // name such as "NFPD_USB" stays in the list.
      var availableMedias = from configuration in this.model.GetAvailableMedias() where configuration.BusName != "USB" select new MediaTypeViewModel(this, configuration);
      var availableMediaList = availableMedias.ToList();
      availableMediaList.Sort(MediaTypeViewModel.Comparision);
      AvailableMedias = new ReadOnlyCollection<MediaTypeViewModel>(availableMediaList);
      AvailableMedias[0].IsChecked = true;

      var connectionTypePage = new PageViewModel(new ConnectionTypePage(), "Type");
      var parametersPage = new PageViewModel(new ConnectionParametersPage(), "Parameters");
      var finishPage = new PageViewModel(new FinishPage(), "Finish");

      this.pageViewModels = new ReadOnlyCollection<PageViewModel>(new List<PageViewModel> { connectionTypePage, parametersPage, finishPage });

      this.pageViewModels[0].IsActive = true;

      this.ActivePageViewModel = this.pageViewModels[0];
      this.SelectedMediaConfiguration = this.AvailableMedias[0].MediaConfiguration;

      // Opens the media configuration editor with the values entered so far and adopts the
      // configuration it returns.
      this.ChangeSelectedConfigurationCommand = new RelayCommand(this.GetConfiguration, () => { return true; });
      this.GoBackCommand = new RelayCommand(this.GoBack, this.CanGoBack);
      this.GoForwardCommand = new RelayCommand(this.GoForward, this.CanGoForward);
      this.FinishCommand = new RelayCommand(this.AddConnection, this.CanFinish);
      // Cancel only requests closing. The confirmation lives in CanClose, the can-execute check of
      // ClosingCommand, whose own action does nothing.
      this.CancelCommand = new RelayCommand(() => { this.CloseWizard = true; }, () => { return true; });
      this.ClosingCommand = new RelayCommand(() => { }, this.CanClose);
    }

    public bool? CloseWizard
    {
      get
      {
        return this.closeWizard;
      }

      set
      {
        if (this.closeWizard != value)
        {
          this.closeWizard = value;
          this.OnPropertyChanged("CloseWizard");
        }
      }
    }

    public bool ShowParameterGrid
    {
      get
      {
        return this.showParameterGrid;
      }

      set
      {
        if (this.showParameterGrid != value)
        {
          this.showParameterGrid = value;
          this.OnPropertyChanged("ShowParameterGrid");
        }
      }
    }

    public bool ShowAdvancedParameters
    {
      get
      {
        return this.showAdvancedParamter;
      }

      // The filter reads this flag, so the view is refreshed before the change is announced.
      set
      {
        if (this.showAdvancedParamter != value)
        {
          this.showAdvancedParamter = value;
          this.RefreshInitialParametersFilter();

          this.OnPropertyChanged("ShowAdvancedParameters");
        }
      }
    }

    public ReadOnlyCollection<MediaParameter> InitialParameters
    {
      get
      {
        return this.initialParameters;
      }

      private set
      {
        if (this.initialParameters != value)
        {
          this.initialParameters = value;
          this.OnPropertyChanged("InitialParameters");
        }
      }
    }

    public bool PairWithServiceAdapter
    {
      get
      {
        return this.pairWithServiceAdapter;
      }

      set
      {
        if (this.pairWithServiceAdapter != value)
        {
          this.pairWithServiceAdapter = value;
          this.OnPropertyChanged("PairWithServiceAdapter");
        }
      }
    }

    public FuseMediaConfiguration SelectedMediaConfiguration
    {
      get
      {
        return this.selectedMediaConfiguration;
      }

      // The setter acts only when the reference changes. A new configuration replaces every
      // parameter with a fresh MediaParameter built from the configuration's own values, and
      // renames the connection.
      set
      {
        if (this.selectedMediaConfiguration != value)
        {
          this.selectedMediaConfiguration = value;
          this.OnPropertyChanged("SelectedMediaConfiguration");

          // Each parameter gets OnExternalServerPortValidationRequested as a callback, so one
          // parameter can trigger validation of the whole list.
          var initialParametersEnumerable = from parameter in this.selectedMediaConfiguration.Parameters select new MediaParameter(parameter, false, this.OnExternalServerPortValidationRequested);

          var newInitialParameters = initialParametersEnumerable.ToList().AsReadOnly();
          // The filter is attached to the default view of this list instance, and
          // RefreshInitialParametersFilter finds that same view again through InitialParameters.
          var defaultView = CollectionViewSource.GetDefaultView(newInitialParameters);
          defaultView.Filter = (parameter) =>
                               {
                                 if (this.ShowAdvancedParameters || this.ActivePageViewModel.Page is FinishPage)
                                 {
                                   return true;
                                 }

                                 var mediaParameter = (MediaParameter)parameter;
                                 return mediaParameter.Category == "BASIC";
                               };

          this.InitialParameters = newInitialParameters;

          // The grid is hidden when the selected media has no parameters.
          this.ShowParameterGrid = this.InitialParameters.Count > 0;

          // Update auto generated initial value:
          this.ConnectionName = this.connectionUtility.GetNextName(this.SelectedMediaConfiguration.BusFriendlyName);
        }
      }
    }

    public string ConnectionName
    {
      get
      {
        return this.connectionName;
      }
      set
      {
        if (this.connectionName != value)
        {
          this.connectionName = value;
          this.OnPropertyChanged("ConnectionName");
        }
      }
    }

    public PageViewModel ActivePageViewModel
    {
      get
      {
        return this.activePageViewModel;
      }

      set
      {
        if (this.activePageViewModel != value)
        {
          this.activePageViewModel = value;
          this.OnPropertyChanged("ActivePageViewModel");
        }
      }
    }

    public ReadOnlyCollection<PageViewModel> PageViewModels
    {
      get
      {
        return this.pageViewModels;
      }
    }

    public ReadOnlyCollection<MediaTypeViewModel> AvailableMedias
    {
      get
      {
        return this.availableMedias;
      }

      set
      {
        if (this.availableMedias != value)
        {
          this.availableMedias = value;
          this.OnPropertyChanged("AvailableMedias");
        }
      }
    }

    public ICommand GoBackCommand { get; private set; }

    public ICommand GoForwardCommand { get; private set; }

    public ICommand FinishCommand { get; private set; }

    public ICommand CancelCommand { get; private set; }

    public ICommand ClosingCommand { get; private set; }

    public ICommand ChangeSelectedConfigurationCommand { get; private set; }

    /// <summary>
    /// This is derived from the page index and raises no notification by itself; GoForward and
    /// GoBack raise it. With three pages it is false only on index 2.
    /// </summary>
    public bool IsGoForwardVisible
    {
      get
      {
        return this.pageViewModels.IndexOf(this.activePageViewModel) < this.pageViewModels.Count - 1;
      }
    }

    private bool CanClose()
    {
      if (!this.executeCancelCommand)
      {
        return true;
      }

      // Only an explicit true from the dialog allows closing; false or null keeps the wizard open
      // and clears CloseWizard.
      bool result = this.showConfirmationWindowCommand.Execute(
                        FuseUINext.Properties.Resources.ConnectionWizard_CancelWizardTitle,
                        FuseUINext.Properties.Resources.ConnectionWizard_CancelWizardMessage) == true;
      if (result == false)
      {
        this.CloseWizard = null;
      }

      return result;
    }

    /// <summary>
    /// Leaving the first page is always allowed. From the middle page, every parameter must be
    /// valid and the name must not be empty; for example, 2 valid out of 3 gives 2 != 3, so it
    /// returns false. On the last page it returns false.
    /// </summary>
    private bool CanGoForward()
    {
      if (this.pageViewModels.IndexOf(this.activePageViewModel) != 0)
      {
        if (this.IsGoForwardVisible)
        {
          return this.InitialParameters.Count(p => p.IsValid) == this.InitialParameters.Count && !string.IsNullOrEmpty(this.ConnectionName);
        }

        return false;
      }

      return true;
    }

    private void GetConfiguration()
    {
      var fuseMedia = this.SelectedMediaConfiguration;

      // Copies every parameter, replacing only its value with the CurrentValue of the edited
      // parameter that has the same Name. First throws if no such edited parameter exists.
      var modifiedFuseMedia = from p in fuseMedia.Parameters select new FuseMediaParameter(
                                                                     p.Name,
                                                                     p.FriendlyName,
                                                                     this.InitialParameters.First(ip => { return ip.Name == p.Name; }).CurrentValue,
                                                                     p.Description,
                                                                     p.Category,
                                                                     p.Type,
                                                                     p.MinValue,
                                                                     p.MaxValue,
                                                                     p.MaxLength,
                                                                     p.IntegerArrayAllowedValues,
                                                                     p.StringArrayAllowedValues);

      var result = this.connectionMediaConfigurationCommand.Execute(new FuseMediaConfiguration(fuseMedia.BusName, fuseMedia.BusFriendlyName, fuseMedia.ConnectivityMedia, modifiedFuseMedia));
      // The returned configuration goes through the setter, so a new instance rebuilds the
      // parameters and the proposed name.
      this.SelectedMediaConfiguration = result;
    }

    /// <summary>
    /// There is no bounds check here; the method relies on CanGoForward to keep it off the last
    /// page. The refresh is needed because the filter depends on whether the finish page is active.
    /// </summary>
    private void GoForward()
    {
      int currentIndex = this.pageViewModels.IndexOf(this.ActivePageViewModel);
      this.PageViewModels[currentIndex].IsActive = false;
      this.ActivePageViewModel = this.pageViewModels[currentIndex + 1];
      this.PageViewModels[currentIndex + 1].IsActive = true;

      this.RefreshInitialParametersFilter();
      this.OnPropertyChanged("IsGoForwardVisible");
    }

    private bool CanGoBack()
    {
      return this.pageViewModels.IndexOf(this.activePageViewModel) > 0;
    }

    /// <summary>
    /// Relies on CanGoBack to keep the index above 0.
    /// </summary>
    private void GoBack()
    {
      int currentIndex = this.pageViewModels.IndexOf(this.ActivePageViewModel);
      this.PageViewModels[currentIndex].IsActive = false;
      this.ActivePageViewModel = this.pageViewModels[currentIndex - 1];
      this.PageViewModels[currentIndex - 1].IsActive = true;

      this.RefreshInitialParametersFilter();
      this.OnPropertyChanged("IsGoForwardVisible");
    }

    /// <summary>
    /// The name is not checked here, only on the move from the parameters page. On the last page,
    /// finishing requires no invalid parameter.
    /// </summary>
    private bool CanFinish()
    {
      if (this.pageViewModels.IndexOf(this.activePageViewModel) == this.pageViewModels.Count - 1)
      {
        return this.InitialParameters.Count(p => !p.IsValid) == 0;
      }

      return false;
    }

    private void AddConnection()
    {
      // Names are compared ignoring case, so "Phone" and "PHONE" count as duplicates.
      bool connectionIdentifierExists = this.connectionUtility.ConnectionIdentifierExists(identifier => string.Equals(identifier.FriendlyName, this.ConnectionName, System.StringComparison.InvariantCultureIgnoreCase));
      if (connectionIdentifierExists)
      {
        bool? result = (bool?)this.showConfirmationWindowCommand.Execute(FuseUINext.Properties.Resources.ConnectionWizard_DuplicateConnectionTitle, string.Format(FuseUINext.Properties.Resources.ConnectionWizard_DuplicateConnectionMessageFormat, this.ConnectionName));
        // Closing the duplicate dialog, or answering no, aborts without adding. Answering yes adds
        // a second connection with the same name.
        if (result == null || result == false)
        {
          return;
        }
      }

      var createdConnectionIdentifier = this.model.AddConnection(this.ConnectionName, this.CreateConnectionConfiguration());
      if (this.PairWithServiceAdapter)
      {
        this.model.PairConnectionWithServiceAdapter(createdConnectionIdentifier);
      }

      // Turned off before closing so that CanClose does not ask the user to confirm a cancel after
      // a successful add.
      this.executeCancelCommand = false;
      this.CloseWizard = true;
    }

    /// <summary>
    /// Writes one space-separated "Name:Value" list that starts with the bus. For example, bus X
    /// with parameters A=1 and B=2 gives "BUS_NAME:X A:1 B:2". All parameters are written,
    /// including ones the filter hides.
    /// </summary>
    private string CreateConnectionConfiguration()
    {
      var result = new System.Text.StringBuilder();
      result.Append("BUS_NAME:");
      result.Append(this.SelectedMediaConfiguration.BusName);
      result.Append(" ");
      foreach (var initialParameter in this.InitialParameters)
      {
        result.Append(initialParameter.Name);
        result.Append(":");
        result.Append(initialParameter.CurrentValue);
        result.Append(" ");
      }

      // Removes the trailing space. With no parameters, that is the space after the bus name.
      result.Remove(result.Length - 1, 1);
      return result.ToString();
    }

    private void RefreshInitialParametersFilter()
    {
      var initialParameters = this.InitialParameters;
      var defaultView = CollectionViewSource.GetDefaultView(initialParameters);
      defaultView.Refresh();
    }

    /// <summary>
    /// Validates the whole parameter list against the current bus name, passing null as the third
    /// argument.
    /// </summary>
    private void OnExternalServerPortValidationRequested()
    {
      this.serverPortMediaValidator.Validate(this.InitialParameters, this.SelectedMediaConfiguration.BusName, null);
    }

    /// <summary>
    /// Wraps one page and its tab caption. While active, the caption uses size 16 and bold;
    /// otherwise, size 12 and normal.
    /// </summary>
    public class PageViewModel : ViewModelBase
    {
      private bool isActive;
      private int fontSize;
      private System.Windows.FontWeight fontWeight;

      public PageViewModel(Page page, string descrption)
      {
        this.Page = page;
        this.Description = descrption;
      }

      public string Description { get; private set; }

      public Page Page { get; private set; }

      /// <summary>
      /// The getter is computed from isActive, so the backing field only decides whether the setter
      /// raises a notification.
      /// </summary>
      public System.Windows.FontWeight FontWeight
      {
        get
        {
          if (this.isActive)
          {
            return System.Windows.FontWeights.Bold;
          }
          else
          {
            return System.Windows.FontWeights.Normal;
          }
        }

        private set
        {
          if (this.fontWeight != value)
          {
            this.fontWeight = value;
            this.OnPropertyChanged("FontWeight");
          }
        }
      }

      public int FontSize
      {
        get
        {
          return this.fontSize;
        }

        private set
        {
          if (this.fontSize != value)
          {
            this.fontSize = value;
            this.OnPropertyChanged("FontSize");
          }
        }
      }

      public bool IsActive
      {
        get
        {
          return this.isActive;
        }

        set
        {
          if (this.isActive != value)
          {
            this.isActive = value;
            this.OnPropertyChanged("IsActive");
            this.FontSize = this.isActive ? 16 : 12;
            this.FontWeight = this.isActive ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
          }
        }
      }
    }

    /// <summary>
    /// Stands for one selectable media. Its CheckedChangedCommand makes this media's configuration
    /// the wizard's selection.
    /// </summary>
    public class MediaTypeViewModel : ViewModelBase
    {
      private readonly ConnectionWizardViewModel ownerViewModel;
      private bool isChecked;

      public MediaTypeViewModel(ConnectionWizardViewModel ownerViewModel, FuseMediaConfiguration mediaConfiguration)
      {
        this.ownerViewModel = ownerViewModel;

        this.MediaConfiguration = mediaConfiguration;

        this.CheckedChangedCommand = new RelayCommand(
          () =>
            {
              this.ownerViewModel.SelectedMediaConfiguration = MediaConfiguration;
            });
      }

      public FuseMediaConfiguration MediaConfiguration { get; private set; }

      public bool IsChecked
      {
        get
        {
          return this.isChecked;
        }

        set
        {
          if (this.isChecked != value)
          {
            this.isChecked = value;
            this.OnPropertyChanged("IsChecked");
          }
        }
      }

      public ICommand CheckedChangedCommand { get; private set; }

      /// <summary>
      /// Names in the preference list sort by their position, and unknown names get position 4,
      /// after all known ones. NFPD_USB against FBUS gives 1 - 3 = -2, and FBUS against an unknown
      /// name gives 3 - 4 = -1. Two unknown names compare alphabetically, ignoring case.
      /// </summary>
      public static int Comparision(MediaTypeViewModel first, MediaTypeViewModel second)
      {
        List<string> preferences = new List<string> { "NFPD_TCP", "NFPD_USB", "DKU-5_FBUS", "FBUS" };

        int firstPrefIndex = preferences.Count;
        int secondPrefIndex = preferences.Count;

        string firstMediaName = first.MediaConfiguration.BusName.ToUpperInvariant();
        string secondMediaName = second.MediaConfiguration.BusName.ToUpperInvariant();

        if (preferences.Contains(firstMediaName))
        {
          firstPrefIndex = preferences.IndexOf(firstMediaName);
        }

        if (preferences.Contains(secondMediaName))
        {
          secondPrefIndex = preferences.IndexOf(secondMediaName);
        }

        if (!preferences.Contains(firstMediaName) && !preferences.Contains(secondMediaName))
        {
          return string.Compare(firstMediaName, secondMediaName, System.StringComparison.InvariantCultureIgnoreCase);
        }

        return firstPrefIndex - secondPrefIndex;
      }
    }
  }
}
