namespace Nokia.CareSuite.PlugIns.WezenRecovery.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// This is a ComboBox customized with double buffer support and a flat style.
    /// </summary>
    public sealed class FlatComboBox : ComboBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlatComboBox"/> class.
        /// </summary>
        public FlatComboBox()
            : base()
        {
            DoubleBuffered = true;
            FlatStyle = FlatStyle.Flat;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
