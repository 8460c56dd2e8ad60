namespace Nokia.CareSuite.PlugIns.WezenRecovery.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// This class defines a TextBox with double buffering support.
    /// </summary>
    public sealed class FlatTextBox : TextBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlatTextBox"/> class.
        /// </summary>
        public FlatTextBox()
            : base()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
