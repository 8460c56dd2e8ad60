using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>
    /// Specifies a <see cref="Toolbar"/> command trigger using a <see cref="ToolStripMenuItem">menu item.</see>.
    /// </summary>
    public class ToolStripMenuItemCommandTrigger : ToolStripCommandTrigger
    {
        /// <summary>
        /// Gets the menu item associated with this command trigger.
        /// </summary>
        public ToolStripMenuItem Trigger { get { return base.Trigger as ToolStripMenuItem; } }

        /// <summary>
        /// Initializes a new <see cref="ToolStripMenuItemCommandTrigger"/>.
        /// </summary>
        /// <param name="trigger">A <see cref="ToolStripMenuItem"/>.</param>
        public ToolStripMenuItemCommandTrigger (ToolStripMenuItem trigger)
            : base (trigger)
        {
            Trigger.Checked = Checked;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Trigger.Owner.InvokeRequired)
            {
                Trigger.Owner.Invoke((MethodInvoker) (() => OnCheckedChanged(EventArgs.Empty)));
                return;
            }

            Trigger.Checked = Checked;
            base.OnCheckedChanged(e);
        }
    }
}
