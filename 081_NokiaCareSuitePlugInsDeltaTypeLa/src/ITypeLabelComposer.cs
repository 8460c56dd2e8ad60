/*
 * Contract for the component that builds type labels from an XML configuration. It lists factories
 * and the source factories under each one. For a factory and source factory pair it gives the
 * dynamic data items and a preview bitmap. It takes the values the user enters for those items. It
 * prints to a named printer with given settings.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal interface ITypeLabelComposer : IActivatable
    {
        void Print(string printerName, TypeLabelPrintingSettings printingSettings);

        void SetConfigurationPath(string xmlConfigurationPathAndFileName);

        List<string> GetFactories();

        List<string> GetSourceFactories(string factoryId);

        List<DynamicDataItem> GetDynamicDataItems(string factoryId, string sourceFactoryId);

        Bitmap GetImage();

        // preset/query the parameters for the data item cache
        void SetDynamicDataItems(ICollection<DynamicDataItem> dynamicItems);

        void SetTemplateImagePath(string templatePicturePath);
    }
}
