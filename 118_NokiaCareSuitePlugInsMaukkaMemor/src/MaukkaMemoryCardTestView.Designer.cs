using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.MaukkaMemoryCardTest
{
    /// <summary>
    /// Memory card test view.
    /// </summary>
    [PlugIn]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Feature("Memory Card Test",
    typeof(Properties.Resources),
    "Feature_DisplayName",
    "Feature_Icon")]
    public partial class MaukkaMemoryCardTestView : PlugInArea, IActivatable, IMaukkaMemoryCardTestView
    {

        /// <summary>
        /// Memory card test model.
        /// </summary>
        private readonly MaukkaMemoryCardTestModel memoryCardTestModel;
        
        /// <summary>
        /// Nokia.RD.PlugIn.Attributes.PlugIn constructor
        /// Please keep this constructor visible for the Attributes.
        /// </summary>
        /// <param name="sirrahAt">Sirrah AT functionality.</param>
        [System.CLSCompliant(false)]
        public MaukkaMemoryCardTestView(ISirrahAt sirrahAt)
        {
            this.memoryCardTestModel = new MaukkaMemoryCardTestModel(sirrahAt, this);
            this.PlugInName = Properties.Resources.Feature_DisplayName;
            this.InitializeComponent();

        }

        /// <summary>
        /// Activate the view.
        /// </summary>
        public void Activate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.Activate();
                }));
                return;
            }

            this.plugInOverview1.OverviewText = Properties.Resources.OverviewText;
            this.memoryCardTestModel.Activate();
        }

        /// <summary>
        /// Deactivate the view.
        /// </summary>
        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.Deactivate();
                }));
                return;
            }

            this.memoryCardTestModel.Deactivate();
        }

        /// <summary>
        /// Set plugin name.
        /// </summary>
        /// <param name="name">Plugin name.</param>
        public void SetPlugInName(String name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetPlugInName(name);
                }));
                return;
            }

            this.PlugInName = name;
        }

        /// <summary>
        /// Set overview text.
        /// </summary>
        /// <param name="text">Text</param>
        public void SetOverviewText(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetOverviewText(text);
                }));
                return;
            }

            this.plugInOverview1.OverviewText = text;
        }

        /// <summary>
        /// Set header text.
        /// </summary>
        /// <param name="text">Text.</param>
        public void SetHeaderText(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetHeaderText(text);
                }));
                return;
            }

            this.plugInOverview1.Header.Text = text;
        }

        /// <summary>
        /// Set warning visible.
        /// </summary>
        /// <param name="visible">True if visible, false otherwise.</param>
        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetWarningVisible(visible);
                }));
                return;
            }

            this.plugInOverview1.WarningVisible = visible;
        }

        /// <summary>
        /// Set warning text.
        /// </summary>
        /// <param name="text">Warning text.</param>
        public void SetWarningText(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetWarningText(text);
                }));
                return;
            }

            this.plugInOverview1.warningNote1.NoteText = text;
        }

        /// <summary>
        /// Enable/disable controls.
        /// </summary>
        /// <param name="enabled">True to enable, false to disable.</param>
        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.EnableControls(enabled);
                }));
                return;
            }
            this.buttonRunTest.Enabled = enabled;
        }

        public void SetCardPresence(string text, System.Drawing.Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetCardPresence(text, color);
                }));
                return;
            }

            this.labelCardPresence.Text = text;
            this.labelCardPresence.ForeColor = color;
        }

        public void SetFunctionalTest(string text, System.Drawing.Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetFunctionalTest(text, color);
                }));
                return;
            }

            this.labelFunctionalTest.Text = text;
            this.labelFunctionalTest.ForeColor = color;
        }

        private void ButtonRunTestClick(object sender, System.EventArgs e)
        {
            this.memoryCardTestModel.OnRunTest();
        }
    }
}
