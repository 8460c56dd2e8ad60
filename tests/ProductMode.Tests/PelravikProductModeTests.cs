using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Downloads;
using Nokia.CareSuite.FiRe.Downloads;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.PelravikProductMode;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using File5 = Nokia.FiRe.Repository.File5;
using Xunit;

namespace ProductMode.Tests
{
    public class PelravikProductModeTests
    {
        private sealed class NoWait : ISystemContext
        {
            public void Sleep(int millisecondsTimeout)
            {
                Thread.Sleep(Math.Min(millisecondsTimeout, 100));
            }
        }

        /// <summary>A mode change that, as the test mode boot over USB does, waits for a download of the shell's download manager.</summary>
        private sealed class DownloadingModeChange : ProductModeStateBase
        {
            public string Address;
            public string Folder;
            public long Downloaded;

            public override ReadOnlyCollection<string> QueryAvailableProductModes()
            {
                return new ReadOnlyCollection<string>(new[] { "Test" });
            }

            public override string QueryCurrentMode()
            {
                return "Normal";
            }

            public override bool QueryProductModeAvailable()
            {
                return true;
            }

            public override void SetCurrentMode(string mode)
            {
                var files = new ReadOnlyCollection<File5>(new[] { new File5("mmos.wim", null, 300000, Address, null, 0, 5) });
                new DownloadManager(new FileDownloadTaskFactory())
                    .RunTaskAsync(Files5DownloadTask.Create(files).WithDownloadPath(Folder).WithIncompleteContent().WithCache(),
                        CancellationToken.None, new Nokia.CareSuite.Downloads.Progress<DownloadProgressInfo>(p => Downloaded = p.BytesDownloaded), DownloadMode.OpenOrCreate)
                    .Wait();
            }
        }

        [Fact]
        public void AModeChangeThatWaitsForADownloadEndsWithTheFileDownloaded()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(result =>
            {
                HttpListenerResponse response = listener.EndGetContext(result).Response;
                response.ContentLength64 = 300000;
                response.OutputStream.Write(new byte[300000], 0, 300000);
                response.Close();
            }, null);
            var change = new DownloadingModeChange { Address = "http://127.0.0.1:" + port + "/files/mmos.wim", Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) };
            try
            {
                // As the product mode view changes it: in the set mode dialog, on the device scheduler.
                using (var dialog = new SetModeDialog(new CancellationTokenSource(), change, new DeviceOperationScheduler(), "Test"))
                {
                    dialog.ShowDialog();
                    Assert.Null(dialog.Error);
                    Assert.Equal(ProductModeChangeResult.Succeeded, dialog.Result);
                }

                Assert.Equal(300000, new FileInfo(Path.Combine(change.Folder, "mmos.wim")).Length);
                Assert.Equal(300000, change.Downloaded);
            }
            finally
            {
                listener.Close();
                if (Directory.Exists(change.Folder))
                {
                    Directory.Delete(change.Folder, true);
                }
            }
        }

        [Fact]
        public void PelravikPhoneGoesFromNormalToTestModeAndBackComingBackOnTheUsbEachTime()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Pelravik", "media = USB", "port = USB1&1", "product.series = RM-820", "product.name = Pelravik RM-820",
                "product.code = 0421 0661", "pelravik.productcode = 059R1Q3", "software.version = 3051.40000.1424.0012",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                // As the shell's RunInternal joins them, with the connection selection keeping the
                // phone's WP8 connection selected as it is updated or a refresh is asked for.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp8Connectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                EventHandler reselect = (sender, e) =>
                {
                    try
                    {
                        selectedConnection.Connection = wp8Connectivity.GetAllConnections().SingleOrDefault();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                };
                wp8Connectivity.ConnectionUpdated += (sender, e) => reselect(sender, e);
                selectedConnection.RefreshRequested += (sender, e) => reselect(sender, e);
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                var labelConnection = new PelravikLabelConnection(selectedConnection);
                var uefiConnection = new PelravikUefiConnection(selectedConnection);
                var chiTestConnection = new ChiTestConnection(selectedConnection);
                ncsdConnection.Initialize();
                labelConnection.Initialize();
                uefiConnection.Initialize();
                chiTestConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                var label = new PelravikLabel(labelConnection, new DataPackage());
                var uefi = new PelravikUefi(uefiConnection, new DataPackage());
                var chiTest = new ChiTest(chiTestConnection, new DataPackage());
                ncsd.Initialize();
                label.Initialize();
                uefi.Initialize();
                chiTest.Initialize();
                var state = new WpBlueProductModeState(ncsd, label, uefi, chiTest, null, null, null, null,
                    new DownloadManager(new FileDownloadTaskFactory()), new FileDownloadTaskFactory(), new NoWait());

                selectedConnection.Connection = wp8Connectivity.GetAllConnections().Single();

                Assert.Equal("Normal ({0})", state.QueryCurrentMode());
                Assert.True(state.QueryCanChangeProductMode());

                foreach (string mode in new[] { "Test ({0})", "Normal ({0})" })
                {
                    // As the product mode view changes it: in the set mode dialog, on the device scheduler.
                    using (var dialog = new SetModeDialog(new CancellationTokenSource(), state, new DeviceOperationScheduler(), mode))
                    {
                        dialog.ShowDialog();
                        Assert.Null(dialog.Error);
                        Assert.Equal(ProductModeChangeResult.Succeeded, dialog.Result);
                    }

                    Assert.Equal(mode, state.QueryCurrentMode());
                    Assert.True(state.QueryCanChangeProductMode());
                }

                Assert.Equal("USB1&1", StandInPhone.Get("port"));
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }
    }
}
