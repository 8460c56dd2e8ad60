/*
 * Shows a device's label and product data in a Windows Forms plug-in and lets the user read it or
 * write it back. The constructor builds a model over the label and action-reporting services and
 * hands it, with this view, to a presenter. The Read and Write buttons and IActivatable calls are
 * forwarded to the presenter, which then calls back into the view's getters, setters, dialogs and
 * enable/disable methods. Those members check InvokeRequired and re-run themselves on the UI
 * thread, so the presenter may call them from any thread. Each per-field setter ends in
 * SetControlState, which either shows the value or blanks the box and shows the text through that
 * field's ErrorProvider.
 */
namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// UI for reading/writing Pelravik label data
    /// and set product description texts.
    /// </summary>
    [FeatureImplementationAttribute( "WP8" )]
    [Feature( "Product Info Edit", typeof( Properties.Resources ), "Feature_DisplayName", "Feature_Icon" )]
    [PlugIn]
    [ExcludeFromCodeCoverage]
    public sealed class PelravikLabelProdDataEditView : PlugInArea, IPelravikLabelProdDataEditView, IActivatable
    {
        #region Fields

        /// <summary>
        /// The only link to the presenter; it is set once in the constructor and receives button
        /// clicks and activation calls.
        /// </summary>
        private readonly PelravikLabelProdDataEditPresenter presenter;

        #endregion

        #region C'tor

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikLabelProdDataEditView"/> class.
        /// </summary>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="actionReporting">The action reporting.</param>
        public PelravikLabelProdDataEditView( IPelravikLabel pelravikLabel, IActionReporting actionReporting )
        {
            // The controls are created here, before the presenter exists, so the text boxes are in
            // place by the time the presenter holds this view and can call back into it.
            this.InitializeComponent();

            // Uses the same resource string that the Feature attribute uses for its display name.
            this.PlugInName = Properties.Resources.Feature_DisplayName;

            // The view builds the model but keeps no reference to it; only the presenter talks to
            // it.
            IPelravikLabelProdDataEditModel model = new PelravikLabelProdDataEditModel( pelravikLabel, actionReporting );

            // The presenter receives both this view and the model, so the view and the model never
            // call each other directly.
            this.presenter = new PelravikLabelProdDataEditPresenter( this, model );
        }

        #endregion C'tor

        #region Properties

        #region IPelravikLabelProdDataEditView Members

        /// <summary>
        /// Gets the PSN.
        /// </summary>
        public string Psn
        {
            get
            {
                // Off the UI thread, Invoke runs this same getter on the UI thread and blocks
                // until it returns; there InvokeRequired is false, so the recursion stops after
                // one step.
                if ( this.InvokeRequired )
                {
                    // Invoke returns object, hence the cast; PropertyInvoker is used because
                    // MethodInvoker cannot return a value.
                    return (string)this.Invoke( new PropertyInvoker<string>( delegate() { return this.Psn; } ) );
                }

                // Returns whatever the box holds now, which may be the user's edit rather than the
                // last value a setter wrote.
                return this.psnTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        public string ProductCode
        {
            get
            {
                if ( this.InvokeRequired )
                {
                    return (string)this.Invoke( new PropertyInvoker<string>( delegate() { return this.ProductCode; } ) );
                }

                // Same marshalling as Psn; product code is an editable box, so the text may differ
                // from what SetProductCode wrote.
                return this.productCodeTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the basic product code.
        /// </summary>
        public string BasicProductCode
        {
            get
            {
                if ( this.InvokeRequired )
                {
                    return (string)this.Invoke( new PropertyInvoker<string>( delegate() { return this.BasicProductCode; } ) );
                }

                return this.basicProductCodeTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the module code.
        /// </summary>
        public string ModuleCode
        {
            get
            {
                if ( this.InvokeRequired )
                {
                    return (string)this.Invoke( new PropertyInvoker<string>( delegate() { return this.ModuleCode; } ) );
                }

                return this.moduleCodeTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the HW version.
        /// </summary>
        public string HardwareVersion
        {
            get
            {
                if ( this.InvokeRequired )
                {
                    return (string)this.Invoke( new PropertyInvoker<string>( delegate() { return this.HardwareVersion; } ) );
                }

                return this.hardwareVersionTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if ( this.InvokeRequired )
                {
                    return (string)this.Invoke( new PropertyInvoker<string>( delegate() { return this.SerialNumber; } ) );
                }

                // serialNumberTextBox is ReadOnly, so this returns what SetSerialNumber last
                // showed, or an empty string after a read error.
                return this.serialNumberTextBox.Text;
            }
        }

        /// <summary>
        /// Sets the state of a text box.
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        /// <param name="readError">If true, the value is not shown until it's read wihout error.</param>
        public void SetPsn( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                // Invoke is synchronous, so the calling thread waits until the box is updated
                // before it continues.
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetPsn( value, readError );
                } ) );

                // The return keeps the non-UI thread from touching the control itself after the
                // marshalled call.
                return;
            }

            // With readError true, value becomes the error text and the box is emptied; with
            // false, value is shown and any earlier error is cleared.
            SetControlState( this.psnTextBox, this.psnErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the public id.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">if set to <c>true</c> [read error].</param>
        public void SetPublicId( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetPublicId( value, readError );
                } ) );

                return;
            }

            // Public ID is a read-only box, so this setter is the only way its text changes.
            SetControlState( this.publicIdTextBox, this.publicIdErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the WLAN MAC addresses.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="warning">The warning to show when value is not set</param>
        /// <param name="readError">if set to <c>true</c> [read error].</param>
        public void SetWlanMac( IList<string> value, string warning, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetWlanMac( value, warning, readError );
                } ) );

                return;
            }

            // The 4 is only the starting character capacity; the builder grows as MACs are
            // appended.
            StringBuilder macsBuilder = new StringBuilder( 4 );
            // On a read error or a null list nothing is appended, so the builder stays empty.
            if ( !readError && value != null )
            {
                for ( int i = 0; i < value.Count; i++ )
                {
                    // Every MAC gets a trailing semicolon, the last one included: ["A", "B"]
                    // becomes "A;B;", and an empty list gives an empty string.
                    macsBuilder.AppendFormat( CultureInfo.InvariantCulture, "{0};", value[i] );
                }
            }

            // On a read error the warning, not the list, is passed on, so the box is blanked and
            // the warning appears as the error text; without an error the warning is not used.
            SetControlState( this.wlanMacTextBox, this.wlanMacErrorProvider, readError, readError ? warning : macsBuilder.ToString() );
        }

        /// <summary>
        /// Sets the BT id.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">if set to <c>true</c> [read error].</param>
        public void SetBtId( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetBtId( value, readError );
                } ) );

                return;
            }

            // Like the other setters, the value is shown unchanged; no formatting is applied to
            // the BT ID.
            SetControlState( this.btIdTextBox, this.btIdErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the state of a text box.
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        /// <param name="readError">If true, the value is not shown until it's read wihout error.</param>
        public void SetProductCode( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetProductCode( value, readError );
                } ) );

                return;
            }

            SetControlState( this.productCodeTextBox, this.productCodeErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the state of a text box.
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        /// <param name="readError">If true, the value is not shown until it's read wihout error.</param>
        public void SetBasicProductCode( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetBasicProductCode( value, readError );
                } ) );

                return;
            }

            SetControlState( this.basicProductCodeTextBox, this.basicProductCodeErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the state of a text box.
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        /// <param name="readError">If true, the value is not shown until it's read wihout error.</param>
        public void SetModuleCode( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetModuleCode( value, readError );
                } ) );

                return;
            }

            SetControlState( this.moduleCodeTextBox, this.moduleCodeErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the state of a text box.
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        /// <param name="readError">If true, the value is not shown until it's read wihout error.</param>
        public void SetHardwareVersion( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetHardwareVersion( value, readError );
                } ) );

                return;
            }

            // The HW version box uses hwVersionErrorProvider; the field and provider names differ
            // here and for the SW version.
            SetControlState( this.hardwareVersionTextBox, this.hwVersionErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the state of a text box.
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        /// <param name="readError">If true, the value is not shown until it's read wihout error.</param>
        public void SetSerialNumber( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetSerialNumber( value, readError );
                } ) );

                return;
            }

            SetControlState( this.serialNumberTextBox, this.serialNumberErrorProvider, readError, value );
        }

        /// <summary>
        /// Sets the software version.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="readError">if set to <c>true</c> [read error].</param>
        public void SetSoftwareVersion( string value, bool readError )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.SetSoftwareVersion( value, readError );
                } ) );

                return;
            }

            SetControlState( this.softwareVersionTextBox, this.swVersionErrorProvider, readError, value );
        }

        /// <summary>
        /// Displays warning
        /// </summary>
        /// <param name="warning">warning to display</param>
        public void ShowWarning( string warning )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.ShowWarning( warning );
                } ) );

                return;
            }

            // The dialog is modal, so the UI thread waits here until the user presses OK; the
            // using block disposes it afterwards.
            using ( WarningDialog dialog = new WarningDialog( warning, "Warning", MessageBoxButtons.OK, SystemIcons.Warning ) )
            {
                dialog.ShowCloseButton = false;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the interaction dialog.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <returns></returns>
        public DialogResult ShowInteractionDialog( string header, string message, MessageBoxButtons buttons )
        {
            if ( this.InvokeRequired )
            {
                // Marshals the whole dialog to the UI thread and carries the user's choice back to
                // the calling thread through PropertyInvoker<DialogResult>.
                return (DialogResult)this.Invoke( new PropertyInvoker<DialogResult>( delegate()
                {
                    return this.ShowInteractionDialog( header, message, buttons );
                } ) );
            }

            // Uses the question icon and a caller-supplied header and button set, unlike
            // ShowWarning's fixed title and OK button.
            using ( WarningDialog dialog = new WarningDialog( message, header, buttons, SystemIcons.Question ) )
            {
                dialog.ShowCloseButton = false;
                // The result is taken before the using block disposes the dialog.
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Enables the screen
        /// </summary>
        public void Enable()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.Enable();
                } ) );
                return;
            }

            // panel1 holds every text box plus the overview and result controls, so this and the
            // two buttons together reopen all input.
            panel1.Enabled = true;
            readButton.Enabled = true;
            writeButton.Enabled = true;
        }

        /// <summary>
        /// Disables the screen
        /// </summary>
        public void Disable()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.Disable();
                } ) );
                return;
            }

            // Turning off the panel and both buttons together blocks every edit and a second Read
            // or Write while they stay disabled.
            panel1.Enabled = false;
            readButton.Enabled = false;
            writeButton.Enabled = false;
        }

        /// <summary>
        /// Clears the error messages
        /// </summary>
        public void ClearErrorMessages()
        {
            // This method does not marshal itself; each ClearTextBoxError call checks its own
            // control, so from a worker thread this makes ten separate Invoke calls. Text is left
            // as it is; only the error marks are removed.
            ClearTextBoxError( this.basicProductCodeTextBox, this.basicProductCodeErrorProvider );
            ClearTextBoxError( this.psnTextBox, this.psnErrorProvider );
            ClearTextBoxError( this.productCodeTextBox, this.productCodeErrorProvider );
            ClearTextBoxError( this.moduleCodeTextBox, this.moduleCodeErrorProvider );
            ClearTextBoxError( this.softwareVersionTextBox, this.swVersionErrorProvider );
            ClearTextBoxError( this.hardwareVersionTextBox, this.hwVersionErrorProvider );
            ClearTextBoxError( this.serialNumberTextBox, this.serialNumberErrorProvider );
            ClearTextBoxError( this.publicIdTextBox, this.publicIdErrorProvider );
            ClearTextBoxError( this.wlanMacTextBox, this.wlanMacErrorProvider );
            ClearTextBoxError( this.btIdTextBox, this.btIdErrorProvider );
        }

        /// <summary>
        /// Shows the operation result
        /// </summary>
        /// <param name="result">indicates whether operation succeeded</param>
        /// <param name="message">message of operation</param>
        public void ShowResult( bool result, string message )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.ShowResult( result, message );
                } ) );

                return;
            }

            // The result area is made visible and then given the icon and message for this
            // outcome.
            this.plugInResult.Visible = true;
            this.plugInResult.SetIcon( result );
            this.plugInResult.MessageLabel = message;
        }

        /// <summary>
        /// Hides the operation result
        /// </summary>
        public void HideResult()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate()
                {
                    this.HideResult();
                } ) );

                return;
            }

            this.plugInResult.Visible = false;
            // Resets the icon to the success state and empties the message, so a hidden result
            // panel keeps no trace of the last outcome.
            this.plugInResult.SetIcon( true );
            this.plugInResult.MessageLabel = string.Empty;
        }
        #endregion

        #region IActivatable Members

        /// <summary>
        /// Explicit interface implementation, reachable only through an IActivatable reference,
        /// which is why the marshalled delegate casts this first.
        /// </summary>
        void IActivatable.Activate()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate() { ( (IActivatable)this ).Activate(); } ) );
                return;
            }

            // Activation is passed straight to the presenter; the view itself keeps no activation
            // state.
            this.presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( delegate() { ( (IActivatable)this ).Deactivate(); } ) );
                return;
            }

            // Runs on the UI thread like Activate, so the presenter's deactivation starts there.
            this.presenter.Deactivate();
        }

        #endregion

        #endregion

        #region Delegate

        /// <summary>
        /// Lets Invoke hand a typed result back to the calling thread; used by the getters and
        /// ShowInteractionDialog.
        /// </summary>
        private delegate T PropertyInvoker<T>();

        #endregion

        #region Static Methods

        /// <summary>
        /// Marshals on the given control's own thread, not the view's, then sets an empty error
        /// string, which removes that provider's error mark from the control.
        /// </summary>
        private static void ClearTextBoxError( Control control, ErrorProvider errorProvider )
        {
            if ( control.InvokeRequired )
            {
                control.Invoke( (MethodInvoker)( delegate()
                {
                    ClearTextBoxError( control, errorProvider );
                } ) );

                return;
            }

            // Only the provider's error is changed; the control's text stays as it was.
            errorProvider.SetError( control, string.Empty );
        }

        /// <summary>
        /// Central state change for every field: error true gives an empty box with value as the
        /// error message; error false gives value in the box and no error. Example: SetPsn("X",
        /// true) leaves the PSN box empty with "X" as its error text.
        /// </summary>
        private static void SetControlState( Control control, ErrorProvider errorProvider, bool error, string value )
        {
            // Re-enters itself on the control's thread when called from elsewhere, matching the
            // guard in the public setters.
            if ( control.InvokeRequired )
            {
                control.Invoke( (MethodInvoker)( delegate()
                {
                    SetControlState( control, errorProvider, error, value );
                } ) );

                return;
            }

            if ( error )
            {
                // The box is cleared so a stale value from an earlier read is not shown next to
                // the error.
                control.Text = string.Empty;
                errorProvider.SetError( control, value );
            }
            else
            {
                control.Text = value;
                errorProvider.SetError( control, string.Empty );
            }
        }

        #endregion

        #region EventHandling

        /// <summary>
        /// Wired to readButton.Click in InitializeComponent; the presenter gets no sender or event
        /// data.
        /// </summary>
        private void HandleReadButtonClick( object sender, System.EventArgs e )
        {
            this.presenter.HandleReadButtonClick();
        }

        private void HandleWriteButtonClick( object sender, System.EventArgs e )
        {
            // Wired to writeButton.Click; the presenter reads the edited values back through the
            // view's getters.
            this.presenter.HandleWriteButtonClick();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // components owns the ten ErrorProviders, because each was created with it as
            // container, so disposing it releases them.
            if ( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }

            // The base Dispose then handles the control and its child controls.
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Forms Designer generated

        /// <summary>
        /// Container that the ErrorProviders register with; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Of the ten text boxes, PSN, product code, basic product code, module code and HW version
        /// are editable; serial number, SW version, public ID, BT ID and WLAN MAC are ReadOnly and
        /// filled only by the setters.
        /// </summary>
        private System.Windows.Forms.TextBox moduleCodeTextBox;
        private System.Windows.Forms.Label moduleCodeLabel;
        private System.Windows.Forms.TextBox basicProductCodeTextBox;
        private System.Windows.Forms.Label basicProductCodeLabel;
        private System.Windows.Forms.TextBox productCodeTextBox;
        private System.Windows.Forms.Label productCodeLabel;
        private System.Windows.Forms.TextBox psnTextBox;
        private System.Windows.Forms.Label psnLabel;
        /// <summary>
        /// Write and Read sit in careSuiteButtonPanel; Enable and Disable switch both of them.
        /// </summary>
        private CareSuiteButton writeButton;
        private CareSuiteButton readButton;
        /// <summary>
        /// Each field has its own ErrorProvider, so one field's error text does not replace
        /// another's.
        /// </summary>
        private ErrorProvider psnErrorProvider;
        private ErrorProvider moduleCodeErrorProvider;
        private ErrorProvider productCodeErrorProvider;
        private ErrorProvider basicProductCodeErrorProvider;
        private ErrorProvider hwVersionErrorProvider;
        private ErrorProvider swVersionErrorProvider;
        private ErrorProvider serialNumberErrorProvider;
        private ErrorProvider publicIdErrorProvider;
        private ErrorProvider wlanMacErrorProvider;
        private ErrorProvider btIdErrorProvider;
        /// <summary>
        /// Header section at the top of panel1 with fixed overview text.
        /// </summary>
        private PlugInOverview plugInOverview;
        private System.Windows.Forms.TextBox wlanMacTextBox;
        private System.Windows.Forms.Label wlanMacLabel;
        private System.Windows.Forms.TextBox btIdTextBox;
        private System.Windows.Forms.Label btIdLabel;
        private System.Windows.Forms.TextBox publicIdTextBox;
        private System.Windows.Forms.Label publicIdLabel;
        private System.Windows.Forms.Label swVersionLabel;
        private System.Windows.Forms.TextBox softwareVersionTextBox;
        private System.Windows.Forms.TextBox hardwareVersionTextBox;
        private System.Windows.Forms.Label hwVersionLabel;
        private System.Windows.Forms.TextBox serialNumberTextBox;
        private System.Windows.Forms.Label serialNumberLabel;
        /// <summary>
        /// Result area toggled by ShowResult and HideResult.
        /// </summary>
        private UI.Controls.Plugin.PluginResult plugInResult;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.psnLabel = new System.Windows.Forms.Label();
            this.psnTextBox = new System.Windows.Forms.TextBox();
            this.productCodeLabel = new System.Windows.Forms.Label();
            this.productCodeTextBox = new System.Windows.Forms.TextBox();
            this.basicProductCodeTextBox = new System.Windows.Forms.TextBox();
            this.basicProductCodeLabel = new System.Windows.Forms.Label();
            this.moduleCodeTextBox = new System.Windows.Forms.TextBox();
            this.moduleCodeLabel = new System.Windows.Forms.Label();
            this.readButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.writeButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.psnErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.moduleCodeErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.productCodeErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.basicProductCodeErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.hwVersionErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.swVersionErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.serialNumberErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.publicIdErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.wlanMacErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.btIdErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.serialNumberTextBox = new System.Windows.Forms.TextBox();
            this.hwVersionLabel = new System.Windows.Forms.Label();
            this.hardwareVersionTextBox = new System.Windows.Forms.TextBox();
            this.softwareVersionTextBox = new System.Windows.Forms.TextBox();
            this.swVersionLabel = new System.Windows.Forms.Label();
            this.publicIdLabel = new System.Windows.Forms.Label();
            this.publicIdTextBox = new System.Windows.Forms.TextBox();
            this.btIdLabel = new System.Windows.Forms.Label();
            this.btIdTextBox = new System.Windows.Forms.TextBox();
            this.wlanMacLabel = new System.Windows.Forms.Label();
            this.wlanMacTextBox = new System.Windows.Forms.TextBox();
            this.plugInResult = new Nokia.CareSuite.UI.Controls.Plugin.PluginResult();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.psnErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.moduleCodeErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.productCodeErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.basicProductCodeErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.hwVersionErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.swVersionErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.serialNumberErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.publicIdErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.wlanMacErrorProvider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.btIdErrorProvider ) ).BeginInit();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add( this.plugInResult );
            this.panel1.Controls.Add( this.plugInOverview );
            this.panel1.Controls.Add( this.wlanMacTextBox );
            this.panel1.Controls.Add( this.wlanMacLabel );
            this.panel1.Controls.Add( this.btIdTextBox );
            this.panel1.Controls.Add( this.btIdLabel );
            this.panel1.Controls.Add( this.publicIdTextBox );
            this.panel1.Controls.Add( this.publicIdLabel );
            this.panel1.Controls.Add( this.psnTextBox );
            this.panel1.Controls.Add( this.swVersionLabel );
            this.panel1.Controls.Add( this.psnLabel );
            this.panel1.Controls.Add( this.softwareVersionTextBox );
            this.panel1.Controls.Add( this.hardwareVersionTextBox );
            this.panel1.Controls.Add( this.hwVersionLabel );
            this.panel1.Controls.Add( this.productCodeLabel );
            this.panel1.Controls.Add( this.moduleCodeTextBox );
            this.panel1.Controls.Add( this.productCodeTextBox );
            this.panel1.Controls.Add( this.moduleCodeLabel );
            this.panel1.Controls.Add( this.basicProductCodeLabel );
            this.panel1.Controls.Add( this.basicProductCodeTextBox );
            this.panel1.Controls.Add( this.serialNumberTextBox );
            this.panel1.Controls.Add( this.serialNumberLabel );
            this.panel1.Size = new System.Drawing.Size( 541, 461 );
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add( this.writeButton );
            this.careSuiteButtonPanel.Controls.Add( this.readButton );
            this.careSuiteButtonPanel.Location = new System.Drawing.Point( 0, 489 );
            this.careSuiteButtonPanel.Size = new System.Drawing.Size( 541, 55 );
            // 
            // psnLabel
            // 
            this.psnLabel.AutoSize = true;
            this.psnLabel.Location = new System.Drawing.Point( 43, 106 );
            this.psnLabel.Name = "psnLabel";
            this.psnLabel.Size = new System.Drawing.Size( 32, 13 );
            this.psnLabel.TabIndex = 0;
            this.psnLabel.Text = "PSN:";
            // 
            // psnTextBox
            // 
            this.psnTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.psnTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.psnTextBox.Location = new System.Drawing.Point( 164, 104 );
            this.psnTextBox.Name = "psnTextBox";
            this.psnTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.psnTextBox.TabIndex = 1;
            // 
            // productCodeLabel
            // 
            this.productCodeLabel.AutoSize = true;
            this.productCodeLabel.Location = new System.Drawing.Point( 43, 160 );
            this.productCodeLabel.Name = "productCodeLabel";
            this.productCodeLabel.Size = new System.Drawing.Size( 75, 13 );
            this.productCodeLabel.TabIndex = 2;
            this.productCodeLabel.Text = "Product Code:";
            // 
            // productCodeTextBox
            // 
            this.productCodeTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.productCodeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.productCodeTextBox.Location = new System.Drawing.Point( 164, 158 );
            this.productCodeTextBox.Name = "productCodeTextBox";
            this.productCodeTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.productCodeTextBox.TabIndex = 3;
            // 
            // basicProductCodeTextBox
            // 
            this.basicProductCodeTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.basicProductCodeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.basicProductCodeTextBox.Location = new System.Drawing.Point( 164, 185 );
            this.basicProductCodeTextBox.Name = "basicProductCodeTextBox";
            this.basicProductCodeTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.basicProductCodeTextBox.TabIndex = 5;
            // 
            // basicProductCodeLabel
            // 
            this.basicProductCodeLabel.AutoSize = true;
            this.basicProductCodeLabel.Location = new System.Drawing.Point( 43, 187 );
            this.basicProductCodeLabel.Name = "basicProductCodeLabel";
            this.basicProductCodeLabel.Size = new System.Drawing.Size( 104, 13 );
            this.basicProductCodeLabel.TabIndex = 4;
            this.basicProductCodeLabel.Text = "Basic Product Code:";
            // 
            // moduleCodeTextBox
            // 
            this.moduleCodeTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.moduleCodeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moduleCodeTextBox.Location = new System.Drawing.Point( 164, 131 );
            this.moduleCodeTextBox.Name = "moduleCodeTextBox";
            this.moduleCodeTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.moduleCodeTextBox.TabIndex = 9;
            // 
            // moduleCodeLabel
            // 
            this.moduleCodeLabel.AutoSize = true;
            this.moduleCodeLabel.Location = new System.Drawing.Point( 43, 133 );
            this.moduleCodeLabel.Name = "moduleCodeLabel";
            this.moduleCodeLabel.Size = new System.Drawing.Size( 73, 13 );
            this.moduleCodeLabel.TabIndex = 8;
            this.moduleCodeLabel.Text = "Module Code:";
            // 
            // readButton
            // 
            this.readButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.readButton.BackColor = System.Drawing.Color.Transparent;
            this.readButton.ImageDocked = true;
            this.readButton.Location = new System.Drawing.Point( 334, 10 );
            this.readButton.Name = "readButton";
            this.readButton.Size = new System.Drawing.Size( 94, 35 );
            this.readButton.TabIndex = 0;
            this.readButton.Text = "Read";
            this.readButton.UseVisualStyleBackColor = true;
            this.readButton.Click += new System.EventHandler( this.HandleReadButtonClick );
            // 
            // writeButton
            // 
            this.writeButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.writeButton.BackColor = System.Drawing.Color.Transparent;
            this.writeButton.ImageDocked = true;
            this.writeButton.Location = new System.Drawing.Point( 434, 10 );
            this.writeButton.Name = "writeButton";
            this.writeButton.Size = new System.Drawing.Size( 94, 35 );
            this.writeButton.TabIndex = 1;
            this.writeButton.Text = "Write";
            this.writeButton.UseVisualStyleBackColor = true;
            this.writeButton.Click += new System.EventHandler( this.HandleWriteButtonClick );
            // 
            // psnErrorProvider
            // 
            this.psnErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.psnErrorProvider.ContainerControl = this;
            // 
            // moduleCodeErrorProvider
            // 
            this.moduleCodeErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.moduleCodeErrorProvider.ContainerControl = this;
            // 
            // productCodeErrorProvider
            // 
            this.productCodeErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.productCodeErrorProvider.ContainerControl = this;
            // 
            // basicProductCodeErrorProvider
            // 
            this.basicProductCodeErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.basicProductCodeErrorProvider.ContainerControl = this;
            // 
            // hwVersionErrorProvider
            // 
            this.hwVersionErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.hwVersionErrorProvider.ContainerControl = this;
            // 
            // swVersionErrorProvider
            // 
            this.swVersionErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.swVersionErrorProvider.ContainerControl = this;
            // 
            // serialNumberErrorProvider
            // 
            this.serialNumberErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.serialNumberErrorProvider.ContainerControl = this;
            // 
            // publicIdErrorProvider
            // 
            this.publicIdErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.publicIdErrorProvider.ContainerControl = this;
            // 
            // wlanMacErrorProvider
            // 
            this.wlanMacErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.wlanMacErrorProvider.ContainerControl = this;
            // 
            // btIdErrorProvider
            // 
            this.btIdErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.btIdErrorProvider.ContainerControl = this;
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 50 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.plugInOverview.Header.Location = new System.Drawing.Point( 0, 0 );
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size( 461, 35 );
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Light;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size( 461, 33 );
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point( 40, 30 );
            this.plugInOverview.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "";
            this.plugInOverview.OverviewText = "Allows to read and edit phone information.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Light;
            this.plugInOverview.Size = new System.Drawing.Size( 461, 68 );
            this.plugInOverview.TabIndex = 37;
            this.plugInOverview.WarningVisible = false;
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.Location = new System.Drawing.Point( 43, 268 );
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size( 56, 13 );
            this.serialNumberLabel.TabIndex = 23;
            this.serialNumberLabel.Text = "Serial No.:";
            // 
            // serialNumberTextBox
            // 
            this.serialNumberTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.serialNumberTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serialNumberTextBox.Location = new System.Drawing.Point( 164, 266 );
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.ReadOnly = true;
            this.serialNumberTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.serialNumberTextBox.TabIndex = 22;
            this.serialNumberTextBox.TabStop = false;
            // 
            // hwVersionLabel
            // 
            this.hwVersionLabel.AutoSize = true;
            this.hwVersionLabel.Location = new System.Drawing.Point( 43, 214 );
            this.hwVersionLabel.Name = "hwVersionLabel";
            this.hwVersionLabel.Size = new System.Drawing.Size( 67, 13 );
            this.hwVersionLabel.TabIndex = 10;
            this.hwVersionLabel.Text = "HW Version:";
            // 
            // hardwareVersionTextBox
            // 
            this.hardwareVersionTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.hardwareVersionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hardwareVersionTextBox.Location = new System.Drawing.Point( 164, 212 );
            this.hardwareVersionTextBox.Name = "hardwareVersionTextBox";
            this.hardwareVersionTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.hardwareVersionTextBox.TabIndex = 11;
            // 
            // softwareVersionTextBox
            // 
            this.softwareVersionTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.softwareVersionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.softwareVersionTextBox.Location = new System.Drawing.Point( 164, 239 );
            this.softwareVersionTextBox.Name = "softwareVersionTextBox";
            this.softwareVersionTextBox.ReadOnly = true;
            this.softwareVersionTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.softwareVersionTextBox.TabIndex = 28;
            this.softwareVersionTextBox.TabStop = false;
            // 
            // swVersionLabel
            // 
            this.swVersionLabel.AutoSize = true;
            this.swVersionLabel.Location = new System.Drawing.Point( 43, 241 );
            this.swVersionLabel.Name = "swVersionLabel";
            this.swVersionLabel.Size = new System.Drawing.Size( 65, 13 );
            this.swVersionLabel.TabIndex = 29;
            this.swVersionLabel.Text = "SW version:";
            // 
            // publicIdLabel
            // 
            this.publicIdLabel.AutoSize = true;
            this.publicIdLabel.Location = new System.Drawing.Point( 43, 295 );
            this.publicIdLabel.Name = "publicIdLabel";
            this.publicIdLabel.Size = new System.Drawing.Size( 53, 13 );
            this.publicIdLabel.TabIndex = 31;
            this.publicIdLabel.Text = "Public ID:";
            // 
            // publicIdTextBox
            // 
            this.publicIdTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.publicIdTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.publicIdTextBox.Location = new System.Drawing.Point( 164, 293 );
            this.publicIdTextBox.Name = "publicIdTextBox";
            this.publicIdTextBox.ReadOnly = true;
            this.publicIdTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.publicIdTextBox.TabIndex = 30;
            this.publicIdTextBox.TabStop = false;
            // 
            // btIdLabel
            // 
            this.btIdLabel.AutoSize = true;
            this.btIdLabel.Location = new System.Drawing.Point( 43, 322 );
            this.btIdLabel.Name = "btIdLabel";
            this.btIdLabel.Size = new System.Drawing.Size( 38, 13 );
            this.btIdLabel.TabIndex = 33;
            this.btIdLabel.Text = "BT ID:";
            // 
            // btIdTextBox
            // 
            this.btIdTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btIdTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btIdTextBox.Location = new System.Drawing.Point( 164, 320 );
            this.btIdTextBox.Name = "btIdTextBox";
            this.btIdTextBox.ReadOnly = true;
            this.btIdTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.btIdTextBox.TabIndex = 32;
            this.btIdTextBox.TabStop = false;
            // 
            // wlanMacLabel
            // 
            this.wlanMacLabel.AutoSize = true;
            this.wlanMacLabel.Location = new System.Drawing.Point( 43, 349 );
            this.wlanMacLabel.Name = "wlanMacLabel";
            this.wlanMacLabel.Size = new System.Drawing.Size( 68, 13 );
            this.wlanMacLabel.TabIndex = 35;
            this.wlanMacLabel.Text = "WLAN MAC:";
            // 
            // wlanMacTextBox
            // 
            this.wlanMacTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.wlanMacTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wlanMacTextBox.Location = new System.Drawing.Point( 164, 347 );
            this.wlanMacTextBox.Name = "wlanMacTextBox";
            this.wlanMacTextBox.ReadOnly = true;
            this.wlanMacTextBox.Size = new System.Drawing.Size( 320, 20 );
            this.wlanMacTextBox.TabIndex = 34;
            this.wlanMacTextBox.TabStop = false;
            // 
            // plugInResult
            // 
            this.plugInResult.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.plugInResult.HeaderLabel = "Result";
            this.plugInResult.Location = new System.Drawing.Point( 40, 377 );
            this.plugInResult.MessageLabel = "";
            this.plugInResult.Name = "plugInResult";
            this.plugInResult.Padding = new System.Windows.Forms.Padding( 0, 10, 0, 0 );
            this.plugInResult.Size = new System.Drawing.Size( 461, 53 );
            this.plugInResult.TabIndex = 38;
            // 
            // PelravikLabelProdDataEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PelravikLabelProdDataEditView";
            this.Size = new System.Drawing.Size( 541, 544 );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.psnErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.moduleCodeErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.productCodeErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.basicProductCodeErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.hwVersionErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.swVersionErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.serialNumberErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.publicIdErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.wlanMacErrorProvider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.btIdErrorProvider ) ).EndInit();
            this.plugInOverview.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion
    }
}
