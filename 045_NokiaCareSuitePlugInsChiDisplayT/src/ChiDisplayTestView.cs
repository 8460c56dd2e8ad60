/*
 * Windows Forms panel that builds its controls, wires the four pattern radio buttons and hands all
 * logic to a presenter. Host activation and deactivation pass straight to the presenter. A pattern
 * choice flows from radio button to presenter to model. The presenter calls back the public
 * setters to show or hide the pattern panel and the warning, and to set the texts.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    [Feature("Display Test", typeof(Resources), "Feature_DisplayName", "ChiDisplayTestIcon")]
    [FeatureImplementation("CHI")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public sealed partial class ChiDisplayTestView : PlugInArea, IActivatable, IChiDisplayTestView, ISynchronizeInvoke
    {
        /// <summary>
        /// Created once in the constructor; every event handler and IActivatable call goes through
        /// it.
        /// </summary>
        private readonly ChiDisplayTestPresenter presenter;

        [CLSCompliant(false)]
        public ChiDisplayTestView(ProductAdaptation.IChiTest chiTest,  IActionReporting actionReporting)
        {
            // Controls must exist before AttachEvents subscribes to them and before the
            // presenter's constructor calls the setters below.
            InitializeComponent();
            AttachEvents();

            presenter = new ChiDisplayTestPresenter(this, new ChiDisplayTestModel(chiTest, actionReporting));
        }

        /// <summary>
        /// Explicit implementation, so Activate and Deactivate can be reached only through
        /// IActivatable.
        /// </summary>
        void IActivatable.Activate()
        {
            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            presenter.Deactivate();
        }

        public void SelectInitialPattern()
        {
            // Checking this button raises CheckedChanged, so RgbPatternCheckedChanged sends the
            // RgbGrid pattern on to the presenter. If the button is already checked, no event
            // fires and nothing is sent.
            radioButtonRgb.Checked = true;
        }

        public void SetPatternsVisible(bool visible)
        {
            panelPatterns.Visible = visible;
        }

        public void SetWarningVisible(bool visible)
        {
            plugInOverview1.WarningVisible = visible;
        }

        public void SetWarningText(string text)
        {
            plugInOverview1.NoteText = text;
        }

        /// <summary>
        /// Hides the base class member with new and writes the inherited PlugInName property.
        /// </summary>
        public new void SetPlugInName(string name)
        {
            PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            plugInOverview1.Header.Text = text;
        }

        private void AttachEvents()
        {
            radioButtonAllOn.CheckedChanged += AllOnPatternCheckedChanged;
            radioButtonAllOff.CheckedChanged += AllOffPatternCheckedChanged;
            radioButtonChess.CheckedChanged += ChessPatternCheckedChanged;
            radioButtonRgb.CheckedChanged += RgbPatternCheckedChanged;
        }

        /// <summary>
        /// Both the newly checked and the unchecked radio button raise CheckedChanged. The Checked
        /// test sends only the selected one: going from RGB to Chess, the RGB event is ignored and
        /// Chess calls SetChessPattern.
        /// </summary>
        private void AllOnPatternCheckedChanged(object sender, EventArgs e)
        {
            var radiobutton = sender as RadioButton;
            if ((radiobutton != null) && radiobutton.Checked)
            {
                presenter.SetAllOnPattern();
            }
        }

        private void AllOffPatternCheckedChanged(object sender, EventArgs e)
        {
            var radiobutton = sender as RadioButton;
            if ((radiobutton != null) && radiobutton.Checked)
            {
                presenter.SetAllOffPattern();
            }
        }

        private void ChessPatternCheckedChanged(object sender, EventArgs e)
        {
            var radiobutton = sender as RadioButton;
            if ((radiobutton != null) && radiobutton.Checked)
            {
                presenter.SetChessPattern();
            }
        }

        private void RgbPatternCheckedChanged(object sender, EventArgs e)
        {
            var radiobutton = sender as RadioButton;
            if ((radiobutton != null) && radiobutton.Checked)
            {
                presenter.SetRgbPattern();
            }
        }
    }
}
