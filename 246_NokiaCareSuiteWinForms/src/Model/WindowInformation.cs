/*
 * Holds a window's saved position and size; both start empty, and Empty is one shared instance
 * whose properties can still be set.
 */
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Model
{
    public class WindowInformation
    {
        public static readonly WindowInformation Empty = new WindowInformation();

		#region Properties
        public Point Location { get; set; }
        public Size Size { get; set; }
		#endregion

		#region Constructors
        // necessary for serialization
        public WindowInformation()
        {
            Size = Size.Empty;
            Location = Point.Empty;
        }
        #endregion
    }
}
