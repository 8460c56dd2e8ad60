/*
 * The rest of DeltaCrashFilesManager: the name of the folder that a phone's crash files are saved
 * in, built from the phone's type designator, product code, software version and serial number
 * (a value that can't be read becomes "Unknown").
 */
using System;
using System.Globalization;
using System.Threading;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.DeltaCrashFilesManager
{
    public sealed partial class DeltaCrashFilesManager
    {
        private String GetDeviceInfoAsString(CancellationToken cancellationToken)
        {
            IProductInformation information;
            using (this.InitProductInfo(out information))
            {
                String deviceInfo = String.Format(
                    CultureInfo.InvariantCulture,
                    "{0}_{1}_{2}_{3}",
                    GetValue(information.ReadTypeDesignator, "Unknown", cancellationToken),
                    GetValue(information.ReadProductCode, "Unknown", cancellationToken),
                    GetValue(information.ReadParsedSwVersion, "Unknown", cancellationToken),
                    GetValue(information.ReadPsn, "Unknown", cancellationToken));
                return deviceInfo.Replace("\n", String.Empty);
            }
        }
    }
}
