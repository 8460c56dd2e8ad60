using System;
using System.Windows.Forms;


namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>
    /// Provides the trigger tool strip implementation for command-view host applications.
    /// </summary>
    public class ToolStripCommandTrigger : CommandTrigger
    {
        /// <summary>
        /// Initialize a new instance of <see cref="ToolStripCommandTrigger"/>.
        /// </summary>
        /// <param name="trigger">The user interface control that initiates the related command.</param>
        public ToolStripCommandTrigger(ToolStripItem trigger)
            : base(trigger)
        {
            Trigger.Enabled = this.Enabled;

            Trigger.Click += new EventHandler(Trigger_Click);
        }

        /// <summary>
        /// Gets the user interface control that initiates the related command.
        /// </summary>
        public new ToolStripItem Trigger
        {
            get
            {
                return base.Trigger as ToolStripItem;
            }
        }

        /// <summary>
        /// Handles the <see cref="ToolStripItem.Click"/> event of the <see cref="CommandTrigger.Trigger"/>.
        /// </summary>
        /// <param name="sender">The reference to the <see cref="CommandTrigger.Trigger"/> which raises the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Trigger_Click(object sender, EventArgs e)
        {
            try
            {
                InvokeCommand();
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        protected override void OnCommandChanged(CommandChangedEventArgs e)
        {
            try
            {
                if (e.NewCommand != null)
                {
                    Trigger.Enabled = e.NewCommand.Enabled;
                }

                base.OnCommandChanged(e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        /// <summary>
        /// When overloaded in a derived class, handles the option to change the
        /// <see cref="ToolStripCommandTrigger.Enabled"/> property based on the
        /// <see cref="CommandTrigger.EnabledChanged"/> event.
        /// </summary>
        /// <param name="e">Event data associated with the event.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            try
            {
                Trigger.Enabled = Command.Enabled;

                base.OnEnabledChanged(e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        /// <summary>
        /// When overloaded in a derived class, handles the option to change the
        /// <see cref="ToolStripCommandTrigger.Visible"/> property based on the
        /// <see cref="CommandTrigger.AutoHide"/> property.
        /// </summary>
        /// <param name="e">Event data associated with the event.</param>
        protected override void OnAutoHideChanged(EventArgs e)
        {
            try
            {
                if (!AutoHide)
                {
                    Trigger.Visible = Visible;
                }
                else
                {
                    Trigger.Visible = (CommandHandlerCount > 0);
                }

                base.OnAutoHideChanged(e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        /// <summary>
        /// When overloaded in a derived class, handles the option to change the
        /// <see cref="ToolStripCommandTrigger.Visible"/> property based on the
        /// <see cref="CommandTrigger.VisibleChanged"/> event.
        /// </summary>
        /// <param name="e">Event data associated with the event.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                if (!AutoHide)
                {
                    Trigger.Visible = Visible;
                }
                else
                {
                    Trigger.Visible = (CommandHandlerCount > 0);
                }

                base.OnVisibleChanged(e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the object
        /// and optionally releases the managed resources.  
        /// </summary>
        /// <remarks>
        /// This method overrides the base <see cref="CommandTrigger.Dispose(bool)"/> 
        /// method. This method may not be called by the user's code, it 
        /// is only for internal housekeeping.
        /// </remarks>
        /// <param name="disposing">
        /// To dispose of all resources set 
        /// this parameter to <see langword="true"/>, otherwise it is  
        /// <see langword="false"/>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Trigger != null)
                Trigger.Click -= new EventHandler(Trigger_Click);

            base.Dispose(disposing);
        }
    }
}
