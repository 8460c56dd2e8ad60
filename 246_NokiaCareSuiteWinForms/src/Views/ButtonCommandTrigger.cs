/*
 * Runs its command whenever the wrapped control is clicked, and reports exceptions raised while
 * handling enabled-state changes instead of letting them spread.
 */
using Nokia.CareSuite.WinForms.Exceptions;
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Views
{
    public class ButtonCommandTrigger : CommandTrigger
    {
        public ButtonCommandTrigger(Control trigger) : base(trigger) 
        {
            // The handler is attached for the life of the control.
            trigger.Click += new EventHandler(trigger_Click);
        }

        void trigger_Click(object sender, EventArgs e)
        {
			InvokeCommand();
        }

		public new Control Trigger
		{
			get { return base.Trigger as Control; }
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			try
			{
				base.OnEnabledChanged(e);
			}
			catch(Exception ex)
			{
				// The exception is passed to CommandRepository instead of being rethrown.
				CommandRepository.ReportException(this, ex);
			}
		}
    }
}
