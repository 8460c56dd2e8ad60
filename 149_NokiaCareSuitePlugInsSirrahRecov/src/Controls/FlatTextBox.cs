/*
 * A text box that is double-buffered and redraws fully on resize.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRecovery.Controls
{
	using System.Windows.Forms;

	public sealed class FlatTextBox : TextBox
	{
		public FlatTextBox()
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}
	}
}
