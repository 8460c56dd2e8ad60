/*
 * Contract for the label composer: it takes configuration and template image paths and lists
 * factory and source factory ids as plain strings. It gets and sets dynamic data items for a
 * factory pair, renders a bitmap, and prints.
 */
using System.Collections.Generic;
using System.Drawing;

using Nokia.Castor;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Internal Interfaces

    internal interface ITypeLabelComposer : IActivatable
    {
        #region Methods

        void Print(string printerName, TypeLabelPrintingSettings printingSettings);
        void SetConfigurationPath(string xmlConfigurationPathAndFileName);
        List<string> GetFactories();
        List<string> GetSourceFactories(string factoryId);
        List<DynamicDataItem> GetDynamicDataItems(string factoryId, string sourceFactoryId);
        Bitmap GetImage();
        void SetDynamicDataItems(ICollection<DynamicDataItem> dynamicItems);
        void SetTemplateImagePath(string templatePicturePath);
        #endregion
    }
    #endregion
}
