/*
 * A combo box that is double-buffered, flat, and redraws fully on resize.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRecovery.Controls
{
	using System.Windows.Forms;

	public sealed class FlatComboBox : ComboBox
	{
		public FlatComboBox()
		{
			DoubleBuffered = true;
			FlatStyle = FlatStyle.Flat;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}
	}
}
