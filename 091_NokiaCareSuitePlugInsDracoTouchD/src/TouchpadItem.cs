/*
 * Mutable holder for one touch sample: its X and Y coordinates and its pen state.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    public class TouchpadItem
    {
        public int CoordinateY { get; set; }

        public int CoordinateX { get; set; }

        public PenState PenState { get; set; }
    }
}
