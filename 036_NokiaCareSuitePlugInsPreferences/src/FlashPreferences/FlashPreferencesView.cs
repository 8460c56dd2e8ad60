/*
 * Exports this flash-source page to the preferences editor through MEF and serves as the passive
 * view of a presenter that holds the logic. The constructor builds that presenter over a model
 * wrapping the application preference accessor, so Initialize must run before the controls show
 * stored values. The presenter pushes state back through the public setter methods, each of which
 * re-runs itself on the UI thread when called from another thread. Radio-button and folder-button
 * events flow the other way, into the presenter.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;

using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.FlashPreferences
{
    [Export(typeof(IPreferencesEditorItem))]
    public partial class FlashPreferencesView : UserControl, IPreferencesEditorItem
    {
        private readonly FlashPreferencesPresenter presenter;
        private readonly string preferencesName;

        [ImportingConstructor]
        public FlashPreferencesView(IPreferences preferences, [Import("Nokia.CareSuite.PlugIns.PreferencesEditor.ProxyPreferencesView.Name")] string name)
        {
            InitializeComponent();
            this.preferencesName = name;
            this.presenter = new FlashPreferencesPresenter(new FlashPreferencesModel(preferences.GetApplicationPreferenceAccessor()), this);
        }

        public event EventHandler<EventArgs> PreferencesChanged;

        public string ItemName
        {
            get { return this.preferencesName; }
        }

        public void SavePreferences()
        {
            // Reads the controls at save time, so the text box contributes whatever path was last
            // put there by SetUserFlashDirectory.
            this.presenter.SavePreferences(useRegistryRadioButton.Checked, flashDirectoryTextBox.Text);
        }

        public void OnPreferencesChanged()
        {
            // The delegate is copied to a local first, so a subscriber leaving on another thread
            // between the null check and the call cannot make the call hit null.
            var handler = this.PreferencesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public bool IsValid()
        {
            return true;
        }

        public void Initialize()
        {
            this.presenter.Initialize();
        }

        #region Flash Directory GroupBox
        public void SetFlashDirectorySourceToRegistry()
        {
            // A control may only be touched on the thread that created it, so a call from any
            // other thread is re-posted through Invoke and this call returns at once.
            if (this.useRegistryRadioButton.InvokeRequired)
            {
                this.useRegistryRadioButton.Invoke(new MethodInvoker(this.SetFlashDirectorySourceToRegistry));
                return;
            }

            // The handler is detached while the presenter sets the button, so this programmatic
            // selection does not echo back into the presenter as if the user had clicked; it is
            // attached again afterwards.
            useRegistryRadioButton.CheckedChanged -= HandleUseRegistryRadioButtonCheckedChanged;
            this.useRegistryRadioButton.Checked = true;
            useRegistryRadioButton.CheckedChanged += HandleUseRegistryRadioButtonCheckedChanged;
        }

        public void SetFlashDirectorySourceToUserFolder()
        {
            if (this.useFolderRadioButton.InvokeRequired)
            {
                this.useFolderRadioButton.Invoke(new MethodInvoker(this.SetFlashDirectorySourceToUserFolder));
                return;
            }

            useFolderRadioButton.CheckedChanged -= HandleUseFolderRadioButtonCheckedChanged;
            this.useFolderRadioButton.Checked = true;
            useFolderRadioButton.CheckedChanged += HandleUseFolderRadioButtonCheckedChanged;
        }

        public void SetUserFlashDirectory(string userFlashDirectory)
        {
            if (this.flashDirectoryTextBox.InvokeRequired)
            {
                // MethodInvoker takes no arguments, so a lambda captures the directory for the
                // re-posted call.
                this.flashDirectoryTextBox.Invoke(new MethodInvoker(() => this.SetUserFlashDirectory(userFlashDirectory)));
                return;
            }

            this.flashDirectoryTextBox.Text = userFlashDirectory;
        }

        public void EnableSelectFolderButton()
        {
            if (this.selectFlashDirectoryButton.InvokeRequired)
            {
                this.selectFlashDirectoryButton.Invoke(new MethodInvoker(this.EnableSelectFolderButton));
                return;
            }

            this.selectFlashDirectoryButton.Enabled = true;
        }

        public void DisableSelectFolderButton()
        {
            if (this.selectFlashDirectoryButton.InvokeRequired)
            {
                this.selectFlashDirectoryButton.Invoke(new MethodInvoker(this.DisableSelectFolderButton));
                return;
            }

            this.selectFlashDirectoryButton.Enabled = false;
        }

        internal string SelectNewFlashDirectory(string selectedPath)
        {
            if (this.InvokeRequired)
            {
                // Func is used so the UI-thread result can come back; Invoke returns object, hence
                // the cast.
                return (string)this.Invoke(new Func<string, string>(SelectNewFlashDirectory), selectedPath);
            }

            using (var folderBrowserDialog = new FolderBrowserDialog
                                             {
                                                 SelectedPath = selectedPath
                                             })
            {
                var folderSelect = folderBrowserDialog.ShowDialog(this);
                // On cancel the starting path comes back unchanged, e.g. "D:\Flash" stays
                // "D:\Flash", so callers can assign the result without checking how the dialog
                // closed.
                return folderSelect == DialogResult.OK ? folderBrowserDialog.SelectedPath : selectedPath;
            }
        }
        #endregion

        private void HandleUseFolderRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the button becomes checked and when it becomes
            // unchecked, so the current state is passed along.
            this.presenter.HandleUseFolderRadioButtonCheckedChanged(this.useFolderRadioButton.Checked);
        }

        private void HandleUseRegistryRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.presenter.HandleUseRegistryRadioButtonCheckedChanged(this.useRegistryRadioButton.Checked);
        }

        private void HandleSelectFlashDirectoryButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleSelectFlashDirectoryButtonClick();
        }
    }
}
