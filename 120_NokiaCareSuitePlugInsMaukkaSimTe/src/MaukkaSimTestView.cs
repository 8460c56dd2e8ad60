using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.MaukkaSimTest
{
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [ExcludeFromCodeCoverage]
    [Feature("SIM Test", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    public partial class MaukkaSimTestView : Nokia.CareSuite.UI.Controls.PlugInArea, IActivatable, IMaukkaSimTestView
    {
        private readonly MaukkaSimTestModel simTestModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaukkaSimTestView"/> class.
        /// </summary>
        /// <param name="sirrahAt">
        /// Sirrah At interface.
        /// </param>
        [System.CLSCompliant(false)]
        public MaukkaSimTestView(ISirrahAt sirrahAt)
        {
            // The model is built before InitializeComponent, so the controls do not exist yet.
            // This is safe because the model only stores the view and touches no controls until
            // Activate.
            this.simTestModel = new MaukkaSimTestModel(sirrahAt, this);

            this.PlugInName = Properties.Resources.Feature_DisplayName;

            // Creates the labels and button that every setter writes to. No setter may run before
            // this call.
            InitializeComponent();
        }

        /// <summary>
        /// Activate view.
        /// </summary>
        public void Activate()
        {
            // Activate may be called from a thread other than the UI thread. Invoke blocks until
            // the call has run on the UI thread, then the method calls itself again there.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    Activate();
                });
            }
            else
            {
                plugInOverview1.OverviewText = Properties.Resources.OverviewText;

                // Runs on the UI thread, so the model's first state refresh updates the controls
                // directly.
                simTestModel.Activate();
            }
        }

        /// <summary>
        /// Deactivate view.
        /// </summary>
        public void Deactivate()
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so once Deactivate returns the model has already
                // unsubscribed.
                Invoke((MethodInvoker)delegate
                {
                    Deactivate();
                });
            }
            else
            {
                simTestModel.Deactivate();
            }
        }

        /// <summary>
        /// Sets the plug in name.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        public void SetPlugInName(string name)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    SetPlugInName(name);
                });
            }
            else
            {
                PlugInName = name;
            }
        }

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void SetOverviewText(string text)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    SetOverviewText(text);
                });
            }
            else
            {
                plugInOverview1.OverviewText = text;
            }
        }

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">
        /// Text to display.
        /// </param>
        public void SetHeaderText(string text)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    SetHeaderText(text);
                });
            }
            else
            {
                plugInOverview1.Header.Text = text;
            }
        }

        /// <summary>
        /// Set Warning Visible
        /// </summary>
        /// <param name="visible">
        /// visible boolean value
        /// </param>
        public void SetWarningVisible(bool visible)
        {
            // The model calls these setters from the sirrahAt StateChanged handler, which may run
            // on another thread. Every setter therefore repeats the same pattern: marshal the call
            // with a blocking Invoke, then re-enter the method on the UI thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    SetWarningVisible(visible);
                });
            }
            else
            {
                plugInOverview1.WarningVisible = visible;
            }
        }

        /// <summary>
        /// Set Warning Text.
        /// </summary>
        /// <param name="text">
        /// Visible text of the warning messages.
        /// </param>
        public void SetWarningText(string text)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    SetWarningText(text);
                });
            }
            else
            {
                plugInOverview1.warningNote1.NoteText = text;
            }
        }

        /// <summary>
        /// Enables controls.
        /// </summary>
        /// <param name="enabled">
        /// Enabled value.
        /// </param>
        public void EnableControls(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    EnableControls(enabled);
                });
            }
            else
            {
                // Only the read button is switched. The labels stay enabled so the last values
                // remain readable.
                buttonRead.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets Sim1 status and color.
        /// </summary>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="color">
        /// The color.
        /// </param>
        public void SetSim1Status(string status, Color color)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                    {
                        SetSim1Status(status, color);
                    });
            }
            else
            {
                labelSim1.Text = status;
                labelSim1.ForeColor = color;
            }
        }

        /// <summary>
        /// Sets Sim2 status and color.
        /// </summary>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="color">
        /// The color.
        /// </param>
        public void SetSim2Status(string status, Color color)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                    {
                        SetSim2Status(status, color);
                    });
            }
            else
            {
                labelSim2.Text = status;
                labelSim2.ForeColor = color;
            }
        }

        /// <summary>
        /// Read SIM status event occured.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ButtonReadClick(object sender, EventArgs e)
        {
            // Runs on the UI thread and blocks it until the read finishes, which can take up to
            // the model's 5-second reply timeout.
            simTestModel.OnReadSimStatus();
        }
    }
}
