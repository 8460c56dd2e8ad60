/*
 * The keyboard test view of the Chi plug-ins: the overview with its warning note, and the keyboard
 * section with one row per key (its latest state) and Clear. It builds the model and presenter
 * over the services it is given; the presenter reaches it on its own thread through InvokeIfNeeded.
 */
namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.ChiKeyboardTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plug-in view of the keyboard test.
    /// </summary>
    [Feature("Keyboard Test", typeof(Resources), "Feature_DisplayName", "ChiKeyboardTestIcon")]
    [FeatureImplementation("CHI")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class ChiKeyboardTestView : PlugInArea, IActivatable, IChiKeyboardTestView
    {
        private readonly ChiKeyboardTestPresenter presenter;
        private readonly PlugInOverview plugInOverview = new PlugInOverview { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel keyboardPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private readonly Label keyboardHeader = new Label { AutoSize = true, Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel) };
        private readonly ListView keyList = new ListView { View = View.Details, Width = 300, Height = 200, Name = "keyList" };
        private readonly ColumnHeader nameColumn = new ColumnHeader { Width = 150 };
        private readonly ColumnHeader stateColumn = new ColumnHeader { Width = 140 };
        private readonly Button clearButton = new Button { AutoSize = true, Name = "clearButton" };

        [CLSCompliant(false)]
        public ChiKeyboardTestView(IChiTest chiTest, IActionReporting actionReporting)
        {
            keyList.Columns.AddRange(new[] { nameColumn, stateColumn });
            keyboardPanel.Controls.AddRange(new Control[] { keyboardHeader, keyList, clearButton });
            panel1.Controls.Add(keyboardPanel);
            panel1.Controls.Add(plugInOverview);
            clearButton.Click += (sender, args) => presenter.ClearKeys();
            presenter = new ChiKeyboardTestPresenter(this, new ChiKeyboardTestModel(chiTest, actionReporting));
        }

        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetPlugInName(string text)
        {
            PlugInName = text;
        }

        public void SetOverviewText(string text)
        {
            plugInOverview.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            plugInOverview.Header.Text = text;
        }

        public void SetKeyboardHeaderText(string text)
        {
            keyboardHeader.Text = text;
        }

        public void SetClearButtonText(string text)
        {
            clearButton.Text = text;
        }

        public void SetNameColumnHeaderText(string text)
        {
            nameColumn.Text = text;
        }

        public void SetStateColumnHeaderText(string text)
        {
            stateColumn.Text = text;
        }

        public void SetWarningText(string text)
        {
            plugInOverview.NoteText = text;
        }

        public void SetWarningVisible(bool visible)
        {
            plugInOverview.WarningVisible = visible;
        }

        public void SetKeyboardVisible(bool visible)
        {
            keyboardHeader.Visible = visible;
            keyList.Visible = visible;
        }

        public void SetClearButtonVisible(bool visible)
        {
            clearButton.Visible = visible;
        }

        /// <summary>
        /// Keeps one row per key: a key that is already listed gets the new state in its row.
        /// </summary>
        public void AddKeyEvent(string key, string state)
        {
            foreach (ListViewItem item in keyList.Items)
            {
                if (item.Text == key)
                {
                    item.SubItems[1].Text = state;
                    return;
                }
            }

            keyList.Items.Add(new ListViewItem(new[] { key, state }));
        }

        public void ClearKeyEvents()
        {
            keyList.Items.Clear();
        }
    }
}
