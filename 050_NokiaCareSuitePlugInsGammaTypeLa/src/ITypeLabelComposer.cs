using System.Collections.Generic;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Type label composer.
    /// </summary>
    internal interface ITypeLabelComposer : IActivatable
    {
        /// <summary>
        /// Prints label at specific printer.
        /// </summary>
        /// <param name="printerName">Printer name.</param>
        /// <param name="printingSettings">Printing settings.</param>
        void Print(string printerName, TypeLabelPrintingSettings printingSettings);

        /// <summary>
        /// Sets configuration path.
        /// </summary>
        /// <param name="xmlConfigurationPathAndFileName">XML configuration path
        /// and file name.</param>        
        void SetConfigurationPath(string xmlConfigurationPathAndFileName);

        /// <summary>
        /// Gets available factories.
        /// </summary>
        List<string> GetFactories();

        /// <summary>
        /// Gets available source factories.
        /// </summary>
        /// <param name="factoryId">Factory.</param>
        List<string> GetSourceFactories(string factoryId);

        /// <summary>
        /// Returns dynamic data items list.
        /// </summary>
        /// <param name="factoryId">Factory.</param>
        /// <param name="sourceFactoryId">Source factory.</param>
        List<DynamicDataItem> GetDynamicDataItems(
            string factoryId,
            string sourceFactoryId);

        /// <summary>
        /// Returns bitmap to be shown in PictureBox box.
        /// </summary>
        Bitmap GetImage();

        /// <summary>
        /// User can insert parameters that will be inserted in template.
        /// </summary>
        /// <param name="dynamicItems">Set of dynamic items.</param>
        void SetDynamicDataItems(ICollection<DynamicDataItem> dynamicItems);

        /// <summary>
        /// Sets template image path and factory
        /// </summary>
        /// <param name="templatePicturePath">Template picture path.</param>
        void SetTemplateImagePath(string templatePicturePath);
    }
}
