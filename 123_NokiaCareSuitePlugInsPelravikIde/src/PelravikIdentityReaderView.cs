/*
 * Windows Forms plug-in view that only shows what it is told and passes button clicks on. The
 * constructor builds the controls, subscribes the Read, Save and path buttons, then creates a
 * presenter with this view and a model built from the five injected services. From then on the
 * presenter pushes every label, button state, path and warning through the Set* methods.
 * Activation and deactivation from the host go straight to the presenter. The view keeps no state
 * beyond its controls and the presenter reference.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns.PelravikIdentityReader.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature("Identity Reader", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("WP8")]
    public sealed partial class PelravikIdentityReaderView : PlugInArea, IActivatable, IPelravikIdentityReaderView
    {
        /// <summary>
        /// Assigned once in the constructor. The click lambdas read it only when a button is
        /// clicked, so it is set by then.
        /// </summary>
        readonly PelravikIdentityReaderPresenter presenter;

        [CLSCompliant(false)]
        public PelravikIdentityReaderView(IPelravikLabel pelravikLabel, IPelravikNcsd pelravikNcsd,
                                    IActionReporting actionReporting, IApplicationInfo applicationInfo,
                                        IPreferences preferences)
        {
            // Must run before AttachEventHandlers, which subscribes to buttonRead, buttonSave and
            // buttonPath. Those fields stay null until the designer code creates them.
            InitializeComponent();
            AttachEventHandlers();
            // The presenter receives this view, so any Set* call it makes while being constructed
            // already finds the controls in place.
            presenter = new PelravikIdentityReaderPresenter(
                this,
                new PelravikIdentityReaderModel(pelravikLabel, pelravikNcsd, actionReporting, applicationInfo, preferences));
        }

        /// <summary>
        /// These are explicit IActivatable members, so they can only be reached through that
        /// interface. Both just hand over to the presenter.
        /// </summary>
        void IActivatable.Activate()
        {
            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetPlugInName(string name)
        {
            PlugInName = name;
        }

        public void SetHeaderText(string text)
        {
            plugInOverview1.Header.Text = text;
        }

        public void SetOverviewText(string text)
        {
            plugInOverview1.OverviewText = text;
        }

        public void SetPsnLabelText(string text)
        {
            labelPsn.Text = text;
        }

        public void SetHWIdLabelText(string text)
        {
            labelHwId.Text = text;
        }

        public void SetImeiLabelText(string text)
        {
            labelImei.Text = text;
        }

        public void SetButtonReadText(string text)
        {
            buttonRead.Text = text;
        }

        public void SetButtonSaveText(string text)
        {
            buttonSave.Text = text;
        }

        public void SetPathLabelText(string text)
        {
            labelPath.Text = text;
        }

        /// <summary>
        /// The text goes to the overview's note area. Whether it is shown is set separately through
        /// SetWarningVisible.
        /// </summary>
        public void SetWarningText(string text)
        {
            plugInOverview1.NoteText = text;
        }

        public void SetPsnResultText(string text)
        {
            labelPsnResult.Text = text;
        }

        public void SetHWIdResultText(string text)
        {
            labelHwIdResult.Text = text;
        }

        public void SetImeiResultText(string text)
        {
            labelImeiResult.Text = text;
        }

        public void SetWarningVisible(bool visible)
        {
            plugInOverview1.WarningVisible = visible;
        }

        /// <summary>
        /// Hides or shows the whole panel at once: the path controls, both buttons and the three
        /// label pairs.
        /// </summary>
        public void SetIdentityReaderVisible(bool visible)
        {
            panelIdentityReader.Visible = visible;
        }

        public void SetButtonReadEnabled(bool enabled)
        {
            buttonRead.Enabled = enabled;
        }

        public void SetButtonSaveEnabled(bool enabled)
        {
            buttonSave.Enabled = enabled;
        }

        public void SetButtonPathEnabled(bool enabled)
        {
            buttonPath.Enabled = enabled;
        }

        public void SetPathTextBoxEnabled(bool enabled)
        {
            textBoxPath.Enabled = enabled;
        }

        /// <summary>
        /// Opens a modal folder picker owned by this control, starting at path. Cancelling or
        /// closing returns path unchanged, and OK returns the chosen folder.
        /// </summary>
        public string ShowFolderBrowserDialog(string path)
        {
            var folderBrowserDialog = new FolderBrowserDialog { SelectedPath = path };

            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
            {
                return path;
            }

            return folderBrowserDialog.SelectedPath;
        }

        public void SetPathText(string text)
        {
            textBoxPath.Text = text;
        }

        /// <summary>
        /// Each click is forwarded to the presenter, and the view does no work of its own.
        /// </summary>
        void AttachEventHandlers()
        {
            buttonRead.Click += (sender, args) => presenter.ReadProductInformation();
            buttonSave.Click += (sender, args) => presenter.SaveProductInformation();
            buttonPath.Click += (sender, args) => presenter.SelectPath();
        }

        /// <summary>
        /// Frees the designer's component container only on explicit disposal, then lets the base
        /// class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
