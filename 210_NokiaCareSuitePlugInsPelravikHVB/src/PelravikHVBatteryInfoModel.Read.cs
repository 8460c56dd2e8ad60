using System;
using System.Collections.Generic;
using System.Globalization;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    /// <summary>
    /// Reads the high voltage battery information from the product: authentication success,
    /// failed and maximum tries counts and the battery UID, in that order, each with the error of
    /// its read.
    /// </summary>
    internal partial class PelravikHVBatteryInfoModel
    {
        private IEnumerable<HVBatteryInfoItem> ReadHighVoltageBatteryInformation(IPelravikNcsd ncsd)
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd information;
            Exception error = null;
            if (!this.pelravikComponentsFactory.TryCreateProductInformationComponent(ncsd, out information))
            {
                error = new InvalidOperationException("Product not connected.");
            }
            else
            {
                ReadInfo(() => { information.Initialize(); return true; }, out error);
            }

            if (error != null)
            {
                return new[] { new HVBatteryInfoItem(null, error), new HVBatteryInfoItem(null, error), new HVBatteryInfoItem(null, error), new HVBatteryInfoItem(null, error) };
            }

            try
            {
                var items = new List<HVBatteryInfoItem>();
                foreach (ReadSingleInfo<int> read in new ReadSingleInfo<int>[] { information.ReadHVBatteryAuthSuccessCount, information.ReadHVBatteryAuthFailedCount, information.ReadHVBatteryMaxTriesCount })
                {
                    int count = ReadInfo(read, out error);
                    items.Add(new HVBatteryInfoItem(error == null ? count.ToString(CultureInfo.CurrentCulture) : null, error));
                }

                byte[] uid = ReadInfo(information.ReadHVBatteryUid, out error);
                items.Add(new HVBatteryInfoItem(uid == null ? null : BitConverter.ToString(uid).Replace("-", string.Empty), error));
                return items;
            }
            finally
            {
                information.Release();
            }
        }
    }
}
