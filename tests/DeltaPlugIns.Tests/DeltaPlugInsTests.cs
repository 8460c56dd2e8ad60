using System;
using System.IO;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs;
using Nokia.CareSuite.PlugIns.DeltaProductInfo;
using Nokia.CareSuite.PlugIns.DeltaProductMode;
using Nokia.CareSuite.PlugIns.DeltaRepairDataAgent;
using Nokia.CareSuite.PlugIns.RepairDataAgent;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Delta.CrashFiles;
using Xunit;

namespace DeltaPlugIns.Tests
{
    // One simulated phone per process: the tests that plug one in run one after another.
    [Collection("Simulated phone")]
    public class DeltaPlugInsTests
    {
        [Fact]
        public void ProductInformationReaderTellsTheConnectedDeltaPhonesIdentity()
        {
            using (var phone = new DeltaPhoneFixture())
            {
                Assert.True(phone.DeltaIsi.GetState().IsReady);
                var reader = new DeltaProductInformationReader(phone.DeltaIsi);

                Assert.Equal("059V1T0", reader.GetProductCode());
                Assert.Equal("RM-980", reader.GetProductType());
                Assert.Equal("1.2.4.1", reader.GetSoftwareVersion());
                Assert.Equal("356789012345678", reader.GetImei());
            }
        }

        [Fact]
        public void ProductInfoShowsTheExtendedInformationOfTheDeltaPhone()
        {
            using (var phone = new DeltaPhoneFixture("delta.btid = 0022FD112233"))
            {
                var state = new DeltaIsiProductInformationState(phone.DeltaIsi, null, new DisplayPolicy(),
                    new ProductSoftwareStatus(new DeviceOperationScheduler(), new DataPackage(), new ProductInformation(), new SelectedConnection()));
                Assert.True(state.QueryProductInformationAvailable());

                var items = state.QueryProductInformation(state.QuerySectionsNames()[1], CancellationToken.None);

                Assert.Contains(items, item => item.Value == "AB1234567");
                Assert.Contains(items, item => item.Value == "0022FD112233");
            }
        }

        [Fact]
        public void RepairDataAgentReadsTheDeltaPhonesIdentity()
        {
            using (var phone = new DeltaPhoneFixture("delta.hwid = 1001"))
            using (var state = new DeltaRepairDataAgent.DeltaRepairDataAgentState(new Preferences(ApplicationInfo.FromAssembly(typeof(DeltaPlugInsTests).Assembly)), phone.DeltaIsi))
            {
                Assert.True(state.QueryRepairDataAvailable());
                var repairData = new RepairData();

                state.QueryRepairData(repairData, CancellationToken.None);

                Assert.Equal("AB1234567", repairData.ProductionSerialNumber);
                Assert.Equal("356789012345678", repairData.SerialNumber);
                Assert.Equal("059V1T0", repairData.ProductCode);
                Assert.Equal("RM-980", repairData.ProductType);
                Assert.Equal("1001", repairData.HardwareVersion);
            }
        }

        [Fact]
        public void ProductModeSwitchesThePhoneToServiceModeAndReadsItBack()
        {
            using (var phone = new DeltaPhoneFixture())
            {
                var state = new DeltaProductModeState(phone.DeltaIsi);
                Assert.Equal("Normal", state.QueryCurrentMode());

                state.SetCurrentMode("ServiceShort");

                Assert.Equal("ServiceShort", StandInPhone.Get("delta.productmode"));
                Assert.Equal("ServiceShort", state.QueryCurrentMode());
            }
        }

        [Fact]
        public void IntegrityCheckReportsAFailedCheckOfThePhonesSoftware()
        {
            using (var phone = new DeltaPhoneFixture("delta.integrity = FAIL"))
            {
                var model = new DeltaIntegrityCheckModel(phone.DeltaIsi, new DataPackage(), new ActionReporting(), null, new Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.DeltaComponentsFactory(), new SystemContext());
                ProcessCompletedEventArgs completed = null;
                model.ProcessCompleted += (sender, e) => completed = e;

                model.StartOsIntegrityCheck();

                Assert.Null(completed.Exception);
                Assert.False(completed.Status);
            }
        }

        [Fact]
        public void CrashFileThatThePhoneFailsToHandOverLeavesNoFileBehind()
        {
            string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            bool answering = true;
            // The phone's PN_MON server lists one dump file ("dump") and answers its read with
            // "no item found".
            StandInPhone.RegisterResponder(message =>
            {
                if (!answering || message == null || message.Length < 10 || message[3] != 0x38)
                {
                    return null;
                }

                byte[] data = message[9] == 0x67
                    ? new byte[] { 0, 0, 0, 1, 0, 0, 0, 4, 0, (byte)'d', 0, (byte)'u', 0, (byte)'m', 0, (byte)'p', 0, 0 }
                    : new byte[] { 0x04, 0, 0, 0 };
                var answer = new byte[10 + data.Length];
                Array.Copy(message, answer, 10);
                answer[1] = message[2];
                answer[2] = message[1];
                answer[4] = (byte)((answer.Length - 6) >> 8);
                answer[5] = (byte)(answer.Length - 6);
                answer[6] = message[7];
                answer[7] = message[6];
                answer[9] = (byte)(message[9] + 1);
                Array.Copy(data, 0, answer, 10, data.Length);
                return answer;
            });
            try
            {
                using (var phone = new DeltaPhoneFixture())
                using (var provider = phone.DeltaIsi.GetIsiConnectivity())
                {
                    Assert.Throws<CrashFilesException>(() => new CrashFiles(provider.Connection).ReadFiles(Path.Combine(root, "crash")));

                    Assert.Empty(Directory.GetFiles(root, "*", SearchOption.AllDirectories));
                }
            }
            finally
            {
                answering = false;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void IntegrityCheckDataWithOnlyTheCheckRecordKeepsThatRecord()
        {
            // One record: tag 0xD0, length 4, value 0 (a passed check).
            var data = new byte[] { 0xD0, 0, 0, 0, 4, 0, 0, 0, 0, 0, 0, 0 };

            var records = Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Utility.TlvData.DecodeTlv(data);

            Assert.Equal(new byte[] { 0, 0, 0, 0 }, records[0xD0]);
        }
    }
}
