using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.Gemini.EmergencyDownload;
using Xunit;

namespace DeltaPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class EmergencyDownloadTests
    {
        [Fact]
        public void DownloadProgramsTheImagesOfTheLayoutToAPhoneInFlashMode()
        {
            var folder = Path.Combine(Path.GetTempPath(), "delta-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "phone.txt"), new[] { "device = Delta", "media = USB", "product.code = 05C6 9008" });
            File.WriteAllBytes(Path.Combine(folder, "prog_emmc_firehose.mbn"), new byte[16]);
            File.WriteAllBytes(Path.Combine(folder, "boot.img"), new byte[1000]);
            File.WriteAllText(Path.Combine(folder, "rawprogram0.xml"),
                "<data><program label=\"boot\" filename=\"boot.img\"/><program label=\"cache\" filename=\"\"/></data>");
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, Path.Combine(folder, "phone.txt"));
            StandInPhone.Reset();
            var merakConnectivity = new MerakConnectivity(new DefaultMerakConnectivityFilter());
            merakConnectivity.Initialize();
            var selectedConnection = new SelectedConnection();
            var deltaFlash = new DeltaFlash(selectedConnection);
            deltaFlash.Initialize();
            try
            {
                selectedConnection.Connection = merakConnectivity.GetAllConnections().Single();
                Assert.True(deltaFlash.IsReady);
                var progress = new List<int>();
                using (var provider = deltaFlash.GetConnectivity())
                using (var download = EmergencyDownload.CreateInstance())
                {
                    download.Initialize(provider.Connection);
                    download.Progress += (sender, e) => progress.Add(e.ProgressPercentage);
                    download.SetFiles(new[]
                    {
                        Tuple.Create("Firehose", Path.Combine(folder, "prog_emmc_firehose.mbn")),
                        Tuple.Create("RawProgram", Path.Combine(folder, "rawprogram0.xml")),
                        Tuple.Create("Program", Path.Combine(folder, "boot.img")),
                    });
                    download.SetToFirehoseMode();
                    DownloadResult result = download.Download();

                    Assert.Equal(1000, result.TotalBytes);
                }

                Assert.Equal("boot", StandInPhone.Get("delta.flashed"));
                Assert.Contains(50, progress);
            }
            finally
            {
                selectedConnection.Connection = null;
                deltaFlash.Dispose();
                merakConnectivity.Dispose();
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                Directory.Delete(folder, true);
            }
        }
    }
}
