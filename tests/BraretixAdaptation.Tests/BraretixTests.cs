using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.MerakAdaptation;
using Nokia.Braretix.Product.DeviceStartup;
using Nokia.Braretix.Product.DeviceStartupMerak;
using Nokia.Braretix.Product.Information;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.ProductAdaptation;
using Xunit;

namespace BraretixAdaptation.Tests
{
    public class BraretixTests
    {
        [Fact]
        public void BraretixPhoneIsReadyAndTellsItsIdentityThenGoesBackWhenUnplugged()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Braretix", "media = USB", "product.code = 0421 0710", "usb.interface = 00",
                "product.series = RM-0000", "product.name = Braretix Phone", "braretix.productcode = 059V3F5",
                "software.version = 02540.00019.14446.39001",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var merakConnectivity = new MerakConnectivity(new DefaultMerakConnectivityFilter());
                merakConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var braretix = new BraretixIsi(
                    selectedConnection,
                    devicePath =>
                    {
                        var connection = BraretixMerakConnection.CreateInstance(devicePath);
                        connection.Initialize();
                        return connection;
                    },
                    connection => connection.Release());
                braretix.Initialize();
                var states = new List<BraretixIsiState>();
                braretix.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = merakConnectivity.GetAllConnections().Single();

                Assert.True(states.Last().IsReady);
                Assert.Equal("Braretix Phone", selectedConnection.Connection.ProductName);
                using (ConnectivityProvider provider = braretix.GetIsiConnectivity())
                {
                    IBraretixInformation information = BraretixInformation.CreateInstance(provider.Connection);
                    information.Initialize();
                    Assert.Equal("059V3F5", information.GetProductCode());
                    Assert.Equal("02540.00019.14446.39001", information.GetSwVersion());
                    information.Release();
                }

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(states.Last().IsProductConnected);
                braretix.Dispose();
                merakConnectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        [Fact]
        public void DeviceStartupWaitsForTheConnectedPhoneButDoesNotReportAnAbsentDevice()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Braretix", "media = USB", "product.code = 0421 0710", "usb.interface = 00",
                "product.series = RM-0000", "product.name = Braretix Phone",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var startup = BraretixDeviceStartupMerak.CreateInstance();
                startup.Initialize();
                string phonePort = startup.GetDeviceConnections()[0].PortString;

                DeviceConnections phone = startup.WaitDeviceReady(phonePort, ConnectionIdEnum.UNKNOWN, TimeSpan.FromSeconds(1));
                DeviceConnections absent = startup.WaitDeviceReady(@"\\?\usb#vid_9999&pid_0001", ConnectionIdEnum.UNKNOWN, TimeSpan.FromSeconds(1));

                Assert.Equal(phonePort, phone.portString);
                Assert.True(string.IsNullOrEmpty(absent.portString));
                startup.Release();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        [Fact]
        public void AServerVersionCommonMessageGivesTheReleaseDateFromItsYearMonthAndDayBytes()
        {
            var message = new Nokia.Fuse.Messages.IsiMessage();
            message.IsiData = new byte[] { 3, 1, 2, 3, 13, 5, 20, 2, (byte)'o', (byte)'k' };

            Nokia.Braretix.HelperFunctions.CommonMsg common = Nokia.Braretix.HelperFunctions.CommonMessage(message);

            Assert.Equal(new DateTime(2013, 5, 20), common.releaseDate);
        }

        [Fact]
        public void AnNvItemWriteThePhoneAnswersWithStatusOkReturnsOk()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "device = Braretix", "media = USB", "product.code = 0421 0710", "usb.interface = 00" });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            bool answering = true;
            // The phone's PhoneInfo server answers INFO_WRITE_NVITEM_REQ (0x12) with status 0 and one status byte 0.
            StandInPhone.RegisterResponder(message =>
            {
                if (!answering || message.Length < 10 || message[3] != 0x1B || message[9] != 0x12)
                {
                    return null;
                }

                var answer = new List<byte> { message[0], message[2], message[1], message[3], 0, 0, message[7], message[6], message[8], 0x13 };
                answer.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0 });
                answer[5] = (byte)(answer.Count - 6);
                return answer.ToArray();
            });
            try
            {
                var connection = BraretixMerakConnection.CreateInstance("nvitem-write");
                connection.Initialize();
                IBraretixInformation information = BraretixInformation.CreateInstance(connection);
                information.Initialize();

                int status = information.info_navitem_write_req(
                    new Dictionary<string, List<byte>> { { "4660_0", new List<byte> { 1, 2, 3, 4 } } }, out byte[] statusDatas);

                information.Release();
                Assert.Equal(0, status);
                Assert.Equal(new byte[] { 0 }, statusDatas);
            }
            finally
            {
                answering = false;
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }
    }
}
