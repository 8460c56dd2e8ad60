using System;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.CareSuite.MultiTools.Pelravik;
using Xunit;

namespace MultiToolsPelravik.Tests
{
    public class MultiPelravikTests
    {
        // The IMEI reading tools read the IMEI of a Pelravik phone in NCSD mode over its Fuse
        // connection, as the multi IMEI reader gets it from MultiPelravikImeiReader.
        [Fact]
        public void ImeiReaderReadsTheImeiOfAnNcsdPhone()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Pelravik", "media = USB", "port = USB1&1", "product.code = 0421 0661",
                "product.series = RM-914", "product.name = Lumia 520", "pelravik.imei = 004402130405060",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp8Connectivity.Initialize();
                var phone = (Wp8ConnectionInternal)wp8Connectivity.GetAllConnections().Single();

                var multiPelravik = new MultiPelravik(new FuseConnectionManager());
                IMultiPelravikImeiReader imeiReader = new MultiPelravikImeiReader(multiPelravik);
                var reader = imeiReader.GetProductInfoReader(phone.FuseConnectionInternalList.Single());

                Assert.Equal("004402130405060", reader.ReadImei());
                wp8Connectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        // A phone in NCSD mode has no UEFI connection, and asking for one gives none.
        [Fact]
        public void UefiConnectionOfAnNcsdPhoneIsNone()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Pelravik", "media = USB", "port = USB1&1", "product.code = 0421 0661",
                "product.series = RM-914", "product.name = Lumia 520",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp8Connectivity.Initialize();
                var phone = (Wp8ConnectionInternal)wp8Connectivity.GetAllConnections().Single();

                IMultiPelravik multiPelravik = new MultiPelravik(new FuseConnectionManager());

                Assert.Null(multiPelravik.GetUefiConnection(phone));
                wp8Connectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        // A package file whose check failed is marked as checked once it is downloaded again; the
        // mark holds until the file changes.
        [Fact]
        public void DataPackageCheckerMarksACheckedFileUntilItChanges()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "old");
            try
            {
                var checker = new DataPackageChecker();
                var crc = DataPackageChecker.CalculateCrc32(path).ToString("X8");
                Assert.False(checker.IsFileCrcEqual(path, "00000000"));

                checker.MarkFileAsChecked(path, crc);
                Assert.True(checker.IsFileChecked(path, crc));

                File.WriteAllText(path, "new");
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddMinutes(1));
                Assert.False(checker.IsFileChecked(path, crc));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
