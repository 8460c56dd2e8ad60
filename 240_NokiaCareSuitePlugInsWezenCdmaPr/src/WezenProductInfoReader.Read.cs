/*
 * The reads behind WezenProductInfoReader: each section opens one product-information component on
 * the phone, reads its rows one by one (a failed row keeps its error and the rest still run) and
 * releases the component. No connected and ready product gives no rows (null). The CDMA section
 * reads the same way through the CDMA information component.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Wezen.Product.CdmaInformation;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    internal partial class WezenProductInfoReader
    {
        private List<ProductInfoItem> ReadBasicProductInformation(IWezen wezen)
        {
            return this.ReadSection(
                wezen,
                information => new List<ProductInfoItem>
                    {
                        Item(Resources.ModelName, information.GetModelName),
                        Item(Resources.TypeDesignator, information.GetTypeDesignator),
                        Item(Resources.ProductCode, information.GetProductCode),
                        Item(Resources.Imei, information.GetImei),
                        Item(Resources.SoftwareVersion, information.GetSwVersion),
                        Item(Resources.HardwareVersion, information.GetHwVersion),
                    });
        }

        private List<ProductInfoItem> ReadExtendedProductInformation(IWezen wezen)
        {
            return this.ReadSection(
                wezen,
                information => new List<ProductInfoItem>
                    {
                        Item(Resources.BasicProductCode, information.GetBasicProductCode),
                        Item(Resources.ModuleCode, information.GetModuleCode),
                        Item(Resources.PSNNumber, information.GetPsn),
                        Item(Resources.PublicId, information.GetPublicId),
                        Item(Resources.NCSdVersion, information.GetNcsdVersion),
                        Item(Resources.BluetoothId, information.GetBtId),
                        Item(Resources.WlanMacAddress, information.GetWlanMacAddress),
                        Item(Resources.SimLockInfo, information.GetSimLockInfo),
                        Item(Resources.SimLockActive, () => information.GetSimLockActive().ToString(CultureInfo.CurrentCulture)),
                    });
        }

        private List<ProductInfoItem> ReadLifeTimerInformation(IWezen wezen)
        {
            return this.ReadSection(
                wezen,
                information => new List<ProductInfoItem>
                    {
                        Item(Resources.LifeTimer, () => FormatLifeTimer(information.GetLifeTimer())),
                    });
        }

        private List<ProductInfoItem> ReadCdmaInformation(IWezen wezen)
        {
            IWezenCdmaInformation information;
            if (!this.wezenComponentsFactory.TryCreateCdmaInformationComponent(wezen, out information))
            {
                return null;
            }

            try
            {
                information.Initialize();
                return new List<ProductInfoItem>
                    {
                        Item(Resources.Esn, information.GetEsn),
                        Item(Resources.Meid, information.GetMeid),
                        Item(Resources.Mdn, information.GetMdn),
                        Item(Resources.PrlVersion, information.GetPrlVersion),
                    };
            }
            catch (Exception e)
            {
                Tracer<WezenProductInfoReader>.WriteError(e);
                return null;
            }
            finally
            {
                information.Release();
            }
        }

        private static string FormatLifeTimer(int minutes)
        {
            if (minutes < 0)
            {
                return Resources.LifeTimerUndeterminedValue;
            }

            return string.Format(CultureInfo.CurrentCulture, "{0}:{1:00}", minutes / 60, minutes % 60);
        }

        private static ProductInfoItem Item(string name, ReadSingleInfoDelegate<string> read)
        {
            Exception error;
            string value = ReadInfo(read, out error);
            return new ProductInfoItem(name, value, error);
        }

        private List<ProductInfoItem> ReadSection(IWezen wezen, Func<IWezenInformation, List<ProductInfoItem>> readItems)
        {
            IWezenInformation information;
            if (!this.wezenComponentsFactory.TryCreateProductInformationComponent(wezen, out information))
            {
                return null;
            }

            try
            {
                information.Initialize();
                return readItems(information);
            }
            catch (Exception e)
            {
                Tracer<WezenProductInfoReader>.WriteError(e);
                return null;
            }
            finally
            {
                information.Release();
            }
        }
    }
}
