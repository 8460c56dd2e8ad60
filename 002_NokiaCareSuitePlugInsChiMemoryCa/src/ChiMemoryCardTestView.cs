/*
 * Hosts the memory card test screen and exposes it to a presenter only through events and setters,
 * so the presenter never touches the controls directly. The constructor builds the controls, then
 * creates a presenter that gets this view and a model built from the two arguments. Host
 * activation arrives through IActivatable and is passed on as the Activated and Deactivated
 * events, while clicks on the read button reach subscribers through ReadStatusClicked. Each setter
 * writes one control property and does not marshal to the UI thread.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using System.Windows.Forms;

using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.ChiMemoryCardTest.Properties;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    /// <summary>
    /// Memory card test plugin view.
    /// </summary>
    [PlugIn]
    [Feature("Memory Card Test", typeof(Resources), "Feature_DisplayName", "ChiMemoryCardTestIcon")]
    [FeatureImplementation("CHI")]
    [ExcludeFromCodeCoverage]
    public sealed partial class ChiMemoryCardTestView : PlugInArea, IActivatable, IChiMemoryCardTestView
    {
        /// <summary>
        /// Constructor for ChiMemoryCardTestView.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Presenter is initialized here and attaches to view.")]
        [CLSCompliant(false)]
        public ChiMemoryCardTestView(IChiTest chiTest, IActionReporting actionReporting)
        {
            // The controls must exist before the presenter is built, because subscribing to
            // ReadStatusClicked or calling any setter reads fields such as buttonRead, which stay
            // null until this call.
            InitializeComponent();

            // The new presenter is not stored in any field of this view, and the model is created
            // here and handed only to the presenter.
            new ChiMemoryCardTestPresenter(this, new ChiMemoryCardTestModel(chiTest, actionReporting));
        }

        /// <summary>
        /// Activated event.
        /// </summary>
        public event EventHandler Activated;

        /// <summary>
        /// Deactivated event.
        /// </summary>
        public event EventHandler Deactivated;

        /// <summary>
        /// ReadStatusClicked event. Is fired when the read button is clicked.
        /// </summary>
        public event EventHandler ReadStatusClicked
        {
            add 
            {
                // Handlers go straight onto the button's Click event, so subscribers get the
                // Button as sender, not this view.
                this.buttonRead.Click += value; 
            }
            remove 
            {
                // Removal takes effect only for the same delegate that was added.
                this.buttonRead.Click -= value;
            }
        }

       #region IActivatable

        void IActivatable.Activate()
        {
            // The explicit interface implementation means only an IActivatable reference can call
            // this, and RaiseEvent does nothing when there are no subscribers.
            Utilities.RaiseEvent(this.Activated, this, EventArgs.Empty);
        }

        void IActivatable.Deactivate()
        {
            Utilities.RaiseEvent(this.Deactivated, this, EventArgs.Empty);
        }
        #endregion

        #region Get/Set public methods

        /// <summary>
        /// Set the Memory Card components visiblity.
        /// </summary>
        /// <param name="visible">Visibility</param>
        public void SetMemoryCardVisible(Boolean visible)
        {
            // Hiding the panel hides both status labels and the read button together.
            this.panelCard.Visible = visible;
        }

        /// <summary>
        /// Set warning box visibility
        /// </summary>
        /// <param name="visible">true if visible</param>
        public void SetWarningVisible(bool visible)
        {
            this.plugInOverview.WarningVisible = visible;
        }

        /// <summary>
        /// Set warning text.
        /// </summary>
        /// <param name="text">New text</param>
        public void SetWarningText(string text)
        {
            this.plugInOverview.NoteText = text;
        }

        /// <summary>
        /// Set Plug-in name.
        /// </summary>
        /// <param name="name">New name</param>
        public void SetPlugInName(string name)
        {
            // PlugInName is inherited from PlugInArea.
            this.PlugInName = name;
        }

        /// <summary>
        /// Set overview text
        /// </summary>
        /// <param name="text">New text</param>
        public void SetOverviewText(string text)
        {
            this.plugInOverview.OverviewText = text;
        }

        /// <summary>
        /// Set Overview section header text
        /// </summary>
        /// <param name="text">Header text</param>
        public void SetHeaderText(string text)
        {
            // This replaces the designer default header text "Overview".
            this.plugInOverview.Header.Text = text;
        }

        /// <summary>
        /// Set memory card test status
        /// </summary>
        /// <param name="status">Status</param>
        public void SetMemoryCardTestStatus(String status)
        {
            // Like the other setters, this writes the label with no InvokeRequired check, so a
            // caller on a worker thread should go through Utilities.InvokeIfNeeded with this view,
            // which implements ISynchronizeInvoke.
            this.labelCardTestStatus.Text = status;
        }

        /// <summary>
        /// Set memory card switch check status
        /// </summary>
        /// <param name="status">Status</param>
        public void SetMemoryCardSwitchStatus(String status)
        {
            this.labelCardSwitchStatus.Text = status;
        }

        /// <summary>
        /// Set "Read" button text
        /// </summary>
        /// <param name="text">Text</param>
        public void SetReadButtonText(String text)
        {
            this.buttonRead.Text = text;
        }
        #endregion
    }
}
