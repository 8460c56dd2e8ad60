/*
 * Shows the list of device connections in a Windows Forms control that MEF exports as the
 * connection-selection view. The importing constructor builds a model from the injected services
 * and gives it, with this view, to a presenter, which then drives the control through the
 * interface methods. Every interface method may be called from any thread: off the UI thread it
 * calls itself again through Invoke. Changes made by code to the combo box list or selection set a
 * flag, so that only a technician's own pick reaches the presenter. The checkbox and refresh
 * button pass their events straight to the presenter.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ConnectionSelection.Properties;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    [Export(typeof (IConnectionSelectionView))]
    public sealed class ConnectionSelectionView : UserControl, IConnectionSelectionView
    {
        private ConnectionSelectionPresenter presenter;
        /// <summary>
        /// True only while code edits the combo box items or selection. It makes the
        /// SelectedIndexChanged handler drop the events those edits raise. Each edit must clear it
        /// again, or real user picks would be ignored.
        /// </summary>
        private bool ignoreComboBoxEvents;
        private ToolTip toolTip;
        private IContainer components;
        private ComboBox ConnectionSelectionComboBox;
        private CareSuiteCheckBox AutomaticProductSelectionCheckBox;
        private CareSuiteButton RefreshConnectionButton;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ImportingConstructor]
        public ConnectionSelectionView(IDeviceOperationScheduler deviceOperationScheduler, IConnectionManager connectionManager, ISelectedConnection selectedConnection, IPreferences preferences) : this()
        {
            Initialize(deviceOperationScheduler, connectionManager, selectedConnection, preferences);
        }

        /// <summary>
        /// Builds only the controls, so the presenter stays null. The combo box and checkbox
        /// handlers then do nothing until Initialize is called.
        /// </summary>
        public ConnectionSelectionView()
        {
            InitializeComponent();
            components = new Container();
            toolTip = new ToolTip(components);
            AutomaticProductSelectionCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
        }

        /// <summary>
        /// Makes a new model and presenter each time it is called. A second call replaces the
        /// earlier presenter.
        /// </summary>
        public void Initialize(IDeviceOperationScheduler deviceOperationScheduler, IConnectionManager connectionManager, ISelectedConnection selectedConnection, IPreferences preferences)
        {
            IConnectionSelectionModel model = new ConnectionSelectionModel(deviceOperationScheduler, connectionManager, selectedConnection,
                                                                           preferences);
            presenter = new ConnectionSelectionPresenter(this, model);
        }

        public void Enable(bool state)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so a caller on another thread waits until the UI thread
                // has applied the change.
                Invoke(new Action<bool>(Enable), state);
                return;
            }
            Enabled = state;
        }

        void IConnectionSelectionView.AddConnection(ConnectionAdapter connectionAdapter)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ConnectionAdapter>(((IConnectionSelectionView) this).AddConnection), connectionAdapter);
                return;
            }
            ignoreComboBoxEvents = true;
            ConnectionSelectionComboBox.Items.Add(connectionAdapter);
            ignoreComboBoxEvents = false;
        }

        void IConnectionSelectionView.AddConnections(Collection<ConnectionAdapter> connectionAdaptersCollection)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Collection<ConnectionAdapter>>(((IConnectionSelectionView) this).AddConnections), connectionAdaptersCollection);
                return;
            }
            // AddRange takes an array, so the collection is copied first. An empty collection adds
            // nothing.
            var toAdd = new ConnectionAdapter[connectionAdaptersCollection.Count];
            connectionAdaptersCollection.CopyTo(toAdd, 0);
            ignoreComboBoxEvents = true;
            ConnectionSelectionComboBox.Items.AddRange(toAdd);
            ignoreComboBoxEvents = false;
        }

        void IConnectionSelectionView.RemoveConnection(ConnectionAdapter connectionAdapter)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ConnectionAdapter>(((IConnectionSelectionView) this).RemoveConnection), connectionAdapter);
                return;
            }
            ignoreComboBoxEvents = true;
            ConnectionSelectionComboBox.Items.Remove(connectionAdapter);
            ConnectionSelectionComboBox.Invalidate();
            ignoreComboBoxEvents = false;
        }

        void IConnectionSelectionView.SelectConnection(ConnectionAdapter connectionAdapter)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ConnectionAdapter>(((IConnectionSelectionView) this).SelectConnection), connectionAdapter);
                return;
            }
            ignoreComboBoxEvents = true;
            // Setting SelectedItem raises SelectedIndexChanged. The flag keeps that event from
            // going back to the presenter as if the user had chosen.
            ConnectionSelectionComboBox.SelectedItem = connectionAdapter;
            ignoreComboBoxEvents = false;
        }

        void IConnectionSelectionView.UpdateConnection(ConnectionAdapter connectionAdapter)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ConnectionAdapter>(((IConnectionSelectionView) this).UpdateConnection), connectionAdapter);
                return;
            }
            // IndexOf uses ConnectionAdapter.Equals(object), which compares connection ids. So a
            // new adapter carrying an exception for the same connection finds the old entry and
            // replaces it. An adapter that is not in the list is ignored, and the tooltip stays as
            // it was.
            int itemToRefreshIndex = ConnectionSelectionComboBox.Items.IndexOf(connectionAdapter);
            if (itemToRefreshIndex < 0)
            {
                return;
            }
            ignoreComboBoxEvents = true;
            // Putting the item back at its index makes the combo box show its ToString text again.
            ConnectionSelectionComboBox.Items[itemToRefreshIndex] = connectionAdapter;
            ConnectionSelectionComboBox.Invalidate();
            ignoreComboBoxEvents = false;
            // The tooltip belongs to the whole combo box, so it shows the text of the adapter
            // updated last. It is cleared when that adapter has no exception.
            toolTip.SetToolTip(ConnectionSelectionComboBox, connectionAdapter.GetToolTipText());
        }

        void IConnectionSelectionView.SetAutomaticProductSelectionCheckBoxChecked(bool value)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IConnectionSelectionView) this).SetAutomaticProductSelectionCheckBoxChecked), value);
                return;
            }
            // Unlike combo box edits, this raises CheckedChanged without suppression, so the
            // presenter receives the value back.
            AutomaticProductSelectionCheckBox.Checked = value;
        }

        void IConnectionSelectionView.SetRefreshConnectionButtonEnabledValue(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IConnectionSelectionView) this).SetRefreshConnectionButtonEnabledValue), enabled);
                return;
            }
            RefreshConnectionButton.Enabled = enabled;
        }

        private void HandleConnectionSelectionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The presenter is null until Initialize runs. Events raised before then, such as
            // during InitializeComponent, are dropped.
            if (presenter == null) return;
            if (ignoreComboBoxEvents) return;
            // Null when nothing is selected. The presenter receives that null as it is.
            var connectionAdapter = ConnectionSelectionComboBox.SelectedItem as ConnectionAdapter;
            presenter.HandleConnectionSelectionChanged(connectionAdapter);
        }

        private void HandleAutomaticProductSelectionCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (presenter == null) return;
            bool automaticDeviceSelectionState = AutomaticProductSelectionCheckBox.Checked;
            presenter.HandleAutomaticDeviceSelectionCheckBoxCheckedChanged(automaticDeviceSelectionState);
        }

        private void HandleRefreshConnectionButtonClick(object sender, EventArgs e)
        {
            // Passes the selected adapter, or null when none is selected.
            var connectionAdapter = ConnectionSelectionComboBox.SelectedItem as ConnectionAdapter;
            presenter.HandleRefreshConnectionButtonClick(connectionAdapter);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here. The child controls are
            // disposed by the base class through its Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ConnectionSelectionComboBox = new ComboBox();
            this.RefreshConnectionButton = new CareSuiteButton();
            this.AutomaticProductSelectionCheckBox = new CareSuiteCheckBox();
            this.SuspendLayout();
            // 
            // ConnectionSelectionComboBox
            // 
            this.ConnectionSelectionComboBox.DropDownHeight = 192;
            this.ConnectionSelectionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ConnectionSelectionComboBox.Font = new Font("Arial", 9F);
            this.ConnectionSelectionComboBox.FormattingEnabled = true;
            this.ConnectionSelectionComboBox.IntegralHeight = false;
            this.ConnectionSelectionComboBox.Location = new Point(15, 12);
            this.ConnectionSelectionComboBox.MaxDropDownItems = 12;
            this.ConnectionSelectionComboBox.Name = "ConnectionSelectionComboBox";
            this.ConnectionSelectionComboBox.Size = new Size(149, 23);
            this.ConnectionSelectionComboBox.TabIndex = 4;
            this.ConnectionSelectionComboBox.SelectedIndexChanged += new EventHandler(this.HandleConnectionSelectionComboBoxSelectedIndexChanged);
            // 
            // RefreshConnectionButton
            // 
            this.RefreshConnectionButton.BackColor = Color.Transparent;
            this.RefreshConnectionButton.Image = Resources.RefreshButton;
            this.RefreshConnectionButton.Location = new Point(163, 8);
            this.RefreshConnectionButton.Name = "RefreshConnectionButton";
            this.RefreshConnectionButton.Size = new Size(30, 30);
            this.RefreshConnectionButton.TabIndex = 9;
            this.RefreshConnectionButton.UseVisualStyleBackColor = true;
            this.RefreshConnectionButton.Click += new EventHandler(this.HandleRefreshConnectionButtonClick);
            // 
            // AutomaticProductSelectionCheckBox
            // 
            this.AutomaticProductSelectionCheckBox.AutoEllipsis = true;
            this.AutomaticProductSelectionCheckBox.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.AutomaticProductSelectionCheckBox.ForeColor = Color.White;
            this.AutomaticProductSelectionCheckBox.Location = new Point(15, 41);
            this.AutomaticProductSelectionCheckBox.Name = "AutomaticProductSelectionCheckBox";
            this.AutomaticProductSelectionCheckBox.Size = new Size(176, 21);
            this.AutomaticProductSelectionCheckBox.TabIndex = 8;
            this.AutomaticProductSelectionCheckBox.Text = "Automatic product selection";
            this.AutomaticProductSelectionCheckBox.UseVisualStyleBackColor = true;
            this.AutomaticProductSelectionCheckBox.CheckedChanged += new EventHandler(this.HandleAutomaticProductSelectionCheckBoxCheckedChanged);
            // 
            // ConnectionSelectionView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(89, 90, 90);
            this.Controls.Add(this.AutomaticProductSelectionCheckBox);
            this.Controls.Add(this.ConnectionSelectionComboBox);
            this.Controls.Add(this.RefreshConnectionButton);
            this.Name = "ConnectionSelectionView";
            this.Size = new Size(208, 66);
            this.ResumeLayout(false);
        }
    }
}
