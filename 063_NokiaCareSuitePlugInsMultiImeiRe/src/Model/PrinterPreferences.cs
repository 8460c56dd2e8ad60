namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System.Collections.ObjectModel;

    /// <summary>
    /// The label settings kept for one printer: the offset of the label on the paper and the
    /// label's size, in millimetres.
    /// </summary>
    internal sealed class PrinterPreferences {

        public PrinterPreferences(string name, float offsetX, float offsetY, float labelWidth, float labelHeight) {
            this.Name = name;
            this.OffsetX = offsetX;
            this.OffsetY = offsetY;
            this.LabelWidth = labelWidth;
            this.LabelHeight = labelHeight;
        }

        public string Name { get; private set; }

        public float OffsetX { get; private set; }

        public float OffsetY { get; private set; }

        public float LabelWidth { get; private set; }

        public float LabelHeight { get; private set; }
    }

    /// <summary>
    /// The label settings of all printers, as the preferences keep them.
    /// </summary>
    internal sealed class PrintersPreferences : Collection<PrinterPreferences> {
    }
}
