/*
 * A user control that is a view: its control name is the view name, focus entering it raises
 * ViewActivated and focus leaving it raises ViewDeactivated.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Views
{
    public class UserControlView : UserControl, IView
    {
        public event EventHandler ViewActivated;
        public event EventHandler ViewDeactivated;

        public void ActivateView()
        {
            Select();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            EventHandler handler = ViewActivated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            EventHandler handler = ViewDeactivated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
