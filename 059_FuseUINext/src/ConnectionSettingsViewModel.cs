/*
 * Backs the dialog that edits an existing connection. The constructor loads the connection's name,
 * pairing flag, bus and parameter list from the model, and the view edits them through bindable
 * properties. FinishCommand stays disabled until every parameter is valid and the name is
 * non-empty. When it runs, it first asks for confirmation if another connection already uses the
 * name, then writes a space-separated configuration string and the pairing flag back to the model
 * and sets CloseWizard. Each MediaParameter carries a callback that lets it request a server-port
 * check across the whole parameter set.
 */
using System.Windows.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using FuseUINext.ApplicationCommands;
using FuseUINext.Infrastructure;
using FuseUINext.Properties;
using FuseUINext.Views;

namespace FuseUINext
{
    /// <summary>
    /// ViewModel for connection settings dialog.
    /// </summary>
    [Export("EditConnection")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConnectionSettingsViewModel : ViewModelBase
    {
        private readonly IConnectionSettingsModel model;
        private readonly ShowConfirmationWindowCommand showConfirmationWindowCommand;
        private readonly ServerPortMediaValidator serverPortMediaValidator;
        private readonly IConnectionUtility connectionUtility;
        /// <summary>
        /// Fixed at construction; only the values held inside each MediaParameter change while the
        /// dialog is open, and CreateConnectionConfiguration reads them from here.
        /// </summary>
        private readonly ReadOnlyCollection<MediaParameter> initialParameters;

        private readonly string busName;
        private readonly string busFriendlyName;
        private bool pairWithServiceAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSettingsViewModel"/> class.
        /// </summary>
        /// <param name="model">A connection settings model.</param>
        /// <param name="showConfirmationWindowCommand">Command to show confirmation window.</param>
        /// <param name="serverPortMediaValidator">Server port media validator.</param>
        /// <param name="connectionUtility">An instance of connection utility class.</param>
        [ImportingConstructor]
        public ConnectionSettingsViewModel(
            IConnectionSettingsModel model,
            ShowConfirmationWindowCommand showConfirmationWindowCommand,
            ServerPortMediaValidator serverPortMediaValidator,
            IConnectionUtility connectionUtility)
        {
            this.model = model;
            this.showConfirmationWindowCommand = showConfirmationWindowCommand;
            this.serverPortMediaValidator = serverPortMediaValidator;
            this.connectionUtility = connectionUtility;
            // RelayCommand forwards CanExecuteChanged to CommandManager.RequerySuggested, so
            // CanFinish is asked again whenever WPF requeries commands and no explicit raise is
            // needed when a parameter or the name changes.
            this.FinishCommand = new RelayCommand(this.ModifyConnection, this.CanFinish);

            var config = this.model.GetConnectionConfiguration();

            // Assigned to the field rather than through ConnectionName, so no PropertyChanged
            // fires during construction.
            this.connectionName = this.model.ConnectionIdentifier.FriendlyName;
            this.PairWithServiceAdapter = this.model.IsPaired;
            this.busFriendlyName = config.BusFriendlyName;
            this.busName = config.BusName;

            // A USB bus makes every parameter read-only, and ParametersDataTemplateSelector then
            // shows each one as plain text instead of an editor.
            var isReadOnly = this.busName == "USB";

            // Each configuration parameter is wrapped with the shared read-only flag and the
            // validation callback, so any parameter can trigger a check of the whole set.
            this.initialParameters =
                Array.AsReadOnly(
                config.Parameters
                .Select(i => new MediaParameter(i, isReadOnly, this.OnExternalServerPortValidationRequested)).ToArray());
        }

        /// <summary>
        /// Gets the command for finishing the wizard.
        /// </summary>
        public ICommand FinishCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Stays null until a successful finish sets it to true.
        /// </summary>
        private bool? closeWizard;

        /// <summary>
        /// Gets or sets a value indicating whether the wizard should be closed.
        /// </summary>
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

        /// <summary>
        /// Gets a collection of parameters for the connection.
        /// </summary>
        public ReadOnlyCollection<MediaParameter> InitialParameters
        {
            get { return this.initialParameters; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a connection will be paired with the service adapter.
        /// </summary>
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

        private string connectionName;

        /// <summary>
        /// Gets or sets a name of the connection.
        /// </summary>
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

        /// <summary>
        /// Gets a friendly name for the bus.
        /// </summary>
        public string BusFriendlyName
        {
            get
            {
                return this.busFriendlyName;
            }
        }

        /// <summary>
        /// Gets a name of the bus.
        /// </summary>
        public string BusName
        {
            get
            {
                return this.busName;
            }
        }

        /// <summary>
        /// Passes the full parameter set, the bus name and this connection's identifier, so the
        /// check sees every parameter and not only the one that asked.
        /// </summary>
        private void OnExternalServerPortValidationRequested()
        {
            this.serverPortMediaValidator.Validate(this.InitialParameters, this.BusName, this.model.ConnectionIdentifier);
        }

        /// <summary>
        /// An empty parameter list counts as all valid, because 0 equals 0; only the name can then
        /// block finishing.
        /// </summary>
        private bool CanFinish()
        {
            return
                this.InitialParameters.Count(p => p.IsValid) == this.InitialParameters.Count &&
                !string.IsNullOrEmpty(this.ConnectionName);
        }

        private void ModifyConnection()
        {
            // The name match ignores case under invariant rules, so "Lab1" matches "lab1". The
            // connection's own Guid is excluded, so keeping the current name never prompts.
            if (this.connectionUtility.ConnectionIdentifierExists(
                    identifier =>
                    string.Equals(
                        identifier.FriendlyName,
                        this.ConnectionName,
                        StringComparison.InvariantCultureIgnoreCase)
                    && identifier.Guid != this.model.ConnectionIdentifier.Guid))
            {
                var userInput =
                    this.showConfirmationWindowCommand.Execute(
                        Resources.ConnectionWizard_DuplicateConnectionTitle,
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.ConnectionWizard_DuplicateConnectionMessageFormat,
                            this.ConnectionName));
                // Both false and null (dialog dismissed) abort here: nothing is saved and the
                // wizard stays open.
                if (userInput != true)
                {
                    return;
                }
            }

            // The configuration is saved first, then the pairing flag, and CloseWizard is set only
            // after both model writes have returned.
            var config = this.CreateConnectionConfiguration();

            this.model.ModifyConnection(this.ConnectionName, config);
            this.model.IsPaired = this.PairWithServiceAdapter;
            this.CloseWizard = true;
        }

        /// <summary>
        /// Builds "BUS_NAME:&lt;bus&gt;" followed by "Name:Value" for each parameter, all separated
        /// by single spaces. For example, bus USB with one parameter Port=3 gives "BUS_NAME:USB
        /// Port:3".
        /// </summary>
        private string CreateConnectionConfiguration()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("BUS_NAME:");
            sb.Append(this.busName);
            sb.Append(" ");

            foreach (var param in this.InitialParameters)
            {
                sb.Append(param.Name);
                sb.Append(":");
                sb.Append(param.CurrentValue);
                sb.Append(" ");
            }

            // Drops the trailing space. The string always holds at least "BUS_NAME: ", so the
            // length is never below one.
            sb.Remove(sb.Length - 1, 1);

            return sb.ToString();
        }
    }
}
