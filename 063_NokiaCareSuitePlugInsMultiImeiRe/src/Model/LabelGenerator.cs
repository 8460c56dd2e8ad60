namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System.Drawing;
    using System.Drawing.Text;

    /// <summary>
    /// Draws the label of a phone: its cable name and its IMEI on one line, at the printer's
    /// resolution.
    /// </summary>
    internal static class LabelGenerator {

        private const float MillimetresPerInch = 25.4f;

        /// <summary>
        /// The size of a label in millimetres, unless the printer settings give another.
        /// </summary>
        public static readonly SizeF DefaultLabelSize = new SizeF(74.6125f, 9.525f);

        /// <summary>
        /// Draws a label of the given size (millimetres) at the given resolution.
        /// </summary>
        public static Bitmap GetLabel(SizeF size, Dpi dpi, string cableName, string imei) {
            var width = (int)(size.Width * dpi.Horizontal / MillimetresPerInch);
            var height = (int)(size.Height * dpi.Vertical / MillimetresPerInch);
            var label = new Bitmap(width, height);
            label.SetResolution(dpi.Horizontal, dpi.Vertical);
            using (var graphics = Graphics.FromImage(label))
            using (var font = new Font(FontFamily.GenericSansSerif, height * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center }) {
                graphics.Clear(Color.White);
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                var area = new RectangleF(0, 0, width, height);
                graphics.DrawString(cableName, font, Brushes.Black, area, format);
                format.Alignment = StringAlignment.Far;
                graphics.DrawString(imei, font, Brushes.Black, area, format);
            }

            return label;
        }
    }
}
