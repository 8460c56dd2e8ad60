/*
 * Carries the CareSuiteForm that an event concerns; the internal constructor rejects null with
 * ArgumentNullException, so Form is never null.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteFormEventArgs : EventArgs
    {
        private readonly CareSuiteForm form = null;

        internal CareSuiteFormEventArgs(CareSuiteForm form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            this.form = form;
        }

        public CareSuiteForm Form
        {
            get { return form; }
        }
    }
}
