namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// This class contains type label information.
    /// </summary>
    internal class TypeLabelPreviewInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeLabelPreviewInfo"/> class.
        /// </summary>
        /// <param name="typeLabelImage">A type label image.</param>
        /// <param name="missingTypeLabelParametres">An information about type label dynamic data items.</param>
        public TypeLabelPreviewInfo(Image typeLabelImage, ICollection<DynamicDataItem> missingTypeLabelParametres)
        {
            // The image and the collection are stored as given, so later changes by the caller
            // show through here.
            TypeLabelImage = typeLabelImage;
            // Holds the items that no product, factory or user value could fill, and an empty
            // collection means the label is complete.
            MissingTypeLabelParametres = missingTypeLabelParametres;
        }

        /// <summary>
        /// Gets the <see cref="TypeLabelImage"/> object. 
        /// Gets a type label image.
        /// </summary>
        public Image TypeLabelImage { get; private set; }

        /// <summary>
        /// Gets the <see cref="MissingTypeLabelParametres"/> object. 
        /// Gets a information about type label dynamic data items.
        /// </summary>
        public ICollection<DynamicDataItem> MissingTypeLabelParametres { get; private set; }
    }
}
