/*
 * Implements the camera-configuration view as a plug-in control and builds its own model and
 * presenter from the injected services. Each public view method checks InvokeRequired and, if it
 * is called off the UI thread, re-invokes itself through Control.Invoke, which blocks the caller
 * until the UI thread has run it. The method then sets control properties directly. Methods that
 * change panel visibility end with AlignControls, which restores the stacking order the docked
 * layout depends on. The write button's click is passed to the presenter, which drives these
 * methods in response to model events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DracoCameraConfiguration.Properties;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.Draco.Connectivity;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    public sealed partial class DracoCameraConfigurationView : PlugInArea, IDracoCameraConfigurationView, IActivatable
    {
        /// <summary>
        /// The view talks only to the presenter, and the model is reachable only through it.
        /// </summary>
        private readonly DracoCameraConfigurationPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoCameraConfigurationView"/> class.
        /// </summary>
        /// <param name="draco">The "Draco" connection.</param>
        /// <param name="actionReporting">The action reporting.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="selectedConnection">The selected connection.</param>
        public DracoCameraConfigurationView(
            IDeviceEndpoint<IDracoConnection> draco, 
            IActionReporting actionReporting, 
            IPreferences preferences, 
            ISelectedConnection selectedConnection)
        {
            // The controls must exist before the presenter is created, because the presenter's
            // event handlers call into them.
            this.InitializeComponent();
            this.PlugInName = Properties.Resources.Feature_DisplayName;
            // The model is built here from the injected connection, reporting, preferences and
            // selection services, with this control as its view through the presenter.
            var model = new DracoCameraConfigurationModel(draco, actionReporting, preferences, selectedConnection);
            this.presenter = new DracoCameraConfigurationPresenter(this, model);
        }

        /// <summary>
        /// Activates the plug-in.
        /// </summary>
        void IActivatable.Activate()
        {
            // The interface method is re-invoked through a cast on the UI thread, because an
            // explicit interface implementation cannot be named directly as a method group.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable)this).Activate));
            }
            else
            {
                this.presenter.Activate();
            }
        }

        /// <summary>
        /// Deactivates the plug-in.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
            }
            else
            {
                this.presenter.Deactivate();
            }
       }

        /// <summary>
        /// Enables or disables the write button.
        /// </summary>
        /// <param name="enable">true to enable, false to disable.</param>
        public void EnableDisableWriteButton(bool enable)
        {
            if (this.InvokeRequired)
            {
                // The lambda captures enable so that the same value is applied when the call is
                // re-run on the UI thread.
                this.Invoke(new MethodInvoker(() => this.EnableDisableWriteButton(enable)));
            }
            else
            {
                this.writeButton.Enabled = enable;
            }
        }

        /// <summary>
        /// Shows the progress animation.
        /// </summary>
        public void StartProgressAnimation()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.StartProgressAnimation));
            }
            else
            {
                // The busy image is set here, and SetWriteResult later replaces it with the
                // success or error icon.
                this.resultPictureBox.Image = Resources.BusyAnimation;
            }
        }

        /// <summary>
        /// Sets the write result.
        /// </summary>
        public void SetWriteResult()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.SetWriteResult));
            }
            else
            {
                // Success uses the resource message and icon and takes no parameters from the
                // model.
                this.resultMessageLabel.Text = Resources.WriteSuccessful;
                this.resultPictureBox.Image = Resources.SuccessIcon;
            }
        }

        /// <summary>
        /// Sets the write result.
        /// </summary>
        /// <param name="errorMessage">Error message.</param>
        public void SetWriteResult(string errorMessage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetWriteResult(errorMessage)));
            }
            else
            {
                // The resource format string receives the generic failure text as argument 0 and
                // the model's error message as argument 1, formatted with the invariant culture.
                this.resultMessageLabel.Text =
                    string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.WriteFailedConnectionString,
                    Resources.WriteFailed,
                    errorMessage);
                this.resultPictureBox.Image = Resources.ErrorIcon;
            }
        }

        /// <summary>
        /// Shows or hides the result control.
        /// </summary>
        /// <param name="show">True to show, false to hide.</param>
        public void ShowHideResultControl(bool show)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.ShowHideResultControl(show)));
            }
            else
            {
                // Changing Visible can alter the docked layout, so the stacking order is restored
                // right afterwards.
                this.resultPanel.Visible = show;
                this.AlignControls();
            }
        }

        /// <summary>
        /// Sets scamera1 panels visibility
        /// </summary>
        /// <param name="visible">True to show, false to hide.</param>
        public void SetCamera1PanelVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetCamera1PanelVisible(visible)));
            }
            else
            {
                this.cameraPanel1.Visible = visible;
                // Each visibility change is followed by AlignControls so that the panel keeps its
                // place in the stack.
                this.AlignControls();
            }
        }

        /// <summary>
        /// Sets cmera2 panels visibility
        /// </summary>
        /// <param name="visible">True to show, false to hide.</param>
        public void SetCamera2PanelVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetCamera2PanelVisible(visible)));
            }
            else
            {
                this.cameraPanel2.Visible = visible;
                this.AlignControls();
            }
        }

        /// <summary>
        /// show warning
        /// </summary>
        /// <param name="show">True to show the warning, false to hide it.</param>
        /// <param name="text">Warning text.</param>
        public void ShowWarning(bool show, string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.ShowWarning(show, text)));
            }
            else
            {
                // Visibility and text are set together, so ShowWarning(false, string.Empty) both
                // hides the warning and clears the old note.
                this.plugInOverview1.WarningVisible = show;
                this.plugInOverview1.NoteText = text;
            }
        }

        /// <summary>
        /// Set camera1 labels text. 
        /// </summary>
        /// <param name="cameraConfigurationInfo">Camera configuration info.</param>
        public void SetCamera1LabelsText(CameraConfigurationInfo cameraConfigurationInfo)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetCamera1LabelsText(cameraConfigurationInfo)));
            }
            else
            {
                // A null or empty version is shown as "Reading failed" for either label, but
                // cameraConfigurationInfo and its DccDataInfo must not be null because both are
                // dereferenced.
                this.camera1OldDccVersionLabel.Text = !string.IsNullOrEmpty(cameraConfigurationInfo.PhoneDccFileVersion) ? cameraConfigurationInfo.PhoneDccFileVersion : "Reading failed";
                this.camera1NewDccVersionLabel.Text = !string.IsNullOrEmpty(cameraConfigurationInfo.DccDataInfo.LocalDccFileVersion) ? cameraConfigurationInfo.DccDataInfo.LocalDccFileVersion : "Reading failed";
            }
        }

        /// <summary>
        /// Set Camera2 labels text. 
        /// </summary>
        /// <param name="cameraConfigurationInfo">Camera configuration info.</param>
        public void SetCamera2LabelsText(CameraConfigurationInfo cameraConfigurationInfo)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetCamera2LabelsText(cameraConfigurationInfo)));
            }
            else
            {
                // The same fallback rules as for camera 1 apply here to the second panel's labels.
                this.camera2OldDccVersionLabel.Text = !string.IsNullOrEmpty(cameraConfigurationInfo.PhoneDccFileVersion) ? cameraConfigurationInfo.PhoneDccFileVersion : "Reading failed";
                this.camera2NewDccVersionLabel.Text = !string.IsNullOrEmpty(cameraConfigurationInfo.DccDataInfo.LocalDccFileVersion) ? cameraConfigurationInfo.DccDataInfo.LocalDccFileVersion : "Reading failed";
            }
        }
        
        /// <summary>
        /// Returns the view to its state before any file information arrives by hiding both camera
        /// panels and the warning flag. It leaves the note text and the result panel untouched and
        /// does not call AlignControls.
        /// </summary>
        public void InitializeView()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.InitializeView));
            }
            else
            {
                this.cameraPanel1.Visible = false;
                this.cameraPanel2.Visible = false;
                this.plugInOverview1.WarningVisible = false;
            }
        }

        /// <summary>
        /// WinForms docks controls from the back of the z-order to the front. Bringing the panels
        /// forward in this order keeps the Top-docked overview first, camera 1 below it, camera 2
        /// below that, and the Fill-docked result panel taking the remaining space. Any other order
        /// would rearrange the panels vertically.
        /// </summary>
        private void AlignControls()
        {
            this.cameraPanel1.BringToFront();
            this.cameraPanel2.BringToFront();
            this.resultPanel.BringToFront();
        }

        /// <summary>
        /// The designer wires this handler to the write button's Click event, and it passes the
        /// click to the presenter unchanged.
        /// </summary>
        private void HandleWriteButtonClick(object sender, System.EventArgs e)
        {
            this.presenter.HandleWriteButtonClick();
        }
    }
}
