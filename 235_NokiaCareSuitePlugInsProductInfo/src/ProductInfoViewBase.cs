/*
 * A Windows Forms user control that shows device product information as a stack of collapsible
 * sections below an auto-read checkbox, and passes every user action to a presenter it builds in
 * its constructor. The view-interface methods may be called off the UI thread, so each one
 * re-enters itself on the UI thread through Invoke before touching controls. Section events are
 * wired as each section is added, and activation and handle creation are forwarded to the
 * presenter. The sections list records the sections in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives.Properties;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    public abstract class ProductInfoViewBase : UserControl, IProductInfoView, IActivatable
    {
        private readonly ProductInfoPresenter presenter;
        /// <summary>
        /// Kept in add order, unlike panel1.Controls, whose order AddSection reverses with
        /// SetChildIndex.
        /// </summary>
        private readonly List<ProductInfoSectionControl> sections = new List<ProductInfoSectionControl>(); 
        private readonly IFormHost formHost;
        private IContainer components;
        private CareSuitePanel autoReadPanel;
        private CareSuiteCheckBox autoReadCheckBox;
        private CustomScrollablePanel panel1;

		protected ProductInfoViewBase(IFormHost formHost, IPreferences preferences, IProductInformationState state, IDeviceOperationScheduler deviceOperationScheduler)
        {
            if (formHost == null) throw new ArgumentNullException("formHost");
            if (deviceOperationScheduler == null) throw new ArgumentNullException("deviceOperationScheduler");
            this.formHost = formHost;
            // Must run before the adapter is set, because autoReadCheckBox is created inside
            // InitializeComponent.
            this.InitializeComponent();
            this.autoReadCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
			presenter = new ProductInfoPresenter(this, state, preferences, deviceOperationScheduler);
        }

        #region IProductInfoView implementation

        public ReadOnlyCollection<IProductInfoSection> Sections
        {
            // Returns a copied snapshot, so sections added later do not appear in a collection
            // already returned.
            get { return Array.AsReadOnly(sections.Cast<IProductInfoSection>().ToArray()); }
        }

        public IProductInfoSection CreateSection()
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has built the control, so the new section
                // always belongs to the UI thread.
                return (IProductInfoSection)Invoke(new Func<IProductInfoSection>(CreateSection));
            }

            return new ProductInfoSectionControl();
        }

        public void AddSection(IProductInfoSection section)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IProductInfoSection>(AddSection), section);
                return;
            }

            // Throws InvalidCastException for any section not made by CreateSection.
            var productInfoSectionControl = (ProductInfoSectionControl)section;
            productInfoSectionControl.Dock = DockStyle.Top;
            productInfoSectionControl.Margin = new Padding(0);
            productInfoSectionControl.ExpandedChanged += HandleSectionExpandedChanged;
            productInfoSectionControl.ErrorColumnCellClick += HandleErrorColumnCellClick;
            productInfoSectionControl.GotFocus += HandleGotFocus;
            panel1.Controls.Add(productInfoSectionControl);
            // Docked controls are laid out from the highest child index down, so index 0 is placed
            // last, below the others. Adding A and then B leaves B at 0 and A at 1, so A sits on
            // top with B under it, in the order they were added.
            panel1.Controls.SetChildIndex(productInfoSectionControl, 0);
            sections.Add(productInfoSectionControl);
        }

        public void ShowErrorDialog(Exception error)
        {
            if (InvokeRequired)
            {
                // Blocks the calling thread until the user closes the dialog.
                Invoke(new Action<Exception>(ShowErrorDialog), error);
            }
            else
            {
                // The using block disposes the dialog once the modal ShowDialog call returns.
                using (var dialog = new WarningDialog(error.Message, Resources.ExceptionDialog_ReadingFailed, MessageBoxButtons.OK))
                {
                    formHost.ShowDialog(dialog);
                }
            }
        }

        public void SetReadInfoAutomatically(bool readAutomatically)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetReadInfoAutomatically), readAutomatically);
                return;
            }

            // Detaching the handler keeps a programmatic change from reaching the presenter as if
            // the user had clicked.
            autoReadCheckBox.CheckedChanged -= HandleAutoReadCheckBoxCheckedChanged;
            autoReadCheckBox.Checked = readAutomatically;
            autoReadCheckBox.CheckedChanged += HandleAutoReadCheckBoxCheckedChanged;
        }

        #endregion

        #region IActivatable implementation

        public void Activate()
        {
            presenter.OnActivate();
        }

        public void Deactivate()
        {
            presenter.OnDeactivate();
        }

        #endregion

        #region Protected methods

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs after the base call so the handle exists, which the Invoke calls need.
            presenter.OnHandleCreated();
        }

        #endregion

        #region EventHandlers
        
        private void HandleSectionExpandedChanged(object sender, ExpandedChangedEventArgs e)
        {
            // The cast holds because AddSection attaches this handler only to
            // ProductInfoSectionControl instances.
            var section = (ProductInfoSectionControl)sender;
            presenter.OnSectionExpandedChanged(section);
        }

        private void HandleGotFocus(object sender, EventArgs e)
        {
            var handledSection = (ProductInfoSectionControl)sender;

            // Deselect all other sections
            foreach (var section in sections.Where(s => s != handledSection))
            {
                // Leaves a selection only in the section that just got focus.
                section.ClearSelection();
            }
        }

        private void HandleErrorColumnCellClick(object sender, ProductInfoRowEventArgs e)
        {
            presenter.OnErrorColumnCellClick(e.Row);
        }

        private void HandleAutoReadCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            presenter.OnAutoReadCheckBoxCheckedChanged(autoReadCheckBox.Checked);
        }

        #endregion

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the sections added to panel1.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// autoReadPanel is added after panel1, so it has the higher index and docks to the top
        /// first, and panel1 fills the space below it. The checkbox handler wired here is the one
        /// SetReadInfoAutomatically detaches and re-attaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.autoReadPanel = new CareSuitePanel();
            this.autoReadCheckBox = new CareSuiteCheckBox();
            this.panel1 = new CustomScrollablePanel();
            this.autoReadPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // autoReadPanel
            // 
            this.autoReadPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.autoReadPanel.BackColor = Color.White;
            this.autoReadPanel.Controls.Add(this.autoReadCheckBox);
            this.autoReadPanel.Dock = DockStyle.Top;
            this.autoReadPanel.Location = new Point(0, 0);
            this.autoReadPanel.Name = "autoReadPanel";
            this.autoReadPanel.Size = new Size(151, 27);
            this.autoReadPanel.TabIndex = 12;
            // 
            // autoReadCheckBox
            // 
            this.autoReadCheckBox.BackColor = Color.Transparent;
            this.autoReadCheckBox.Dock = DockStyle.Fill;
            this.autoReadCheckBox.Location = new Point(0, 0);
            this.autoReadCheckBox.Margin = new Padding(3, 5, 3, 3);
            this.autoReadCheckBox.Name = "autoReadCheckBox";
            this.autoReadCheckBox.Size = new Size(151, 27);
            this.autoReadCheckBox.TabIndex = 3;
            this.autoReadCheckBox.Text = "Read basic information automatically";
            this.autoReadCheckBox.UseVisualStyleBackColor = false;
            this.autoReadCheckBox.CheckedChanged += this.HandleAutoReadCheckBoxCheckedChanged;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 27);
            this.panel1.MinimumSize = new Size(150, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(151, 0);
            this.panel1.TabIndex = 4;
            // 
            // ProductInfoViewBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.autoReadPanel);
            this.DoubleBuffered = true;
            this.Name = "ProductInfoViewBase";
            this.Size = new Size(151, 27);
            this.autoReadPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
