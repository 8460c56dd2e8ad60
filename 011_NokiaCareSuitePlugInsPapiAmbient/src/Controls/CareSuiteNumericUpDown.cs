using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    [ExcludeFromCodeCoverage]
    // We don't want this file to appear in the code coverage reports - making a special class for UI and then staying away from it in measurements makes things easier ;)
    internal class CareSuiteNumericUpDown : NumericUpDown
    {
        public bool UpDownVisible
        {
            get { return Spinner.Visible; }
            set
            {
                if (value)
                {
                    Spinner.Show();
                }
                else
                {
                    Spinner.Hide();
                }
            }
        }

        private Control Spinner
        {
            get { return Controls[0]; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!UpDownVisible)
            {
                Rectangle bounds = new Rectangle(Spinner.Location, new Size(Spinner.Width, Spinner.Height));
                using (SolidBrush brush = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }
            base.OnPaint(e);
        }
    }
}
