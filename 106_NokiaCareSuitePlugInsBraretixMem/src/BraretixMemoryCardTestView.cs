/*
 * WinForms host for the memory card plug-in: it builds its controls, creates the model and
 * presenter, and exposes thin setters that the presenter calls to change control text and
 * visibility. Activation by the host is forwarded through the presenter to the model, which then
 * starts listening to the device.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    [Feature("Memory Card Test", typeof(Properties.Resources), "Feature_DisplayName", "BraretixMemoryCardTestIcon")]
    [PlugInAttribute]
    [ExcludeFromCodeCoverage]
    public sealed partial class BraretixMemoryCardTestView : PlugInArea, IActivatable, IBraretixMemoryCardTestView
    {
        private readonly BraretixMemoryCardTestPresenter presenter;

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            Justification = "Presenter is initialized here and attaches to view.")]
        public BraretixMemoryCardTestView(
                IBraretixIsi braretixIsi,
                IActionReporting actionReporting)
        {
            // Controls must exist before the presenter is created, because the presenter's
            // constructor immediately calls the setters and subscribes to ReadStatusClicked.
            this.InitializeComponent();
            this.presenter = new BraretixMemoryCardTestPresenter(
                this,
                new BraretixMemoryCardTestModel(braretixIsi, actionReporting));
        }

        /// <summary>
        /// Handlers are attached straight to the button's Click, so they run on each click with the
        /// button as sender.
        /// </summary>
        public event EventHandler ReadStatusClicked
        {
            add { this.buttonRead.Click += value; }
            remove { this.buttonRead.Click -= value; }
        }
        
        /// <summary>
        /// Explicit implementation: activation is reachable only through IActivatable, not through
        /// the view's public members.
        /// </summary>
        void IActivatable.Activate()
        {
            this.presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            this.presenter.Deactivate();
        }

        public void SetMemoryCardVisible(bool visible)
        {
            // Hides or shows the whole panel that holds both status labels and the read button.
            this.panelCard.Visible = visible;
        }

        public void SetWarningVisible(bool visible)
        {
            this.plugInOverview.WarningVisible = visible;
        }

        public void SetWarningText(string text)
        {
            this.plugInOverview.NoteText = text;
        }

        public void SetPlugInName(string name)
        {
            this.PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            this.plugInOverview.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            this.plugInOverview.Header.Text = text;
        }

        public void SetMemoryCardTestStatus(string status)
        {
            this.labelCardTestStatus.Text = status;
        }

        public void SetMemoryCardSwitchStatus(string status)
        {
            this.labelCardSwitchStatus.Text = status;
        }

        public void SetReadButtonText(string text)
        {
            this.buttonRead.Text = text;
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before handing off to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
