/*
 * Event data carrying a checkbox's new checked state, fixed when the argument is built and only
 * readable afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    public class CheckboxCheckedChangedEventArgs : EventArgs
    {
        private readonly bool isChecked;

        public CheckboxCheckedChangedEventArgs(bool isChecked)
        {
            this.isChecked = isChecked;
        }

        public bool IsChecked
        {
            get { return isChecked; }
        }
    }
}
