/*
 * Hosts the preference pages as tabs in a fixed-size dialog and forwards its button clicks and
 * Load event to a presenter. MEF builds it through the importing constructor, which runs the
 * designer setup and then Initialize. The parameterless constructor leaves presenter unset, so
 * Initialize must run before the form loads or a button is clicked. The apply-button methods and
 * AddPreferencesTab switch to the UI thread when called from another thread.
 */
using Nokia.CareSuite.UI.Controls;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    /// <summary>
    /// Represents a view for the preferences editor.
    /// </summary>
    [Export(typeof(IPreferencesEditorView))]
    public sealed partial class PreferencesEditorView : CareSuiteForm, IPreferencesEditorView
    {
        private PreferencesEditorPresenter presenter;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ImportingConstructor]
        public PreferencesEditorView(IPreferencesEditorModel model)
            : this()
        {
            this.Initialize(model);
        }
 
        public PreferencesEditorView()
                    {
            this.InitializeComponent();
        }
 
        public void Initialize(IPreferencesEditorModel model)
        {
            // Tabs follow the order in which the model returns its pages, and each call adds one
            // tab per page.
            this.presenter = new PreferencesEditorPresenter(model, this);
 
            foreach (IPreferencesEditorItem preferencesEditor in this.presenter.GetPreferencesTabs())
            {
                this.AddPreferencesTab(preferencesEditor);
            }
        }
 
        #region IPreferencesEditorView Implementation
 
        void IPreferencesEditorView.EnableApplyButton()
        {
            if (InvokeRequired)
            {
                // The method is an explicit interface implementation, so the delegate is taken
                // through a cast to the interface.
                this.Invoke(new MethodInvoker(((IPreferencesEditorView)this).EnableApplyButton));
                return;
            }

            this.applyButton.Enabled = true;
        }
 
        void IPreferencesEditorView.DisableApplyButton()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IPreferencesEditorView)this).DisableApplyButton));
                return;
            }

            this.applyButton.Enabled = false;
        }
 
        #endregion
 
        #region Private Methods
 
        private void AddPreferencesTab(IPreferencesEditorItem preferencesEditorItem)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    AddPreferencesTab(preferencesEditorItem);
                }));
                return;
            }

            // Each page is itself a UserControl; it is docked to fill its tab page, which shows
            // the page's ItemName as its caption.
            UserControl page = preferencesEditorItem as UserControl;
            TabPage tabPage = new TabPage(preferencesEditorItem.ItemName);
            page.Dock = DockStyle.Fill;
            tabPage.Controls.Add(page);
            this.mainTabControl.TabPages.Add(tabPage);
        }
 
        #endregion
 
        #region UI event handlers
 
        private void HandleOkButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleOkButtonClick();
        }
 
        private void HandleApplyButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleApplyButtonClick();
        }
 
        private void HandleFormLoaded(object sender, EventArgs e)
        {
            // Pages load their stored values on Load, not at construction, so the tabs already
            // exist when they do.
            this.presenter.InitializePreferenceTabs();
        }
       
        #endregion

        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleCancelButtonClick();           
        }

        #region IPreferencesEditorView Members


        /// <summary>
        /// Only a setter is exposed, so the presenter can keep the dialog open on invalid input
        /// without reading the form's result.
        /// </summary>
        System.Windows.Forms.DialogResult IPreferencesEditorView.DialogResult
        {
            set { base.DialogResult = value; }
        }

        #endregion
    }
}
