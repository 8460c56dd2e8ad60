/*
 * Windows Forms control that shows the selftest list and passes the user's actions to the model it
 * creates, handing itself to the model as its view. Every public method the model calls first
 * checks InvokeRequired; when called from another thread, it re-enters itself on the UI thread
 * through a blocking Invoke, so connection events touch controls only on that thread. The list has
 * three columns (test name, status, details), and the model finds rows by their name text and
 * reads the check marks by their position. The Run button calls the model directly, so the whole
 * suite runs synchronously on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
	/// <summary>
	/// Plug-in view for selecting and running the product selftests.
	/// </summary>
	[ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature( "Selftest", typeof( MaukkaSelftest.Properties.Resources ), "Feature_DisplayName", "Feature_Icon" )]
    public class MaukkaSelftestView : PlugInArea, IActivatable, IMaukkaSelftestView
	{
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
		/// <summary>
		/// Created in the constructor with this view; it holds the connections and calls back into
		/// the public view methods.
		/// </summary>
		private readonly MaukkaSelftestModel selftestModel;
        private IContainer components;
        /// <summary>
        /// Checkbox list whose row text is the test name, followed by status and details sub-items;
        /// a row's check mark selects that test for the next run.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button buttonRun;
        private CheckBox checkBoxSelectAll;

        [CLSCompliant( false )]
		public MaukkaSelftestView( ISirrahAt sirrahAt, ISirrahIsi sirrahIsi )
		{
            // The model is built before InitializeComponent; its constructor only stores
            // references, so no control is used before the controls exist.
            this.selftestModel = new MaukkaSelftestModel(sirrahAt, sirrahIsi, this);
            this.PlugInName = Properties.Resources.Feature_DisplayName;
            this.InitializeComponent();
		}

		/// <summary>
		/// Activates the sub-title - adds events.
		/// </summary>
		public void Activate()
		{
			// Invoke waits until the UI thread has run the call, so a caller on another thread
			// returns only after the activation has finished.
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				{
					this.Activate();
				} ) );

				return;
			} // end of if

            plugInOverview1.OverviewText = Properties.Resources.OverviewText;
			// Setting this to true raises CheckedChanged only if it was false, which then checks
			// every existing row; the model's Activate below rebuilds the rows, all checked, in
			// any case.
			checkBoxSelectAll.Checked = true;

			this.selftestModel.Activate();
		}

        /// <summary>
        /// Deactivates the sub-title - unregisters events.
        /// </summary>
        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                                                    {
                                                        this.Deactivate();
                                                    }));

                return;
            }

            // Only unsubscribes the model; the list keeps its last content.
            this.selftestModel.Deactivate();
        }

		/// <summary>
		/// Sets the title of plugin.
		/// </summary>
		public void SetPlugInName( string name )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.SetPlugInName( name );
				                                    } ) );

				return;
			}

			this.PlugInName = name;
		}

		/// <summary>
		/// Sets the new text for descriptional text.
		/// </summary>
		public void SetOverviewText( string text )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.SetOverviewText( text );
				                                    } ) );

				return;
			}

            plugInOverview1.OverviewText = text;
		}

		/// <summary>
		/// Sets the new name for header text.
		/// </summary>
		public void SetHeaderText( string text )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.SetHeaderText( text );
				                                    } ) );

				return;
			}

			plugInOverview1.Header.Text = text;
		}

		/// <summary>
		/// Shows or hides warning text.
		/// </summary>
		public void SetWarningVisible( bool visible )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.SetWarningVisible( visible );
				                                    } ) );

				return;
			}

			// Show or hide warning
            plugInOverview1.WarningVisible = visible;
		}

		/// <summary>
		/// Sets the text onto warning field.
		/// </summary>
		public void SetWarningText( string text )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.SetWarningText( text );
				                                    } ) );

				return;
			}

			// Set warning text
            plugInOverview1.warningNote1.NoteText = text;
		}

		/// <summary>
		/// Enables or disables controls.
		/// </summary>
		public void EnableControls( bool enabled )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.EnableControls( enabled );
				                                    } ) );

				return;
			}

			// Covers the three inputs the model locks during a run and while no product is ready;
			// the list is disabled too, so check marks cannot change in the middle of a run.
			this.checkBoxSelectAll.Enabled = enabled;
			this.buttonRun.Enabled = enabled;
			this.listView1.Enabled = enabled;
		}

		/// <summary>
		/// Clears results.
		/// </summary>
		public void ClearResults()
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.ClearResults();
				                                    } ) );

				return;
			}

			// BeginUpdate and EndUpdate bracket the change so the list repaints once instead of
			// per item.
			listView1.BeginUpdate();

            listView1.Items.Clear();

			listView1.EndUpdate();
		}

		/// <summary>
		/// Adds a new result for item which was selected to be run.
		/// </summary>
		/// <param name="testName">Item name.</param>
        /// <param name="result">Test result.</param>
        /// <param name="details">Some test detailes.</param>
        /// <param name="selected">Indicates teh item was selected to be run.</param>
		public void AddResult( string testName, string result, string details, bool selected )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( delegate()
				                                    {
				                                        this.AddResult( testName, result, details, selected );
				                                    } ) );

				return;
			}

			listView1.BeginUpdate();

            // Two sub-items are added after the name, so every row has the indexes 1 and 2 that
            // UpdateResult writes to.
            var item = listView1.Items.Add(testName);
            item.Checked = selected;
            item.SubItems.Add(result);
            item.SubItems.Add(details);

			listView1.EndUpdate();
		}

        /// <summary>
        /// Updates a present result which will be found based on a test name.
        /// </summary>
        /// <param name="testName">Item name.</param>
        /// <param name="result">Test result.</param>
        /// <param name="details">Some test detailes.</param>
        /// <param name="color">Indicates if test passes or fails.</param>
        public void UpdateResult(string testName, string result, string details, Color color)
		{
			if ( this.InvokeRequired )
			{
                this.Invoke(new MethodInvoker(delegate()
			                                {
                                                    this.UpdateResult(testName, result, details, color);
			                                    }));

				return;
			}

		    // Updates every row whose text equals testName; a name with no matching row changes
		    // nothing and raises no error.
		    foreach (ListViewItem item in listView1.Items)
		    {
                if (item.Text == testName)
                {
                    // Must be false for the sub-item's own ForeColor to be used instead of the
                    // row's style.
                    item.UseItemStyleForSubItems = false;
                    // Only the status cell takes the colour; the name and details keep the row's
                    // colour.
                    item.SubItems[1].ForeColor = color;
                    item.SubItems[1].Text = result;
                    item.SubItems[2].Text = details;
                }
		    }
		}

        /// <summary>
        /// Gets which item were selected to test.
        /// </summary>
        public IList<bool> SelectedItems()
        {
            // One entry per row in display order: five entries normally, six when the TE-line row
            // was added.
            IList<bool> selected = new List<bool>();
            foreach (ListViewItem item in this.listView1.Items)
            {
                selected.Add(item.Checked);
            }
            return selected;
        }

		/// <summary>
		/// Invoked to start selftest.
		/// </summary>
		private void ButtonRunClick( object sender, EventArgs e )
		{
            // Runs on the UI thread, so the view calls made during the run take the direct branch,
            // and this handler returns only after all chosen tests have finished.
            this.selftestModel.OnRunTest();
		}

		/// <summary>
		/// Selects all items (to run).
		/// </summary>
		private void CheckBoxSelectAllCheckedChanged( object sender, EventArgs e )
		{
			// Copies the box's state onto every row, so unchecking it clears all selections,
			// including ones the user set row by row.
			foreach ( ListViewItem item in listView1.Items )
			{
				item.Checked = checkBoxSelectAll.Checked;
			}
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container only on a managed dispose, then lets the base class
            // do its own cleanup.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

#region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.buttonRun = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonRun);
            this.panel1.Controls.Add(this.checkBoxSelectAll);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(530, 409);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 437);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(530, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(450, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(450, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview1.Size = new System.Drawing.Size(450, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(40, 145);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(460, 155);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Test";
            this.columnHeader1.Width = 247;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Status";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Details";
            this.columnHeader3.Width = 135;
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(40, 316);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(69, 17);
            this.checkBoxSelectAll.TabIndex = 2;
            this.checkBoxSelectAll.Text = "Select all";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.CheckBoxSelectAllCheckedChanged);
            // 
            // buttonRun
            // 
            this.buttonRun.Location = new System.Drawing.Point(425, 306);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(75, 34);
            this.buttonRun.TabIndex = 3;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.ButtonRunClick);
            // 
            // MaukkaSelftestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaSelftestView";
            this.Size = new System.Drawing.Size(530, 492);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

#endregion

    } // end of class MaukkaSelftestView
}
