/*
 * A NumericUpDown whose spin buttons can be hidden. While they are hidden, OnPaint fills the area
 * they occupied with the background colour and then runs the base painting.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls
{
	[ExcludeFromCodeCoverage]
	public class CareSuiteNumericUpDown : NumericUpDown
	{
		// Accepts the value true or false to toggle the Spinner Visibility Property.
		public bool UpDownVisible
		{
			get
			{
				return Spinner.Visible;
			}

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
			get
			{
				// Relies on the spin buttons being the first child control of the NumericUpDown.
				return Controls[0];
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!UpDownVisible)
			{
				// Paints over the spinner's full bounds, so the hidden buttons leave no stale
				// pixels.
				var rectangle = new Rectangle(Spinner.Location, new Size(Spinner.Width, Spinner.Height));

				using (var brush = new SolidBrush(BackColor))
				{
					e.Graphics.FillRectangle(brush, rectangle);
				}
			}
			
			base.OnPaint(e);
		}
	}
}
