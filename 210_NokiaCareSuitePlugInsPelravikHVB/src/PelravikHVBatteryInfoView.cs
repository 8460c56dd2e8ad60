/*
 * A WinForms control that serves as the view half of a view/presenter pair for reading battery
 * data from a connected device. The constructor builds a model from the passed device interface
 * and a new system helper, then hands both itself and the model to a presenter. From then on the
 * presenter drives the screen through the IPelravikHVBatteryInfoView members, and Activate,
 * Deactivate and Read clicks are passed back to it. Those members fill four value labels, switch
 * the picture box beside each label between a busy animation and a warning icon, and attach click
 * handlers that show an exception's message. Each member marshals itself onto the UI thread first,
 * so the presenter may call from any thread.
 */
namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.HVBatteryInfoDialog;
    using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.Properties;
    using Nokia.CareSuite.ProductAdaptation;

    /// <summary>
    /// Main User Control for PelravikHVBatteryInfo Plug-in
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Feature("HV Battery Info", typeof(Resources), "Feature_DisplayName",
        "Feature_Icon")]
    [RD.PlugIn.Attributes.PlugIn]
    [FeatureImplementation("WP8")]
    public sealed partial class PelravikHVBatteryInfoView : IPelravikHVBatteryInfoView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and never replaced; every user action and activation
        /// change ends up here.
        /// </summary>
        private readonly PelravikHVBatteryInfoPresenter presenter;

        /// <summary>
        /// Each of these four fields holds the last handler attached to one info box's Click event.
        /// A lambda can only be unsubscribed through the same delegate instance, so ClearEvents
        /// depends on these fields to detach the handlers.
        /// </summary>
        private EventHandler authenticationSuccessCountInfoBoxEventHandler;
        private EventHandler authenticationFailedCountInfoBoxEventHandler;
        private EventHandler authenticationMaxTriesCountInfoBoxEventHandler;
        private EventHandler batteryUidInfoBoxEventHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikHVBatteryInfoView"/> class.
        /// </summary>
        /// <param name="pelravikNcsd">The pelravik ncsd.</param>
        public PelravikHVBatteryInfoView(IPelravikNcsd pelravikNcsd)
        {
            // Must run first so that the designer-built labels, info boxes and read button exist
            // before the presenter is given this view.
            this.InitializeComponent();

            // Reads the same resource key that the Feature attribute above names as its display
            // name.
            this.PlugInName = Resources.Feature_DisplayName;

            // The view creates its own model, so callers supply only the device interface and
            // never see the model or the helper.
            IPelravikHVBatteryInfoModel model = new PelravikHVBatteryInfoModel(pelravikNcsd, new PelravikSystemHelper());

            // The presenter gets both the view, through its interface, and the model. Activate,
            // Deactivate and Read clicks are routed to it.
            this.presenter = new PelravikHVBatteryInfoPresenter(this, model);
        }

        /// <summary>
        /// Sets the authentication success count value label.
        /// </summary>
        /// <param name="authenticationSuccessCount">The authentication success count.</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationSuccessCountValueLabel(
            string authenticationSuccessCount)
        {
            // Every interface member starts with the same guard. When the caller is not on the
            // thread that owns the control, Invoke runs the same member with the same argument on
            // the UI thread and blocks until it finishes. The return then stops the body from
            // running a second time on the wrong thread.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<string>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationSuccessCountValueLabel),
                    authenticationSuccessCount);
                return;
            }

            // Reached only on the UI thread. The presenter's string is shown as given, with no
            // formatting.
            this.authenticationSuccessCountValue.Text = authenticationSuccessCount;
        }

        /// <summary>
        /// Sets the authentication success count exception info box.
        /// </summary>
        /// <param name="ex">The ex.</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationSuccessCountExceptionInfoBox(Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<Exception>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationSuccessCountExceptionInfoBox),
                    ex);
                return;
            }

            // The lambda captures ex, so a later click shows this particular exception's message,
            // with Resources.Aborted as the second argument. The dialog is shown modally, owned by
            // this control.
            this.authenticationSuccessCountInfoBoxEventHandler = (Object, eventArgs) =>
            {
                var messageDialog = new MessageDialog(
                    ex.Message,
                    Resources.Aborted);
                messageDialog.ShowDialog(this);
            };

            // The handler is stored in the field above before being attached with +=, so
            // ClearEvents can remove exactly this delegate.
            this.authenticationSuccessCountInfoBox.Click += this.authenticationSuccessCountInfoBoxEventHandler;
        }

        /// <summary>
        /// Sets the authentication success count visible warning info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationSuccessCountVisibleWarningInfoBox(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationSuccessCountVisibleWarningInfoBox),
                    visible);
                return;
            }

            // The warning and busy setters share one PictureBox, so the setter that ran last
            // decides which image shows. For example, busy(true) followed by warning(true) swaps
            // the animation for the warning icon. The image is assigned even when visible is
            // false.
            this.authenticationSuccessCountInfoBox.Image = Resources.WarningIcon;
            this.authenticationSuccessCountInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the authentication success count visible busy info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationSuccessCountVisibleBusyInfoBox(
            bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationSuccessCountVisibleBusyInfoBox),
                    visible);
                return;
            }

            // Swaps in the busy animation on the same box the warning setter uses. Passing false
            // hides the box but leaves the animation as its image.
            this.authenticationSuccessCountInfoBox.Image = Resources.BusyAnimation;
            this.authenticationSuccessCountInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the authentication failed count value label.
        /// </summary>
        /// <param name="authenticationFailedCount">Of the authentication failed count.</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationFailedCountValueLabel(
            string authenticationFailedCount)
        {
            // Same thread guard as the success-count setter; the marshalled call carries
            // authenticationFailedCount.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<string>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationFailedCountValueLabel),
                    authenticationFailedCount);
                return;
            }

            // Replaces the designer's initial text or the value from a previous read.
            this.authenticationFailedCountValue.Text = authenticationFailedCount;
        }

        /// <summary>
        /// Sets the authentication failed count exception info box.
        /// </summary>
        /// <param name="ex">The e x.</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationFailedCountExceptionInfoBox(Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<Exception>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationFailedCountExceptionInfoBox),
                    ex);
                return;
            }

            // Captures this call's ex; the click later shows its message in a modal dialog owned
            // by this control.
            this.authenticationFailedCountInfoBoxEventHandler = (Object, eventArgs) =>
            {
                var messageDialog = new MessageDialog(
                    ex.Message,
                    Resources.Aborted);
                messageDialog.ShowDialog(this);
            };

            // Subscribed through the stored field so that ClearEvents can unsubscribe it.
            this.authenticationFailedCountInfoBox.Click += this.authenticationFailedCountInfoBoxEventHandler;
        }

        /// <summary>
        /// Sets the authentication failed count visible warning info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationFailedCountVisibleWarningInfoBox(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationFailedCountVisibleWarningInfoBox),
                    visible);
                return;
            }

            // Shares its box with the failed-count busy setter; whichever runs last sets the
            // image.
            this.authenticationFailedCountInfoBox.Image = Resources.WarningIcon;
            this.authenticationFailedCountInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the authentication failed count visible busy info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationFailedCountVisibleBusyInfoBox(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationFailedCountVisibleBusyInfoBox),
                    visible);
                return;
            }

            // Sets the busy animation for the failed-count row; visible controls only whether the
            // box is shown.
            this.authenticationFailedCountInfoBox.Image = Resources.BusyAnimation;
            this.authenticationFailedCountInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the authentication max tries count value label.
        /// </summary>
        /// <param name="authenticationMaxTriesCount">The authentication max tries count.</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationMaxTriesCountValueLabel(
            string authenticationMaxTriesCount)
        {
            // Same thread guard; the argument is passed through unchanged on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<string>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationMaxTriesCountValueLabel),
                    authenticationMaxTriesCount);
                return;
            }

            // Shown exactly as the presenter formatted it.
            this.authenticationMaxTriesCountValue.Text = authenticationMaxTriesCount;
        }

        /// <summary>
        /// Sets the authentication max tries count exception info box.
        /// </summary>
        /// <param name="ex">The ex.</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationMaxTriesCountExceptionInfoBox(Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<Exception>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationMaxTriesCountExceptionInfoBox),
                    ex);
                return;
            }

            // The closure keeps ex alive until the handler is removed by ClearEvents.
            this.authenticationMaxTriesCountInfoBoxEventHandler = (Object, eventArgs) =>
            {
                var messageDialog = new MessageDialog(
                    ex.Message,
                    Resources.Aborted);
                messageDialog.ShowDialog(this);
            };

            // Stored before subscribing, so the field and the event refer to the same delegate.
            this.authenticationMaxTriesCountInfoBox.Click += this.authenticationMaxTriesCountInfoBoxEventHandler;
        }

        /// <summary>
        /// Sets the authentication max tries count visible warning info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationMaxTriesCountVisibleWarningInfoBox(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationMaxTriesCountVisibleWarningInfoBox),
                    visible);
                return;
            }

            // Warning icon for the max-tries row; the busy setter below writes to the same box.
            this.authenticationMaxTriesCountInfoBox.Image = Resources.WarningIcon;
            this.authenticationMaxTriesCountInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the authentication max tries count visible busy info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetAuthenticationMaxTriesCountVisibleBusyInfoBox(
            bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetAuthenticationMaxTriesCountVisibleBusyInfoBox),
                    visible);
                return;
            }

            // Busy animation for the max-tries row; it replaces any warning icon already shown.
            this.authenticationMaxTriesCountInfoBox.Image = Resources.BusyAnimation;
            this.authenticationMaxTriesCountInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the battery UID value label.
        /// </summary>
        /// <param name="batteryUid">The battery UID.</param>
        void IPelravikHVBatteryInfoView.SetBatteryUidValueLabel(string batteryUid)
        {
            // Same thread guard; batteryUid travels unchanged through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<string>(
                        ((IPelravikHVBatteryInfoView) this).SetBatteryUidValueLabel),
                    batteryUid);
                return;
            }

            // The UID text is shown as given.
            this.batteryUIDValue.Text = batteryUid;
        }

        /// <summary>
        /// Sets the battery UID exception info box.
        /// </summary>
        /// <param name="ex">The exception.</param>
        void IPelravikHVBatteryInfoView.SetBatteryUidExceptionInfoBox(Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<Exception>(
                        ((IPelravikHVBatteryInfoView) this).SetBatteryUidExceptionInfoBox),
                    ex);
                return;
            }

            // Captures ex for the UID row; the click shows its message, with Resources.Aborted.
            this.batteryUidInfoBoxEventHandler = (Object, eventArgs) =>
            {
                var messageDialog = new MessageDialog(
                    ex.Message,
                    Resources.Aborted);
                messageDialog.ShowDialog(this);
            };

            // Attached through the stored field so that ClearEvents can detach it.
            this.batteryUIDInfoBox.Click += this.batteryUidInfoBoxEventHandler;
        }

        /// <summary>
        /// Sets the battery UID visible warning info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetBatteryUidVisibleWarningInfoBox(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetBatteryUidVisibleWarningInfoBox),
                    visible);
                return;
            }

            // Warning icon for the UID row; it is overwritten by a later busy call.
            this.batteryUIDInfoBox.Image = Resources.WarningIcon;
            this.batteryUIDInfoBox.Visible = visible;
        }

        /// <summary>
        /// Sets the battery UID visible busy info box.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void IPelravikHVBatteryInfoView.SetBatteryUidVisibleBusyInfoBox(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetBatteryUidVisibleBusyInfoBox),
                    visible);
                return;
            }

            // Busy animation for the UID row; it is overwritten by a later warning call.
            this.batteryUIDInfoBox.Image = Resources.BusyAnimation;
            this.batteryUIDInfoBox.Visible = visible;
        }

        /// <summary>
        /// Clears the events.
        /// </summary>
        void IPelravikHVBatteryInfoView.ClearEvents()
        {
            // Marshals with MethodInvoker because the member takes no arguments. The rest of the
            // method runs only on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IPelravikHVBatteryInfoView) this).ClearEvents));
                return;
            }

            // A field stays null until its matching Set...ExceptionInfoBox has run once. The field
            // is not reset after removal, so a repeated ClearEvents removes a delegate that is no
            // longer attached, which C# treats as a no-op.
            if (this.authenticationSuccessCountInfoBoxEventHandler != null)
            {
                this.authenticationSuccessCountInfoBox.Click -= this.authenticationSuccessCountInfoBoxEventHandler;
            }

            if (this.authenticationFailedCountInfoBoxEventHandler != null)
            {
                this.authenticationFailedCountInfoBox.Click -= this.authenticationFailedCountInfoBoxEventHandler;
            }

            if (this.authenticationMaxTriesCountInfoBoxEventHandler != null)
            {
                this.authenticationMaxTriesCountInfoBox.Click -= this.authenticationMaxTriesCountInfoBoxEventHandler;
            }

            if (this.batteryUidInfoBoxEventHandler != null)
            {
                this.batteryUIDInfoBox.Click -= this.batteryUidInfoBoxEventHandler;
            }
        }

        /// <summary>
        /// Clears the fields.
        /// </summary>
        void IPelravikHVBatteryInfoView.ClearFields()
        {
            // Same parameterless marshalling as ClearEvents.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IPelravikHVBatteryInfoView) this).ClearFields));
                return;
            }

            // Only the images are cleared here; each box's Visible flag keeps whatever the last
            // visibility setter chose.
            this.authenticationSuccessCountInfoBox.Image = null;
            this.authenticationFailedCountInfoBox.Image = null;
            this.authenticationMaxTriesCountInfoBox.Image = null;
            this.batteryUIDInfoBox.Image = null;

            // All four labels go back to Resources.NotAvailable, so values from an earlier read do
            // not stay on screen.
            this.authenticationSuccessCountValue.Text = Resources.NotAvailable;
            this.authenticationFailedCountValue.Text = Resources.NotAvailable;
            this.authenticationMaxTriesCountValue.Text = Resources.NotAvailable;
            this.batteryUIDValue.Text = Resources.NotAvailable;
        }

        /// <summary>
        /// Sets the read button state.
        /// </summary>
        /// <param name="readAvailable">If true read available.</param>
        void IPelravikHVBatteryInfoView.SetReadButtonState(bool readAvailable)
        {
            // The designer creates the read button disabled. It stays disabled until the presenter
            // calls this member with true.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(
                        ((IPelravikHVBatteryInfoView) this).SetReadButtonState),
                    readAvailable);
                return;
            }

            // readAvailable maps directly onto Enabled; false greys out the button so
            // HandleReadButtonClick cannot fire.
            this.readButton.Enabled = readAvailable;
        }

        /// <summary>
        /// Infrom that this view is activated.
        /// </summary>
        void IActivatable.Activate()
        {
            // The host may call activation from another thread; the guard forwards the call to the
            // presenter on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable) this).Activate));
                return;
            }

            // The presenter decides what activation means for the model and the view.
            this.presenter.Activate();
        }

        /// <summary>
        /// Infrom that this view is deactivated.
        /// </summary>
        void IActivatable.Deactivate()
        {
            // Same guard as Activate, so the presenter always sees activation and deactivation on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable) this).Deactivate));
                return;
            }

            // Passes deactivation to the presenter.
            this.presenter.Deactivate();
        }

        /// <summary>
        /// Handles the read button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleReadButtonClick(object sender, System.EventArgs e)
        {
            // Subscribed in InitializeComponent and raised by WinForms on the UI thread, so no
            // thread guard is needed before calling the presenter.
            this.presenter.HandleReadButtonClick();
        }
    }
}
