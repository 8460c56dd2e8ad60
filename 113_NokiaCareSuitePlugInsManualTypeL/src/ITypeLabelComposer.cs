/*
 * Builds and prints a type label from factory ids. It lists the factories and each factory's
 * source factories, returns and accepts the dynamic data items for a factory pair, renders a
 * bitmap, and takes the configuration and template image paths.
 */
using System.Collections.Generic;
using System.Drawing;
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    internal interface ITypeLabelComposer : IActivatable
    {
        void Print(string printerName, TypeLabelPrintingSettings printingSettings);

        void SetConfigurationPath(string xmlConfigurationPathAndFileName);

        List<string> GetFactories();

        List<string> GetSourceFactories(string factoryId);

        List<DynamicDataItem> GetDynamicDataItems(string factoryId, string sourceFactoryId);

        Bitmap GetImage();

        void SetDynamicDataItems(ICollection<DynamicDataItem> dynamicItems);

        void SetTemplateImagePath(string templatePicturePath);
    }
}
