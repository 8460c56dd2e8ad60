/*
 * Windows Forms plug-in page for the display test, acting as a passive view. It builds its own
 * presenter and model, binds the default pattern list, and exposes setters that the presenter
 * calls. Activation from the host goes through the explicit IActivatable members to the presenter.
 * A change of list selection is routed through SelectedIndex back to the presenter, which then
 * asks the model to show that pattern.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature(
        @"Display Test",
        typeof(Properties.Resources),
        "Feature_DisplayName",
        "BraretixDisplayTestIcon")]
    [FeatureImplementation("CHI")]
    public sealed partial class BraretixDisplayTestView : PlugInArea, IActivatable, IBraretixDisplayTestView
    {
        private readonly BraretixDisplayTestPresenter presenter;
        /// <summary>
        /// Vertical and horizontal space kept free around the list when it is sized in
        /// PatternTestViewSizeChanged.
        /// </summary>
        private readonly int heightMargin = 271;
        private readonly int widthMargin = 100;

        public BraretixDisplayTestView(IBraretixIsi braretixIsi, IActionReporting actionReporting)
        {
            // Must run first, because the presenter's constructor calls setters that use the
            // controls created here.
            this.InitializeComponent();

            this.presenter = new BraretixDisplayTestPresenter(this, new BraretixDisplayTestModel(braretixIsi, actionReporting));
            // If binding raises SelectedIndexChanged, the presenter already exists. The model
            // ignores that choice because no display has been built before Activate.
            this.SetTestData(new PatternTestsData(BraretixDisplayTestModel.DefaultDisplayPatterns));
        }

        void IActivatable.Activate()
        {
            this.presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            this.presenter.Deactivate();
        }

        public void SetTestData(PatternTestsData data)
        {
            Utilities.InvokeIfNeeded(this, new MethodInvoker(() =>
                {
                    // A null pattern sequence leaves the list unbound and unsized.
                    if (data.DisplayPatterns != null)
                    {
                        this.patternTestControl.DataSource = data.DisplayPatterns;
                        // Must match the Pattern property name, or FlickerFreeListBox draws each
                        // pattern's type name instead.
                        this.patternTestControl.DisplayMember = "Name";
                        this.PatternTestViewSizeChanged(this.patternTestControl, EventArgs.Empty);
                    }
                }));
        }

        public Pattern GetSelectedItem()
        {
            // Null when nothing is selected.
            return this.patternTestControl.SelectedItem as Pattern;
        }

        /// <summary>
        /// Called both by the list's change event and by the presenter when the test starts.
        /// </summary>
        public void SelectedIndex()
        {
            this.presenter.HandleSelectedIndexChanged(this.GetSelectedItem());
        }

        public void SetPatternsVisible(bool visible)
        {
            this.panelPatterns.Visible = visible;
        }

        public void SetWarningVisible(bool visible)
        {
            this.plugInOverview1.WarningVisible = visible;
        }

        public void SetWarningText(string text)
        {
            this.plugInOverview1.NoteText = text;
        }

        public void SetPlugInName(string name)
        {
            this.PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            this.plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            this.plugInOverview1.Header.Text = text;
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectedIndex();
        }

        private void PatternTestViewSizeChanged(object sender, EventArgs e)
        {
            // With no items there is nothing to measure, and the list keeps its last size.
            if (this.patternTestControl.Items.Count == 0)
            {
                return;
            }

            // Height allows one text line per item plus one spare line, and width stays the list's
            // own. Example: with text 15 px high and five patterns, the height is 15 × 6 = 90. On
            // a 500 px view the height cap is 500 − 271 = 229, so 90 stays. For the 300 px list in
            // a 427 px view, the width cap is 427 − 100 = 327, so the width stays 300.
            Size size = new Size
                {
                    Height = TextRenderer.MeasureText(this.patternTestControl.Text, this.patternTestControl.Font).Height * (this.patternTestControl.Items.Count + 1),
                    Width = this.patternTestControl.Width
                };

            if (size.Height > this.Height - this.heightMargin)
            {
                size.Height = this.Height - this.heightMargin;
            }

            if (size.Width > this.Width - this.widthMargin)
            {
                size.Width = this.Width - this.widthMargin;
            }

            this.patternTestControl.Size = size;
        }
    }
}
