using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using Nokia.CareSuite.Extensions;

namespace Nokia.CareSuite.TypeLabel
{
    /// <summary>
    /// The managed face of the native type-label composer: every call goes to the composer, and a
    /// status other than OK ends in HandleStatusCode's exception.
    /// </summary>
    public partial class TypeLabelWrapper
    {
        private string m_printerName;
        private int m_offsetX;
        private int m_offsetY;

        public TypeLabelWrapper()
        {
            unsafe
            {
                m_pComposer = ITypeLabelComposer.Create();
            }

            m_resourceManager = new ResourceManager("std.Resources", typeof(TypeLabelWrapper).Assembly);
        }

        public unsafe void SetConfigurationPath(string xmlConfigurationPathAndFileName)
        {
            Check(ITypeLabelComposer.SetConfigurationPath(m_pComposer, xmlConfigurationPathAndFileName));
        }

        public unsafe void SetTemplateImagePath(string templatePicturePath)
        {
            Check(ITypeLabelComposer.SetTemplateImagePath(m_pComposer, templatePicturePath));
        }

        public unsafe List<string> GetFactories()
        {
            List<string> factories = new List<string>();
            Check(ITypeLabelComposer.GetFactories(m_pComposer, factories));
            return factories;
        }

        public unsafe List<string> GetSourceFactories(string factoryId)
        {
            List<string> sourceFactories = new List<string>();
            Check(ITypeLabelComposer.GetSourceFactories(m_pComposer, factoryId, sourceFactories));
            return sourceFactories;
        }

        public unsafe Dictionary<string, string> GetDynamicDataItems(string sourceFactoryId, string factoryId)
        {
            Dictionary<string, string> items = new Dictionary<string, string>();
            Check(ITypeLabelComposer.GetDynamicDataItems(m_pComposer, sourceFactoryId, factoryId, items));
            return items;
        }

        public unsafe void SetDynamicDataItems(Dictionary<string, string> dynamicDataItems)
        {
            Check(ITypeLabelComposer.SetDynamicDataItems(m_pComposer, dynamicDataItems));
        }

        /// <summary>
        /// The preview is drawn without the printer's offsets.
        /// </summary>
        public unsafe Bitmap GetImage()
        {
            Bitmap image;
            Check(ITypeLabelComposer.GetImage(m_pComposer, 0, 0, out image));
            return image;
        }

        /// <summary>
        /// The settings are copied, so the caller may dispose them after this call.
        /// </summary>
        public void SetPrintingSettings(PrintingSettingsManaged printingSettings)
        {
            m_printerName = printingSettings.GetPrinterName();
            m_offsetX = printingSettings.GetOffsetX();
            m_offsetY = printingSettings.GetOffsetY();
        }

        public unsafe void Print(int copies)
        {
            Check(ITypeLabelComposer.Print(m_pComposer, m_printerName, m_offsetX, m_offsetY, copies));
        }

        private void Check(ITypeLabelComposer.StatusCode statusCode)
        {
            if (statusCode != ITypeLabelComposer.StatusCode.TYPELABEL_OK)
            {
                HandleStatusCode(statusCode);
            }
        }
    }
}
