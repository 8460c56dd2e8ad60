/*
 * Switches a nine-row table layout between a simple mode and an advanced mode by changing row
 * heights and by swapping the new-version label and the version combo box into the same cell. The
 * current mode is read back from the height of the product code row, so layout and state cannot
 * drift apart. Every public setter moves itself onto the UI thread with BeginInvoke, so a call
 * from a worker thread returns before the change is applied, while the two selected-item getters
 * block on Invoke. A product code picked in advanced view is saved when the view returns to
 * simple, handed back once by the selected-item getter, and dropped when the product code list is
 * replaced. Selection changes, view changes and drop-down state reach the owner through public
 * delegate fields and flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// A user control to show information about a software component.
    /// </summary>
    public class SimpleVersionView : UserControlView
    {
        /// <summary>
        /// Rows use Absolute sizing, so these are pixel heights; a row is shown or hidden by
        /// switching its height between these two values.
        /// </summary>
        private const float MaximumRowHeight = 32.0F;
        private const float MinimumRowHeight = 0.0F;

        /// <summary>
        /// Each value is an index into tblRoot.RowStyles and must match the row order built in
        /// InitializeComponent, or the wrong row would be resized.
        /// </summary>
        private enum RowsNames : int
        {
            NewProductCodeRow = 3,
            NewSoftwareVersionRow = 6,
            SoftwareInformationRow = 7,
        }
        /// <summary>
        /// True between the product code list's DropDown and DropDownClosed events, so the owner
        /// can tell whether the list is open.
        /// </summary>
        public bool NewProductCodeDropDownListInUse { get; private set; }

        /// <summary>
        /// The drop-down widening reuses the cached longestSize, so a resize keeps the list wide
        /// enough without measuring every item again.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (this.Width >= 478)
                lblInformation.Width = 487;

            if (longestSize.Width > cbNewProductCodes.Width)
                cbNewProductCodes.DropDownWidth = longestSize.Width + 20;

            base.OnResize(e);
        }

        /// <summary>
        /// Set true by a click on the product code combo or on the view link, and reset to false at
        /// the end of every AdvancedView assignment.
        /// </summary>
        public bool ComboBoxNewProductCodesTriggeredByUser { get; set; }

        public bool AdvancedView
        {
            get
            {
                // The product code row height is the only record of the mode: zero means simple.
                // Until the setter first runs, the designer height of 24 makes this report
                // advanced.
                if (tblRoot.RowStyles[(int)RowsNames.NewProductCodeRow].Height == 0)
                {
                    return false;
                }
                return true;
            }
            set
            {
                // Returns at once when called off the UI thread; the view is switched later, so an
                // immediate read of this property may still see the old mode.
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { AdvancedView = value; };
                    this.BeginInvoke(del);
                    return;
                }

                // Keep track of the product code so we can toggle back and forth between simple and advanced view
                if (IsChangingFromSimpleToAdvancedView(value))
                {
                    // The condition below is true only when leaving advanced view (value false,
                    // last applied value true) with a product code selected and none saved yet, so
                    // the user's choice survives the switch to simple view.
                    productCodeForAdvancedView = cbNewProductCodes.SelectedItem == null ? null : cbNewProductCodes.SelectedItem.ToString();
                }

                if (value)
                {
                    AdvanceViewTrue();
                }
                else
                {
                    AdvanceViewFalse();
                }

                // Runs after the layout method so that, with an empty version list, its row
                // heights override the ones the layout method set.
                if (cbNewSoftwareVersion.Items.Count == 0)
                {
                    NoSoftwareVersionControlStyle();
                }

                // Compares with the last applied value rather than the current layout, so setting
                // the same mode twice raises the event only once. Handlers get null sender and
                // args, and they still see ComboBoxNewProductCodesTriggeredByUser as it was before
                // the reset below.
                if (AdvancedViewChanged != null && originAdvancedViewFlag != value)
                {
                    AdvancedViewChanged.Invoke(null, null);
                }

                ComboBoxNewProductCodesTriggeredByUser = false;
                originAdvancedViewFlag = value;
            }
        }

        public bool VariantNamesFetcherProgressVisible
        {
            get { return variantNamesFetcherProgress.Visible; }
            set { variantNamesFetcherProgress.Visible = value; }
        }

        /// <summary>
        /// Gets or sets label text for current product code.
        /// </summary>
        public string LabelCurrentProductCodeText
        {
            get { return lblProductCode.Text; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { lblProductCode.Text = value; };
                    this.BeginInvoke(del);
                    return;
                }
                lblProductCode.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets product code ComboBox text for new software version.
        /// </summary>
        public string ComboBoxNewProductCodesSelectedItem
        {
            get
            {
                // In advanced view the saved code wins and is cleared as it is read, so only the
                // first read after a switch returns it.
                if (this.AdvancedView)
                {
                    if (productCodeForAdvancedView != null)
                    {
                        var itemToReturn = productCodeForAdvancedView;
                        productCodeForAdvancedView = null;
                        return itemToReturn;
                    }
                    // Reads the selection synchronously on the UI thread. If nothing is selected,
                    // control falls through to the prefix match below.
                    if (cbNewProductCodes.InvokeRequired)
                    {
                        object comboSelectedItem = null;
                        cbNewProductCodes.Invoke(new MethodInvoker(() => { comboSelectedItem = cbNewProductCodes.SelectedItem; })); // Line can be null.
                        if (comboSelectedItem != null)
                        {
                            return comboSelectedItem.ToString();
                        }
                    }
                    else
                    {
                        if (cbNewProductCodes.SelectedItem != null)
                        {
                            return cbNewProductCodes.SelectedItem.ToString();
                        }
                    }
                }

                // Reached in simple view or when nothing is selected; it picks the first list
                // entry that begins with the current product code label.
                return FindInProductCodes(this.LabelCurrentProductCodeText);
            }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { ComboBoxNewProductCodesSelectedItem = value; };
                    this.BeginInvoke(del);
                    return;
                }

                string itemToSelect = value;
                
                // do not deselect the list item if this isn't adding or removing any item from the product code list
                if (itemToSelect != null && !cbNewProductCodes.Items.Contains(itemToSelect))
                {
                    itemToSelect = null;
                }
                cbNewProductCodes.SelectedItem = itemToSelect;

                if (!string.IsNullOrEmpty(value))
                {
                    // The getter below always builds a list, so this check clears the selection
                    // whenever the product code list is empty and a non-empty code was assigned.
                    if (ComboBoxNewProductCodesList == null || (ComboBoxNewProductCodesList != null && ComboBoxNewProductCodesList.Count == 0))
                    {
                        cbNewProductCodes.SelectedItem = null;
                    }
                }
            }
        }
        

        public string LabelCurrentSoftwareVersionText
        {
            get { return lblCurrentSoftwareVersion.Text; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { lblCurrentSoftwareVersion.Text = value; };
                    this.BeginInvoke(del);
                    return;
                }
                lblCurrentSoftwareVersion.Text = value;
            }
        }

        public string LabelNewSoftwareVersionText
        {
            get { return lblNewSoftwareVersion.Text; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { lblNewSoftwareVersion.Text = value; };
                    this.BeginInvoke(del);
                    return;
                }
                lblNewSoftwareVersion.Text = value;
            }
        }

        public List<string> ComboBoxNewSoftwareVersionsList
        {
            get
            {
                // Returns a new list of the items' strings, so changing the returned list does not
                // change the combo box.
                List<string> versions = new List<string>();
                if (cbNewSoftwareVersion != null)
                {
                    for (int i = 0; i < cbNewSoftwareVersion.Items.Count; i++)
                    {
                        versions.Add(cbNewSoftwareVersion.Items[i].ToString());
                    }
                }
                return versions;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { ComboBoxNewSoftwareVersionsList = value; };
                    this.BeginInvoke(del);
                    return;
                }
                // Replaces the items wholesale, which also drops any previous selection.
                cbNewSoftwareVersion.Items.Clear();
                cbNewSoftwareVersion.Items.AddRange(value.ToArray());
            }
        }

        public string ComboBoxNewSoftwareVersionsSelectedItem
        {
            get
            {
                if (this.InvokeRequired)
                {
                    // Uses the blocking Invoke so the selected text can be returned to the calling
                    // thread. An empty selection gives string.Empty, never null.
                    string result = string.Empty;
                    MethodInvoker del = () => { result = cbNewSoftwareVersion.SelectedItem != null ? cbNewSoftwareVersion.SelectedItem.ToString() : string.Empty; };
                    this.Invoke(del);
                    return result;
                }
                else
                {
                    return cbNewSoftwareVersion.SelectedItem != null ? cbNewSoftwareVersion.SelectedItem.ToString() : string.Empty;
                }
            }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { ComboBoxNewSoftwareVersionsSelectedItem = value; };
                    this.BeginInvoke(del);
                    return;
                }

                cbNewSoftwareVersion.SelectedItem = value;

                if (!string.IsNullOrEmpty(value))
                {
                    // With an empty version list, a non-empty assignment leaves nothing selected.
                    if (ComboBoxNewSoftwareVersionsList == null || (ComboBoxNewSoftwareVersionsList != null && ComboBoxNewSoftwareVersionsList.Count == 0))
                    {
                        cbNewSoftwareVersion.SelectedItem = null;
                    }
                }
            }
        }

        public string LabelSoftwareInformationText
        {
            get { return lblSoftwareInformation.Text; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { lblSoftwareInformation.Text = value; };
                    this.BeginInvoke(del);
                    return;
                }
                lblSoftwareInformation.Text = value;
            }
        }

        public bool EnableLinkButton
        {
            get { return viewLinkLabel.Enabled; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { viewLinkLabel.Enabled = value; };
                    this.BeginInvoke(del);
                    return;
                }
                viewLinkLabel.Enabled = value;
            }
        }

        public bool EnableNewSoftwareVresionsComboBox
        {
            get { return cbNewSoftwareVersion.Enabled; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { cbNewSoftwareVersion.Enabled = value; };
                    this.BeginInvoke(del);
                    return;
                }
                cbNewSoftwareVersion.Enabled = value;
            }
        }

        public bool EnableNewProductCodesComboBox
        {
            get { return cbNewProductCodes.Enabled; }
            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker del = () => { cbNewProductCodes.Enabled = value; };
                    this.BeginInvoke(del);
                    return;
                }
                cbNewProductCodes.Enabled = value;
            }
        }

        public List<string> ComboBoxNewProductCodesList
        {
            get
            {
                List<string> versions = new List<string>();
                if (cbNewProductCodes != null)
                {
                    for (int i = 0; i < cbNewProductCodes.Items.Count; i++)
                    {
                        versions.Add(cbNewProductCodes.Items[i].ToString());
                    }
                }
                return versions;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    // This delayed path runs the whole setter later on the UI thread, including
                    // the measuring, sorting and clearing of the saved code below.
                    MethodInvoker del = () => { ComboBoxNewProductCodesList = value; };
                    this.BeginInvoke(del);
                    return;
                }

                cbNewProductCodes.Items.Clear();
                cbNewProductCodes.Items.AddRange(value.ToArray());

                // longestSize must be reset first because AdjustDropDownWidthToLongestString only
                // ever grows it. DropDownWidth goes back to the combo width, so a shorter list
                // also narrows the drop-down.
                longestSize = new Size(0, 0);
                cbNewProductCodes.DropDownWidth = cbNewProductCodes.Width;
                AdjustDropDownWidthToLongestString();

                // Since 2011-10-28 product code list is always sorted, variant list isn't
                cbNewProductCodes.Sort(SortOrder.Ascending);

                //Driven by a FOTA requirement to ensure that advanced view isn't opened with restored product code
                productCodeForAdvancedView = null;
            }
        }

        /// <summary>
        /// Measures each item's text in the combo's font with TextRenderer and keeps the widest
        /// size. Example: items 120 and 260 pixels wide in a 190-pixel combo give a drop-down width
        /// of 280.
        /// </summary>
        private void AdjustDropDownWidthToLongestString()
        {
            for (int i = 0; i < cbNewProductCodes.Items.Count; i++)
            {
                Size size = TextRenderer.MeasureText(cbNewProductCodes.Items[i].ToString(), cbNewProductCodes.Font);
                if(size.Width > longestSize.Width)
                {
                    longestSize = size;
                }
            }

            if (longestSize.Width > cbNewProductCodes.Width)
                cbNewProductCodes.DropDownWidth = longestSize.Width + 20;
        }

        /// <summary>
        /// Adjusts the row heights when there is no software version to select
        /// </summary>
        private void NoSoftwareVersionControlStyle()
        {
            // With information text, the version row collapses and the information row opens;
            // without it, the reverse. Both rows use the same two heights.
            bool isInformationText = !string.IsNullOrEmpty(LabelSoftwareInformationText);
            tblRoot.RowStyles[(int)RowsNames.NewSoftwareVersionRow].Height = isInformationText ? MinimumRowHeight : MaximumRowHeight;
            tblRoot.RowStyles[(int)RowsNames.SoftwareInformationRow].Height = isInformationText ? MaximumRowHeight : MinimumRowHeight;
        }

        /// <summary>
        /// Sets the style for UI when changing into advanced view
        /// </summary>
        private void AdvanceViewTrue()
        {
            viewLinkLabel.Text = Nokia.CareSuite.WinForms.Properties.Resources.HideAdvanced;
            // Opens the product code row; the AdvancedView getter reads this height.
            tblRoot.RowStyles[(int)RowsNames.NewProductCodeRow].Height = MaximumRowHeight;
            cbNewProductCodes.Visible = true;
            
            // Replace the new software version label with combo box to preserve position in control
            /////////////////////////////////////////
            TableLayoutPanelCellPosition cellPos = tblRoot.GetPositionFromControl(lblNewSoftwareVersion);
            lblNewSoftwareVersion.Visible = false;
            tblRoot.Controls.Remove(lblNewSoftwareVersion);
            // Adding the combo at the label's cell keeps the version choice in the same place in
            // both views; Controls.Add on the table also takes the combo out of any other parent.
            tblRoot.Controls.Add(cbNewSoftwareVersion, cellPos.Column, cellPos.Row);
            /////////////////////////////////////////

            // Lets hide this label in advanced view
            lblInformation.Visible = false;
            
            // With no versions, the row heights are left for NoSoftwareVersionControlStyle, which
            // the AdvancedView setter calls right after this method.
            if (cbNewSoftwareVersion.Items.Count > 0)
            {
                tblRoot.RowStyles[(int)RowsNames.NewSoftwareVersionRow].Height = MaximumRowHeight;
                tblRoot.RowStyles[(int)RowsNames.SoftwareInformationRow].Height = MinimumRowHeight;
            }
        }

        /// <summary>
        /// Returns true if originAdvancedViewFlag != new value && a value has been selected && productCodeForAdvancedView hasn't been set
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsChangingFromSimpleToAdvancedView(bool value)
        {
            // Example: leaving advanced view (value false, flag true) with code X selected and
            // nothing saved returns true; entering advanced view always returns false.
            return !value && originAdvancedViewFlag && cbNewProductCodes.SelectedItem != null && productCodeForAdvancedView == null;
        }
        /// <summary>
        /// Sets the UI to simple view mode
        /// </summary>
        private void AdvanceViewFalse()
        {
            viewLinkLabel.Text = Nokia.CareSuite.WinForms.Properties.Resources.ShowAdvanced;
            cbNewProductCodes.Visible = false;
            // Collapsing this row is what makes AdvancedView read false.
            tblRoot.RowStyles[(int)RowsNames.NewProductCodeRow].Height = MinimumRowHeight;
            
            // Replace the combo box to the new software version label to preserve position in control
            /////////////////////////////////////////
            TableLayoutPanelCellPosition cellPos = tblRoot.GetPositionFromControl(cbNewSoftwareVersion);
            tblRoot.Controls.Remove(cbNewSoftwareVersion);
            tblRoot.Controls.Add(lblNewSoftwareVersion, cellPos.Column, cellPos.Row);
            lblNewSoftwareVersion.Visible = true;
            /////////////////////////////////////////

            lblInformation.Visible = true;
            // Same row rule as NoSoftwareVersionControlStyle, applied here whether or not versions
            // exist.
            bool isInformationText = !string.IsNullOrEmpty(LabelSoftwareInformationText);
            tblRoot.RowStyles[(int)RowsNames.NewSoftwareVersionRow].Height = isInformationText ? MinimumRowHeight : MaximumRowHeight;
            tblRoot.RowStyles[(int)RowsNames.SoftwareInformationRow].Height = isInformationText ? MaximumRowHeight : MinimumRowHeight;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleVersionView"/> class.
        /// </summary>
        public SimpleVersionView()
        {
            InitializeComponent();
            ComboBoxNewProductCodesTriggeredByUser = false;
            // The tooltip holds the selection text at construction only; the hover handler
            // refreshes it each time.
            toolTip.SetToolTip(cbNewProductCodes, cbNewProductCodes.GetItemText(cbNewProductCodes.SelectedItem));

            longestSize = new Size(0, 0);
        }

        /// <summary>
        /// Handles clicking the View advanced / View simple UI-link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void viewLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
        {
            // Set before toggling so that AdvancedViewChanged handlers see a user-driven change;
            // the setter runs synchronously here on the UI thread and resets the flag when it
            // finishes.
            ComboBoxNewProductCodesTriggeredByUser = true;
            this.AdvancedView = !AdvancedView;
        }

        private void cbNewProductCodes_MouseHover(object sender, EventArgs args)
        {
            // Shows the current selection text, so a code too long for the combo's width can still
            // be read.
            this.toolTip.Show(cbNewProductCodes.GetItemText(cbNewProductCodes.SelectedItem), cbNewProductCodes);
        }

        private void cbNewProductCodes_MouseLeave(object sender, EventArgs args)
        {
            this.toolTip.Hide(cbNewProductCodes);
        }


        /// <summary>
        /// Notifies selection changes in Product code.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void cbNewProductCodes_SelectedIndexChanged(object sender, EventArgs args)
        {
            // Handlers receive the combo box as sender, not this control.
            FireProductCodesComboBoxSelectedIndexChanged(sender, args);
        }

        /// <summary>
        /// Notifies selection changes in Software Version.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void cbNewSoftwareVersion_SelectedIndexChanged(object sender, EventArgs args)
        {
            FireSoftwareVersionsComboBoxSelectedIndexChanged(sender, args);
        }

        private void cbNewProductCodes_Click(object sender, EventArgs e)
        {
            // The flag stays true through the SelectedIndexChanged events that follow the click,
            // until the next AdvancedView assignment resets it.
            ComboBoxNewProductCodesTriggeredByUser = true;
            
            // This happens only when user selects product code. 
        }

        #region Events

        /// <summary>
        /// Fires the ComboBoxProductCodesSelectedIndexChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void FireProductCodesComboBoxSelectedIndexChanged(object sender, EventArgs args)
        {
            // These are public delegate fields, not events, so any holder can replace the whole
            // handler list by assignment.
            if (ComboBoxProductCodesSelectedIndexChanged != null)
            {
                ComboBoxProductCodesSelectedIndexChanged(sender, args);
            }

        }

        /// <summary>
        /// Fires the ComboBoxSoftwareVersionsSelectedIndexChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void FireSoftwareVersionsComboBoxSelectedIndexChanged(object sender, EventArgs args)
        {
            if (ComboBoxSoftwareVersionsSelectedIndexChanged != null)
            {
                ComboBoxSoftwareVersionsSelectedIndexChanged(sender, args);
            }
        }

        // Member variables
        private Size longestSize;
        /// <summary>
        /// Komponenttien listan valinnan muuttuessa lähetetään tapahtuma.
        /// ks. http://msdn.microsoft.com/en-us/library/w369ty8x.aspx
        /// </summary>
        public System.EventHandler<EventArgs> ComboBoxProductCodesSelectedIndexChanged;
        /// <summary>
        /// Raised with the version combo as sender whenever its selection changes, including
        /// changes made in code.
        /// </summary>
        public System.EventHandler<EventArgs> ComboBoxSoftwareVersionsSelectedIndexChanged;
        /// <summary>
        /// Raised by the AdvancedView setter only when the applied mode differs from the previous
        /// one.
        /// </summary>
        public System.EventHandler<EventArgs> AdvancedViewChanged;

        /// <summary>
        /// Set when leaving advanced view, then cleared when the selected-item getter reads it or
        /// when the product code list is replaced.
        /// </summary>
        private string productCodeForAdvancedView; // keep track of product code to handle restoring and toggling
        /// <summary>
        /// The last mode applied by the AdvancedView setter; it starts false, so a first assignment
        /// of false raises no event.
        /// </summary>
        private bool originAdvancedViewFlag; // true in advanced mode

        #endregion

        private void cbNewProductCodes_DropDown(object sender, EventArgs e)
        {
            this.NewProductCodeDropDownListInUse = true;
        }

        private void cbNewProductCodes_DropDownClosed(object sender, EventArgs e)
        {
            this.NewProductCodeDropDownListInUse = false;
        }

        /// <summary>
        /// Processing "User entered" / externally supplied Product code.
        /// Must startsWith, it can't be contains.
        /// </summary>
        /// <param name="productCode">May not be exactly equal to any combox item (product code)</param>
        /// <returns>Successfully matched product code or string empty.</returns>
        private string FindInProductCodes(string productCode)
        {
            // Matching is by prefix. Example: a label of ABC matches the item ABC-01; the first
            // matching item in the sorted list wins, and no match gives string.Empty.
            if (cbNewProductCodes != null && cbNewProductCodes.Items.Count > 0)
            {
                foreach (string productCodeItem in cbNewProductCodes.Items)
                {
                    if (productCodeItem.StartsWith(productCode))
                        return productCodeItem;
                }
            }
            return string.Empty;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblRoot;
        private System.Windows.Forms.Label lblNewSoftwareVersionHeading;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Label lblCurrentSoftwareVersion;
        private System.Windows.Forms.Label lblCurrentSoftwareVersionHeading;
        private System.Windows.Forms.Label lblSoftwareInformation;
        private System.Windows.Forms.Label lblProductCodeHeading;
        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.Label lblNewProductCodeHeading;
        private System.Windows.Forms.Label lblNewSoftwareVersion;
        private CareSuiteComboBox cbNewProductCodes;
        private CareSuiteComboBox cbNewSoftwareVersion;
        private System.Windows.Forms.LinkLabel viewLinkLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblInformation;
        private System.Windows.Forms.Label swVersionLabelHeading;
        private TextProgressBar variantNamesFetcherProgress;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip along with the
            // form's other components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column, nine-row table with fixed row heights; rows 3, 6 and 7 are the ones
        /// the view logic resizes. The version combo starts in row 6, while the new-version label
        /// sits outside the table, hidden, until AdvanceViewFalse moves it into that cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblRoot = new System.Windows.Forms.TableLayoutPanel();
            this.swVersionLabelHeading = new System.Windows.Forms.Label();
            this.lblProductCode = new System.Windows.Forms.Label();
            this.lblProductCodeHeading = new System.Windows.Forms.Label();
            this.lblSoftwareInformation = new System.Windows.Forms.Label();
            this.lblNewSoftwareVersionHeading = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblCurrentSoftwareVersion = new System.Windows.Forms.Label();
            this.lblCurrentSoftwareVersionHeading = new System.Windows.Forms.Label();
            this.lblInformation = new System.Windows.Forms.Label();
            this.lblNewProductCodeHeading = new System.Windows.Forms.Label();
            this.cbNewProductCodes = new CareSuiteComboBox();
            this.cbNewSoftwareVersion = new CareSuiteComboBox();
            this.viewLinkLabel = new System.Windows.Forms.LinkLabel();
            this.variantNamesFetcherProgress = new TextProgressBar();
            this.lblNewSoftwareVersion = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tblRoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblRoot
            // 
            this.tblRoot.AutoSize = true;
            this.tblRoot.BackColor = System.Drawing.Color.Transparent;
            this.tblRoot.ColumnCount = 2;
            this.tblRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tblRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRoot.Controls.Add(this.swVersionLabelHeading, 0, 4);
            this.tblRoot.Controls.Add(this.lblProductCode, 1, 2);
            this.tblRoot.Controls.Add(this.lblProductCodeHeading, 0, 2);
            this.tblRoot.Controls.Add(this.lblSoftwareInformation, 0, 7);
            this.tblRoot.Controls.Add(this.lblNewSoftwareVersionHeading, 0, 6);
            this.tblRoot.Controls.Add(this.lblHeading, 0, 1);
            this.tblRoot.Controls.Add(this.lblCurrentSoftwareVersion, 1, 5);
            this.tblRoot.Controls.Add(this.lblCurrentSoftwareVersionHeading, 0, 5);
            this.tblRoot.Controls.Add(this.lblInformation, 0, 8);
            this.tblRoot.Controls.Add(this.lblNewProductCodeHeading, 0, 3);
            this.tblRoot.Controls.Add(this.cbNewProductCodes, 1, 3);
            this.tblRoot.Controls.Add(this.cbNewSoftwareVersion, 1, 6);
            this.tblRoot.Controls.Add(this.viewLinkLabel, 0, 0);
            this.tblRoot.Controls.Add(this.variantNamesFetcherProgress, 1, 1);
            this.tblRoot.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblRoot.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tblRoot.Location = new System.Drawing.Point(0, 15);
            this.tblRoot.Margin = new System.Windows.Forms.Padding(0);
            this.tblRoot.Name = "tblRoot";
            this.tblRoot.RowCount = 9;
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, MaximumRowHeight));
            this.tblRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tblRoot.Size = new System.Drawing.Size(378, 283);
            this.tblRoot.TabIndex = 6;
            // 
            // swVersionLabelHeading
            // 
            this.swVersionLabelHeading.AutoSize = true;
            this.swVersionLabelHeading.BackColor = System.Drawing.Color.Transparent;
            this.tblRoot.SetColumnSpan(this.swVersionLabelHeading, 2);
            this.swVersionLabelHeading.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.swVersionLabelHeading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.swVersionLabelHeading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.swVersionLabelHeading.Location = new System.Drawing.Point(0, 120);
            this.swVersionLabelHeading.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.swVersionLabelHeading.Name = "swVersionLabelHeading";
            this.swVersionLabelHeading.Size = new System.Drawing.Size(378, 19);
            this.swVersionLabelHeading.TabIndex = 26;
            this.swVersionLabelHeading.Text = "Software version";
            // 
            // lblProductCode
            // 
            this.lblProductCode.AutoSize = true;
            this.lblProductCode.BackColor = System.Drawing.Color.Transparent;
            this.lblProductCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblProductCode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProductCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblProductCode.Location = new System.Drawing.Point(153, 55);
            this.lblProductCode.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new System.Drawing.Size(133, 12);
            this.lblProductCode.TabIndex = 14;
            this.lblProductCode.Text = "<current product code>";
            // 
            // lblProductCodeHeading
            // 
            this.lblProductCodeHeading.AutoSize = true;
            this.lblProductCodeHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblProductCodeHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductCodeHeading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProductCodeHeading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblProductCodeHeading.Location = new System.Drawing.Point(10, 55);
            this.lblProductCodeHeading.Margin = new System.Windows.Forms.Padding(10, 4, 0, 4);
            this.lblProductCodeHeading.Name = "lblProductCodeHeading";
            this.lblProductCodeHeading.Size = new System.Drawing.Size(140, 12);
            this.lblProductCodeHeading.TabIndex = 13;
            this.lblProductCodeHeading.Text = "Current:";
            // 
            // lblSoftwareInformation
            // 
            this.lblSoftwareInformation.AutoSize = true;
            this.lblSoftwareInformation.BackColor = System.Drawing.Color.White;
            this.tblRoot.SetColumnSpan(this.lblSoftwareInformation, 2);
            this.lblSoftwareInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSoftwareInformation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSoftwareInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSoftwareInformation.Location = new System.Drawing.Point(0, 187);
            this.lblSoftwareInformation.Margin = new System.Windows.Forms.Padding(0);
            this.lblSoftwareInformation.Name = "lblSoftwareInformation";
            this.lblSoftwareInformation.Size = new System.Drawing.Size(133, 32);
            this.lblSoftwareInformation.TabIndex = 7;
            this.lblSoftwareInformation.Text = "<software information>";
            this.lblSoftwareInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewSoftwareVersionHeading
            // 
            this.lblNewSoftwareVersionHeading.AutoSize = true;
            this.lblNewSoftwareVersionHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblNewSoftwareVersionHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNewSoftwareVersionHeading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNewSoftwareVersionHeading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNewSoftwareVersionHeading.Location = new System.Drawing.Point(10, 167);
            this.lblNewSoftwareVersionHeading.Margin = new System.Windows.Forms.Padding(10, 4, 0, 4);
            this.lblNewSoftwareVersionHeading.Name = "lblNewSoftwareVersionHeading";
            this.lblNewSoftwareVersionHeading.Size = new System.Drawing.Size(140, 16);
            this.lblNewSoftwareVersionHeading.TabIndex = 3;
            this.lblNewSoftwareVersionHeading.Text = "Select new:";
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblHeading.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblHeading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblHeading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblHeading.Location = new System.Drawing.Point(0, 28);
            this.lblHeading.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(150, 19);
            this.lblHeading.TabIndex = 12;
            this.lblHeading.Text = "Product code";
            // 
            // lblCurrentSoftwareVersion
            // 
            this.lblCurrentSoftwareVersion.AutoSize = true;
            this.lblCurrentSoftwareVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentSoftwareVersion.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCurrentSoftwareVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCurrentSoftwareVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCurrentSoftwareVersion.Location = new System.Drawing.Point(153, 147);
            this.lblCurrentSoftwareVersion.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            this.lblCurrentSoftwareVersion.Name = "lblCurrentSoftwareVersion";
            this.lblCurrentSoftwareVersion.Size = new System.Drawing.Size(102, 12);
            this.lblCurrentSoftwareVersion.TabIndex = 2;
            this.lblCurrentSoftwareVersion.Text = "<current version>";
            // 
            // lblCurrentSoftwareVersionHeading
            // 
            this.lblCurrentSoftwareVersionHeading.AutoSize = true;
            this.lblCurrentSoftwareVersionHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentSoftwareVersionHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentSoftwareVersionHeading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCurrentSoftwareVersionHeading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCurrentSoftwareVersionHeading.Location = new System.Drawing.Point(10, 147);
            this.lblCurrentSoftwareVersionHeading.Margin = new System.Windows.Forms.Padding(10, 4, 0, 4);
            this.lblCurrentSoftwareVersionHeading.Name = "lblCurrentSoftwareVersionHeading";
            this.lblCurrentSoftwareVersionHeading.Size = new System.Drawing.Size(140, 12);
            this.lblCurrentSoftwareVersionHeading.TabIndex = 1;
            this.lblCurrentSoftwareVersionHeading.Text = "Current:";
            // 
            // lblInformation
            // 
            this.tblRoot.SetColumnSpan(this.lblInformation, 2);
            this.lblInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblInformation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInformation.Location = new System.Drawing.Point(0, 223);
            this.lblInformation.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(353, 56);
            this.lblInformation.TabIndex = 16;
            this.lblInformation.Text = "To change variant or select different software version please go to advanced view.";
            this.lblInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewProductCodeHeading
            // 
            this.lblNewProductCodeHeading.AutoSize = true;
            this.lblNewProductCodeHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNewProductCodeHeading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNewProductCodeHeading.Location = new System.Drawing.Point(10, 75);
            this.lblNewProductCodeHeading.Margin = new System.Windows.Forms.Padding(10, 4, 0, 4);
            this.lblNewProductCodeHeading.Name = "lblNewProductCodeHeading";
            this.lblNewProductCodeHeading.Size = new System.Drawing.Size(140, 16);
            this.lblNewProductCodeHeading.TabIndex = 17;
            this.lblNewProductCodeHeading.Text = "Select new:";
            // 
            // cbNewProductCodes
            // 
            this.cbNewProductCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbNewProductCodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewProductCodes.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.cbNewProductCodes.FormattingEnabled = true;
            this.cbNewProductCodes.Location = new System.Drawing.Point(153, 71);
            this.cbNewProductCodes.Margin = new System.Windows.Forms.Padding(3, 0, 35, 0);
            this.cbNewProductCodes.Name = "cbNewProductCodes";
            this.cbNewProductCodes.Size = new System.Drawing.Size(190, 23);
            this.cbNewProductCodes.TabIndex = 22;
            this.cbNewProductCodes.MouseHover += new System.EventHandler(this.cbNewProductCodes_MouseHover);
            this.cbNewProductCodes.SelectedIndexChanged += new System.EventHandler(this.cbNewProductCodes_SelectedIndexChanged);
            this.cbNewProductCodes.MouseLeave += new System.EventHandler(this.cbNewProductCodes_MouseLeave);
            this.cbNewProductCodes.DropDownClosed += new System.EventHandler(this.cbNewProductCodes_DropDownClosed);
            this.cbNewProductCodes.DropDown += new System.EventHandler(this.cbNewProductCodes_DropDown);
            this.cbNewProductCodes.Click += new System.EventHandler(this.cbNewProductCodes_Click);
            // 
            // cbNewSoftwareVersion
            // 
            this.cbNewSoftwareVersion.BackColor = System.Drawing.SystemColors.Window;
            this.cbNewSoftwareVersion.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbNewSoftwareVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewSoftwareVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.cbNewSoftwareVersion.FormattingEnabled = true;
            this.cbNewSoftwareVersion.Location = new System.Drawing.Point(153, 163);
            this.cbNewSoftwareVersion.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbNewSoftwareVersion.Name = "cbNewSoftwareVersion";
            this.cbNewSoftwareVersion.Size = new System.Drawing.Size(114, 23);
            this.cbNewSoftwareVersion.TabIndex = 23;
            this.cbNewSoftwareVersion.SelectedIndexChanged += new System.EventHandler(this.cbNewSoftwareVersion_SelectedIndexChanged);
            // 
            // viewLinkLabel
            // 
            this.viewLinkLabel.AutoSize = true;
            this.tblRoot.SetColumnSpan(this.viewLinkLabel, 2);
            this.viewLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.viewLinkLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.viewLinkLabel.Location = new System.Drawing.Point(0, 4);
            this.viewLinkLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.viewLinkLabel.Name = "viewLinkLabel";
            this.viewLinkLabel.Size = new System.Drawing.Size(121, 15);
            this.viewLinkLabel.TabIndex = 24;
            this.viewLinkLabel.TabStop = true;
            this.viewLinkLabel.Text = "Show advanced view";
            this.viewLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewLinkLabel_LinkClicked);
            // 
            // variantNamesFetcherProgress
            // 
            this.variantNamesFetcherProgress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.variantNamesFetcherProgress.Location = new System.Drawing.Point(153, 28);
            this.variantNamesFetcherProgress.Name = "variantNamesFetcherProgress";
            this.variantNamesFetcherProgress.Size = new System.Drawing.Size(190, 18);
            this.variantNamesFetcherProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.variantNamesFetcherProgress.TabIndex = 25;
            this.variantNamesFetcherProgress.Text = "Gathering variant names...";
            this.toolTip.SetToolTip(this.variantNamesFetcherProgress, "Gathering variant names...");
            this.variantNamesFetcherProgress.Visible = false;
            // 
            // lblNewSoftwareVersion
            // 
            this.lblNewSoftwareVersion.AutoSize = true;
            this.lblNewSoftwareVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblNewSoftwareVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewSoftwareVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNewSoftwareVersion.ForeColor = System.Drawing.Color.Green;
            this.lblNewSoftwareVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNewSoftwareVersion.Location = new System.Drawing.Point(0, 0);
            this.lblNewSoftwareVersion.Margin = new System.Windows.Forms.Padding(3, 8, 0, 4);
            this.lblNewSoftwareVersion.Name = "lblNewSoftwareVersion";
            this.lblNewSoftwareVersion.Size = new System.Drawing.Size(87, 15);
            this.lblNewSoftwareVersion.TabIndex = 16;
            this.lblNewSoftwareVersion.Text = "<new version>";
            this.lblNewSoftwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNewSoftwareVersion.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 0;
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            // 
            // SimpleVersionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblRoot);
            this.Controls.Add(this.lblNewSoftwareVersion);
            this.MinimumSize = new System.Drawing.Size(378, 0);
            this.Name = "SimpleVersionView";
            this.Size = new System.Drawing.Size(378, 298);
            this.tblRoot.ResumeLayout(false);
            this.tblRoot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
