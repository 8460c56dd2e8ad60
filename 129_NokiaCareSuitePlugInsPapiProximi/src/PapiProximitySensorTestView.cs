/*
 * Windows Forms control that shows the proximity sensor test and sends Read button clicks to a
 * presenter. The constructor builds its own model from the supplied papi object and gives both the
 * model and itself to the presenter, which then updates the screen through
 * IPapiProximitySensorTestView. Activate and Deactivate pass straight through to the presenter.
 * Every setter except SetPlugInName first checks InvokeRequired and, if needed, re-runs itself
 * through Invoke, so calls from another thread reach the controls on the thread that owns them.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    /// <summary>
    /// View of PapiProximitySensorTest plug-in
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugInAttribute] //PlugIn is invalid without this
    [FeatureAttribute("Proximity Sensor Test", typeof(Properties.Resources), "Feature_DisplayName", "PapiProximitySensorTestIcon")]
    public partial class PapiProximitySensorTestView : PlugInArea, IActivatable, IPapiProximitySensorTestView
    {
        /// <summary>
        /// Set once in the constructor; Activate, Deactivate and the Read button click all use it.
        /// </summary>
        private readonly PapiProximitySensorTestPresenter presenter;

        [CLSCompliant(false)]
        public PapiProximitySensorTestView(IPapi papi)
        {
            // Must run first: AttachEvents subscribes to readButton, which is null until the
            // designer code creates it.
            InitializeComponent();
            PlugInName = Properties.Resources.Feature_DisplayName;
            // The click handler reads the presenter field only when a click happens, so it can be
            // attached before the presenter is assigned.
            AttachEvents();
            IPapiProximitySensorTestModel model = new PapiProximitySensorTestModel(papi);
            // The presenter receives this view and the newly built model; the view keeps no
            // reference of its own to the model.
            presenter = new PapiProximitySensorTestPresenter(this, model);
        }

        /// <summary>
        /// Activates the associated model
        /// </summary>
        public void Activate()
        {
            presenter.Activate();
        }

        /// <summary>
        /// Deactivates associated model
        /// </summary>
        public void Deactivate()
        {
            presenter.Deactivate();
        }

        /// <summary>
        /// Defines if warning window i sset visible or not
        /// </summary>
        /// <param name="visible"></param>
        public void SetWarningVisible(bool visible)
        {
            // Invoke runs the same method on the owning thread and waits for it to finish; the
            // return then stops the calling thread from touching the control as well.
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker) (() => SetWarningVisible(visible)));
                return;
            }
            plugInOverview1.WarningVisible = visible;
        }

        public void SetPlugInName(string name)
        {
            // Assigns directly, with no InvokeRequired check, unlike the other setters in this
            // class.
            PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker) (() => SetOverviewText(text)));
                return;
            }
            plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker) (() => SetHeaderText(text)));
                return;
            }
            plugInOverview1.Header.Text = text;
        }

        public void SetTestInstruction(string text)
        {
            // Checks the view itself rather than plugInOverview1, because the instruction label
            // sits in the view's own panel.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetTestInstruction(text)));
                return;
            }
            proximityTestInstruction.Text = text;
        }

        public void EnableControls()
        {
            if (InvokeRequired)
            {
                // The parameterless method is cast to MethodInvoker directly, so no lambda is
                // needed to capture arguments.
                Invoke((MethodInvoker) EnableControls);
                return;
            }
            readButton.Enabled = true;
        }

        public void DisableControls()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) DisableControls);
                return;
            }
            readButton.Enabled = false;
        }

        public void ClearResults()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) ClearResults);
                return;
            }
            // Puts back the resource clear text and the uncovered image, which is also the image
            // the designer shows at start.
            labelSensorStatus.Text = Properties.Resources.ClearResultText;
            pictureSensorStatus.Image = Properties.Resources.proximitysensor_uncovered;
        }

        /// <summary>
        /// Displays warnings
        /// </summary>
        /// <param name="text"></param>
        public void SetWarningText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker) (() => SetWarningText(text)));
                return;
            }
            // SetWarningText and SetErrorMessage both write NoteText, so the text shown is
            // whichever of them was called last.
            plugInOverview1.NoteText = text;
        }

        /// <summary>
        /// Shows error message(s).
        /// </summary>
        /// <param name="errorMessage">Error message.</param>
        public void SetErrorMessage(string errorMessage)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker) (() => SetErrorMessage(errorMessage)));
                return;
            }
            plugInOverview1.NoteText = errorMessage;
        }

        /// <summary>
        /// Sets the proximity sensor status.
        /// </summary>
        /// <param name="status">The proximity sensor status.</param>
        public void SetProximitySensorStatus(ProximitySensorStatus status)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetProximitySensorStatus(status)));
                return;
            }
            // Only IsCovered is read: true shows the "covered" text and image, and false shows
            // "uncovered" with the uncovered image.
            if (status.IsCovered)
            {
                labelSensorStatus.Text = "covered";
                pictureSensorStatus.Image = Properties.Resources.proximitysensor_covered;
            }
            else
            {
                labelSensorStatus.Text = "uncovered";
                pictureSensorStatus.Image = Properties.Resources.proximitysensor_uncovered;
            }
        }

        private void AttachEvents()
        {
            // Each click calls presenter.StartTest; the handler is never removed, so it stays
            // attached as long as the button exists.
            readButton.Click += (sender, args) => presenter.StartTest();

        }
    }
}
