/*
 * Immutable description of one product display by Id, width and height. ProductAccessor builds a
 * single entry with Id 1.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    public sealed class ProductDisplayInfo
    {
        public ProductDisplayInfo(int displayId, int displayWidth, int displayHeight)
        {
            this.Id = displayId;

            this.Width = displayWidth;

            this.Height = displayHeight;
        }

        public int Id { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }
    }
}
