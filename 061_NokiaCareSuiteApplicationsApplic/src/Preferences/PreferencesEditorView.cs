/*
 * Hosts the preferences dialog. It is a form exported through MEF that builds a presenter from the
 * injected model and turns each item the presenter returns into a tab page. It forwards the Load
 * event and the OK, Apply and Cancel clicks to that presenter. The presenter drives the form back
 * through the view interface, setting its dialog result and enabling or disabling Apply. Methods
 * that touch controls check InvokeRequired and re-run themselves on the UI thread, so the
 * presenter may call them from any thread.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    /// <summary>
    /// Form that allows the user to edit preferences.
    /// </summary>
    [Export(typeof (IPreferencesEditorView))]
    public sealed partial class PreferencesEditorView : CareSuiteForm, IPreferencesEditorView
    {
        /// <summary>
        /// Created by Initialize; it must be set before the form loads or any button is clicked,
        /// since every handler calls it.
        /// </summary>
        private PreferencesEditorPresenter presenter;

        /// <summary>
        /// MEF requires that we provide a constructor signature identical to the one below.
        /// </summary>
        /// <param name="model"></param>
        [ImportingConstructor]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PreferencesEditorView(IPreferencesEditorModel model)
            : this()
        {
            // Chaining to the parameterless constructor first means the designer controls,
            // including the tab control, exist before Initialize adds tabs to it.
            Initialize(model);
        }

        /// <summary>
        /// Constructs a <see cref="PreferencesEditorView"/>.
        /// </summary>
        public PreferencesEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the dialog result of the form.
        /// </summary>
        DialogResult IPreferencesEditorView.DialogResult
        {
            // Setting DialogResult on a form shown modally closes it with that result, which lets
            // the presenter end the dialog.
            set { DialogResult = value; }
        }

        /// <summary>
        /// Initializes the presenter with the provided model.
        /// </summary>
        /// <param name="model"></param>
        public void Initialize(IPreferencesEditorModel model)
        {
            presenter = new PreferencesEditorPresenter(model, this);

            // Tabs are added in the order GetPreferencesTabs returns them.
            foreach (IPreferencesEditorItem preferencesEditorTab in presenter.GetPreferencesTabs())
            {
                AddPreferencesTab(preferencesEditorTab);
            }
        }

        /// <summary>
        /// Enables the apply button on the dialog.
        /// This must be done on the UI thread.
        /// </summary>
        void IPreferencesEditorView.EnableApplyButton()
        {
            if (InvokeRequired)
            {
                // Re-enters this same method through Invoke, which waits until the UI thread has
                // run it and so takes the else branch there.
                Invoke(new MethodInvoker(((IPreferencesEditorView) this).EnableApplyButton));
            }
            else
            {
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Disables the apply button on the dialog.
        /// This must be done on the UI thread.
        /// </summary>
        void IPreferencesEditorView.DisableApplyButton()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IPreferencesEditorView) this).DisableApplyButton));
            }
            else
            {
                applyButton.Enabled = false;
            }
        }

        private void AddPreferencesTab(IPreferencesEditorItem preferencesEditorItem)
        {
            MethodInvoker addPreferencesTab = null;

            if (InvokeRequired)
            {
                if (addPreferencesTab == null)
                {
                    addPreferencesTab = (() => AddPreferencesTab(preferencesEditorItem));
                }

                Invoke(addPreferencesTab);
                return;
            }

            // Each item must also be a UserControl, since that control is docked to fill a new tab
            // page titled with the item's ItemName.
            UserControl preferencesEditorControl = preferencesEditorItem as UserControl;
            TabPage preferencesEditorTab = new TabPage(preferencesEditorItem.ItemName);

            preferencesEditorControl.Dock = DockStyle.Fill;

            preferencesEditorTab.Controls.Add(preferencesEditorControl);
            mainTabControl.TabPages.Add(preferencesEditorTab);
        }

        private void HandleOkButtonClick(object sender, EventArgs e)
        {
            presenter.HandleOkButtonClick();
        }

        private void HandleApplyButtonClick(object sender, EventArgs e)
        {
            presenter.HandleApplyButtonClick();
        }

        private void HandleFormLoaded(object sender, EventArgs e)
        {
            // Runs on Load, after Initialize has already added the tabs, so the presenter can fill
            // them with stored values.
            presenter.InitializePreferenceTabs();
        }

        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            presenter.HandleCancelButtonClick();
        }
    }
}
