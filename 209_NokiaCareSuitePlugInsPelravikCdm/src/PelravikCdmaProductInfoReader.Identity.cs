namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties;

    /// <summary>
    /// Reads the basic (identity and software) and extended (production data) information of the
    /// product, through its NCSD or label library.
    /// </summary>
    internal partial class PelravikCdmaProductInfoReader
    {
        private List<ProductInfoItem> ReadBasicProductInformation(IPelravikNcsd pelravikNcsd)
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd;
            return this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikNcsd, out ncsd)
                ? ReadItems(ncsd.Initialize, ncsd.Release, new KeyValuePair<string, ReadSingleInfoDelegate<string>>[]
                {
                    Item(Resources.TypeDesignator, ncsd.ReadTypeDesignator),
                    Item(Resources.ModelName, ncsd.ReadModelName),
                    Item(Resources.ProductCode, ncsd.ReadProductCode),
                    Item(Resources.Meid, ncsd.ReadMeid),
                    Item(Resources.SoftwareVersion, ncsd.ReadSwVersion),
                })
                : new List<ProductInfoItem>();
        }

        private List<ProductInfoItem> ReadBasicProductInformation(IPelravikLabel pelravikLabel)
        {
            Nokia.Pelravik.Label.Label.IPelravikLabel label;
            return this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikLabel, out label)
                ? ReadItems(label.Initialize, label.Release, new KeyValuePair<string, ReadSingleInfoDelegate<string>>[]
                {
                    Item(Resources.ProductCode, label.ReadProductCode),
                    Item(Resources.SerialNumber, label.ReadSerialNumber),
                    Item(Resources.SoftwareVersion, label.ReadSwVersion),
                })
                : new List<ProductInfoItem>();
        }

        private List<ProductInfoItem> ReadExtendedProductInformation(IPelravikNcsd pelravikNcsd)
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd;
            return this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikNcsd, out ncsd)
                ? ReadItems(ncsd.Initialize, ncsd.Release, new KeyValuePair<string, ReadSingleInfoDelegate<string>>[]
                {
                    Item(Resources.PsnNumber, ncsd.ReadPsn),
                    Item(Resources.BasicProductCode, ncsd.ReadBasicProductCode),
                    Item(Resources.ModuleCode, ncsd.ReadModuleCode),
                    Item(Resources.HardwareVersion, ncsd.ReadHwVersion),
                    Item(Resources.PrlId, ncsd.ReadPrlId),
                    Item(Resources.BluetoothId, ncsd.ReadBtId),
                    Item(Resources.PublicId, ncsd.ReadPublicId),
                })
                : new List<ProductInfoItem>();
        }

        private List<ProductInfoItem> ReadExtendedProductInformation(IPelravikLabel pelravikLabel)
        {
            Nokia.Pelravik.Label.Label.IPelravikLabel label;
            return this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikLabel, out label)
                ? ReadItems(label.Initialize, label.Release, new KeyValuePair<string, ReadSingleInfoDelegate<string>>[]
                {
                    Item(Resources.PsnNumber, label.ReadPSN),
                    Item(Resources.BasicProductCode, label.ReadBasicProductCode),
                    Item(Resources.ModuleCode, label.ReadModuleCode),
                    Item(Resources.HardwareVersion, label.ReadHWVersion),
                    Item(Resources.BluetoothId, label.ReadBtId),
                    Item(Resources.PublicId, label.ReadPublicId),
                })
                : new List<ProductInfoItem>();
        }

        private static KeyValuePair<string, ReadSingleInfoDelegate<string>> Item(string name, ReadSingleInfoDelegate<string> read)
        {
            return new KeyValuePair<string, ReadSingleInfoDelegate<string>>(name, read);
        }

        /// <summary>
        /// Initializes the component, reads each item (an item that fails carries its error) and
        /// releases the component; when the component can't be initialized, every item carries
        /// that error.
        /// </summary>
        private static List<ProductInfoItem> ReadItems(Action initialize, Action release, IEnumerable<KeyValuePair<string, ReadSingleInfoDelegate<string>>> items)
        {
            var list = new List<ProductInfoItem>();
            try
            {
                initialize();
                foreach (var item in items)
                {
                    Exception error;
                    string value = ReadInfo(item.Value, out error);
                    list.Add(new ProductInfoItem(item.Key, value, error));
                }
            }
            catch (Exception ex)
            {
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);
                foreach (var item in items)
                {
                    list.Add(new ProductInfoItem(item.Key, string.Empty, ex));
                }
            }
            finally
            {
                release();
            }

            return list;
        }
    }
}
