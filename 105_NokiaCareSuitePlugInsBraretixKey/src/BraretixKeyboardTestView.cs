/*
 * Windows Forms plug-in control for the keyboard test: it builds its controls, wires the clear
 * button and creates the presenter together with a model built from the injected services. The
 * presenter makes every visible change through the public setters, which map onto the overview
 * panel, the keyboard section and its two-column grid. Activation and deactivation by the host are
 * passed straight to the presenter.
 */
namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Windows.Forms;
  using Nokia.CareSuite.PlugIns.FornaxCommons;
  using Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Keyboard;
  using Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Properties;
  using Nokia.CareSuite.ProductAdaptation;
  using Nokia.CareSuite.Reporting.ActionReporting;
  using Nokia.CareSuite.UI.Controls;
  using Nokia.CareSuite.UI.Controls.Buttons;
  using Nokia.CareSuite.UI.Controls.Plugin;
  using Nokia.RD.PlugIn.Attributes;

  [FeatureImplementation("CHI")]
  [ExcludeFromCodeCoverage]
  [PlugIn]
  [Feature("Keyboard Test", typeof(Resources), "Feature_DisplayName", "BraretixKeyboardTestIcon")]
  public sealed class BraretixKeyboardTestView : PlugInArea, IActivatable, IBraretixKeyboardTestView
  {
    #region Member Variables
    private readonly BraretixKeyboardTestPresenter presenter;
    private IContainer components;
    private PlugInOverview plugInOverview;
    private Section section;
    private CareSuiteButton clearButton;
    private CareSuiteDataGridView careSuiteDataGridView;
    private DataGridViewTextBoxColumn KeyName;
    private DataGridViewTextBoxColumn KeyStatus;
    #endregion

    #region Constructors

    public BraretixKeyboardTestView(IBraretixIsi braretixIsi, IActionReporting actionReporting)
    {
      // The controls must exist before the button is wired and before the presenter is built,
      // because the presenter's constructor calls the setters below.
      this.InitializeComponent();
      this.AttachEvents();
      this.presenter = new BraretixKeyboardTestPresenter(this, new BraretixKeyboardTestModel(braretixIsi, actionReporting));
    }

    #endregion

    #region IActivatable Members
    void IActivatable.Activate()
    {
      this.presenter.Activate();
    }

    void IActivatable.Deactivate()
    {
      this.presenter.Deactivate();
    }
    #endregion

    #region IBraretixKeyboardTestView Methods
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

    public void SetKeyboardHeaderText(string text)
    {
      this.section.Header.Text = text;
    }

    public void SetKeyboardVisible(bool visible)
    {
      this.section.Visible = visible;
    }

    public void SetClearButtonText(string text)
    {
      this.clearButton.Text = text;
    }

    public void SetClearButtonVisible(bool visible)
    {
      this.clearButton.Visible = visible;
    }

    public void SetNameColumnHeaderText(string text)
    {
      this.KeyName.HeaderText = text;
    }

    public void SetStateColumnHeaderText(string text)
    {
      this.KeyStatus.HeaderText = text;
    }

    /// <summary>
    /// Keeps one row per key code: a linear scan compares the column 0 text and overwrites column 1
    /// on a match. If the loop runs to the end, index equals the row count and a new row is
    /// appended. For example, with rows "A" and "B", key "B" stops at index 1 and is updated, while
    /// key "C" ends at 2 and adds a third row.
    /// </summary>
    public void AddKeyEvent(string keyCode, string state)
    {
      int index;

      for (index = 0; index < this.careSuiteDataGridView.Rows.Count; index++)
      {
        if (this.careSuiteDataGridView.Rows[index].Cells[0].Value.ToString() == keyCode)
        {
          this.careSuiteDataGridView.Rows[index].Cells[1].Value = state;
          break;
        }
      }

      if (index == this.careSuiteDataGridView.Rows.Count)
      {
        DataGridViewRow row = new DataGridViewRow();
        row.CreateCells(this.careSuiteDataGridView, keyCode, state);
        this.careSuiteDataGridView.Rows.Add(row);
      }
    }

    public void ClearKeyEvents()
    {
      this.careSuiteDataGridView.Rows.Clear();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Clearing goes through the presenter, which calls ClearKeyEvents back on this view.
    /// </summary>
    private void AttachEvents()
    {
      this.clearButton.Click += (sender, args) =>
        {
          this.presenter.ClearKeys();
        };
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// The header, note, overview, button and column texts set here are overwritten by the
    /// presenter's constructor. AllowUserToAddRows is off, so Rows.Count counts only key rows,
    /// which the scan in AddKeyEvent relies on.
    /// </summary>
    private void InitializeComponent()
    {
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      this.plugInOverview = new PlugInOverview();
      this.section = new Section();
      this.careSuiteDataGridView = new CareSuiteDataGridView();
      this.KeyName = new DataGridViewTextBoxColumn();
      this.KeyStatus = new DataGridViewTextBoxColumn();
      this.clearButton = new CareSuiteButton();
      this.panel1.SuspendLayout();
      this.careSuiteButtonPanel.SuspendLayout();
      this.plugInOverview.SuspendLayout();
      this.section.InternalPanel.SuspendLayout();
      this.section.SuspendLayout();
      ((ISupportInitialize)this.careSuiteDataGridView).BeginInit();
      this.SuspendLayout();
      //
      // panel1
      //
      this.panel1.Controls.Add(this.section);
      this.panel1.Controls.Add(this.plugInOverview);
      this.panel1.Size = new Size(427, 417);
      //
      // careSuiteButtonPanel
      //
      this.careSuiteButtonPanel.Controls.Add(this.clearButton);
      this.careSuiteButtonPanel.Location = new Point(0, 445);
      this.careSuiteButtonPanel.Size = new Size(427, 55);
      //
      // plugInOverview
      //
      this.plugInOverview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.plugInOverview.AutoScaleMode = AutoScaleMode.Font;
      this.plugInOverview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.plugInOverview.BackColor = Color.Transparent;
      this.plugInOverview.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.plugInOverview.Header.BackColor = Color.Transparent;
      this.plugInOverview.Header.Dock = DockStyle.Top;
      this.plugInOverview.Header.Enabled = true;
      this.plugInOverview.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
      this.plugInOverview.Header.Height = 35;
      this.plugInOverview.Header.Image = null;
      this.plugInOverview.Header.ImageAlign = ContentAlignment.MiddleRight;
      this.plugInOverview.Header.IsExpanded = true;
      this.plugInOverview.Header.LineColor = Color.FromArgb(50, 0, 0, 0);
      this.plugInOverview.Header.Location = new Point(0, 0);
      this.plugInOverview.Header.Margin = new Padding(0);
      this.plugInOverview.Header.Name = "SectionHeader";
      this.plugInOverview.Header.Size = new Size(335, 35);
      this.plugInOverview.Header.Style = HeaderSectionStyle.Normal;
      this.plugInOverview.Header.TabIndex = 0;
      this.plugInOverview.Header.Text = "Overview";
      this.plugInOverview.Header.TextAlign = ContentAlignment.MiddleLeft;
      this.plugInOverview.Header.UseVisualStyleBackColor = true;
      this.plugInOverview.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.plugInOverview.InternalPanel.BackColor = Color.Transparent;
      this.plugInOverview.InternalPanel.Margin = new Padding(0);
      this.plugInOverview.InternalPanel.Name = "InternalPanel";
      this.plugInOverview.InternalPanel.Size = new Size(335, 88);
      this.plugInOverview.IsBusy = false;
      this.plugInOverview.IsExpanded = true;
      this.plugInOverview.Location = new Point(40, 30);
      this.plugInOverview.Margin = new Padding(0);
      this.plugInOverview.Name = "plugInOverview";
      this.plugInOverview.NoteText = "careSuiteLabel1";
      this.plugInOverview.OverviewText = "careSuiteLabel1";
      this.plugInOverview.SectionStyle = HeaderSectionStyle.Normal;
      this.plugInOverview.Size = new Size(335, 123);
      this.plugInOverview.TabIndex = 0;
      this.plugInOverview.WarningVisible = true;
      //
      // section
      //
      this.section.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.section.AutoScaleMode = AutoScaleMode.Font;
      this.section.BackColor = Color.Transparent;
      this.section.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.section.Header.BackColor = Color.Transparent;
      this.section.Header.Dock = DockStyle.Top;
      this.section.Header.Enabled = true;
      this.section.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
      this.section.Header.Height = 26;
      this.section.Header.Image = null;
      this.section.Header.ImageAlign = ContentAlignment.MiddleRight;
      this.section.Header.IsExpanded = true;
      this.section.Header.LineColor = Color.FromArgb(50, 0, 0, 0);
      this.section.Header.Location = new Point(0, 0);
      this.section.Header.Margin = new Padding(0);
      this.section.Header.Name = "SectionHeader";
      this.section.Header.Size = new Size(335, 26);
      this.section.Header.Style = HeaderSectionStyle.Normal;
      this.section.Header.TabIndex = 0;
      this.section.Header.Text = "collapseButton1";
      this.section.Header.TextAlign = ContentAlignment.MiddleLeft;
      this.section.Header.UseVisualStyleBackColor = true;
      this.section.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.section.InternalPanel.BackColor = Color.Transparent;
      this.section.InternalPanel.Controls.Add(this.careSuiteDataGridView);
      this.section.InternalPanel.Margin = new Padding(0);
      this.section.InternalPanel.Name = "InternalPanel";
      this.section.InternalPanel.Size = new Size(335, 204);
      this.section.IsBusy = false;
      this.section.IsExpanded = true;
      this.section.Location = new Point(40, 157);
      this.section.Margin = new Padding(0);
      this.section.Name = "section";
      this.section.SectionStyle = HeaderSectionStyle.Normal;
      this.section.Size = new Size(335, 230);
      this.section.TabIndex = 1;
      //
      // careSuiteDataGridView
      //
      this.careSuiteDataGridView.AllowUserToAddRows = false;
      this.careSuiteDataGridView.AllowUserToDeleteRows = false;
      this.careSuiteDataGridView.AllowUserToResizeRows = false;
      this.careSuiteDataGridView.BackgroundColor = Color.White;
      this.careSuiteDataGridView.BorderStyle = BorderStyle.None;
      this.careSuiteDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
      dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.TopLeft;
      dataGridViewCellStyle1.BackColor = SystemColors.Control;
      dataGridViewCellStyle1.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
      dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
      this.careSuiteDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.careSuiteDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.careSuiteDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.KeyName, this.KeyStatus });
      this.careSuiteDataGridView.Dock = DockStyle.Fill;
      this.careSuiteDataGridView.Location = new Point(0, 0);
      this.careSuiteDataGridView.Margin = new Padding(0);
      this.careSuiteDataGridView.Name = "careSuiteDataGridView";
      this.careSuiteDataGridView.ReadOnly = true;
      this.careSuiteDataGridView.RowHeadersVisible = false;
      dataGridViewCellStyle2.BackColor = Color.White;
      dataGridViewCellStyle2.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
      dataGridViewCellStyle2.ForeColor = Color.Black;
      dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(122, 190, 223);
      dataGridViewCellStyle2.SelectionForeColor = Color.White;
      this.careSuiteDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
      this.careSuiteDataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
      this.careSuiteDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.careSuiteDataGridView.Size = new Size(335, 204);
      this.careSuiteDataGridView.TabIndex = 0;
      //
      // KeyName
      //
      this.KeyName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.KeyName.FillWeight = 25F;
      this.KeyName.HeaderText = "Name";
      this.KeyName.Name = "KeyName";
      this.KeyName.ReadOnly = true;
      //
      // KeyStatus
      //
      this.KeyStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.KeyStatus.HeaderText = "States";
      this.KeyStatus.Name = "KeyStatus";
      this.KeyStatus.ReadOnly = true;
      //
      // clearButton
      //
      this.clearButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.clearButton.BackColor = Color.Transparent;
      this.clearButton.ImageDocked = true;
      this.clearButton.Location = new Point(281, 7);
      this.clearButton.Name = "clearButton";
      this.clearButton.Size = new Size(94, 35);
      this.clearButton.TabIndex = 0;
      this.clearButton.Text = "Clear";
      this.clearButton.UseVisualStyleBackColor = false;
      //
      // BraretixKeyboardTestView
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "BraretixKeyboardTestView";
      this.Size = new Size(427, 500);
      this.panel1.ResumeLayout(false);
      this.careSuiteButtonPanel.ResumeLayout(false);
      this.plugInOverview.ResumeLayout(false);
      this.section.InternalPanel.ResumeLayout(false);
      this.section.InternalPanel.PerformLayout();
      this.section.ResumeLayout(false);
      ((ISupportInitialize)this.careSuiteDataGridView).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
