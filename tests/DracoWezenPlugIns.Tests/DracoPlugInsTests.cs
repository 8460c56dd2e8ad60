using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Connectivity.Generic;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.Generic.Adapters;
using Nokia.CareSuite.Generic.Primitives;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest;
using Nokia.CareSuite.PlugIns.DracoS40PatternTest;
using Nokia.CareSuite.PlugIns.DracoSelftest;
using PegasusAudioInputTestModel = Nokia.CareSuite.PlugIns.DracoAudioInputTest.DracoAudioInputTestModel;
using Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager;
using Nokia.CareSuite.PlugIns.DracoPegasusProductInfo;
using Nokia.CareSuite.PlugIns.DracoToneGenerator;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductAdaptation.Generic;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using IDracoConnection = Nokia.Draco.Connectivity.IDracoConnection;
using Xunit;

namespace DracoWezenPlugIns.Tests
{
    // One simulated phone per process: the tests that plug one in run one after another.
    [Collection("Simulated phone")]
    public class DracoPlugInsTests
    {
        [Fact]
        public void ProductInformationReaderReadsTheTypeDesignatorAndProductCodeOfTheConnectedPegasusPhone()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                IProductInformationReader reader = new DracoPegasusProductInformationReader(draco);

                Assert.Equal("RM-1035", reader.GetProductType());
                Assert.Equal("059W8J1", reader.GetProductCode());
                Assert.Equal("V 10.01.11", reader.GetSoftwareVersion());
            });
        }

        [Fact]
        public void SoftwareVersionComparerTellsWhichVersionIsNewer()
        {
            ISoftwareVersionComparer comparer = new DracoPegasusSoftwareVersionComparer();

            Assert.Equal(SoftwareVersionComparisonResult.SecondVersionIsGreater, comparer.Compare("V 10.01.2", "V 10.01.11"));
            Assert.Equal(SoftwareVersionComparisonResult.FirstVersionIsGreater, comparer.Compare("V 11.00.1", "V 10.01.11"));
            Assert.Equal(SoftwareVersionComparisonResult.ComparisonError, comparer.Compare("V 10.01", "V 10.01.11"));
        }

        [Fact]
        public void ProductInfoShowsTheBasicInformationOfThePhone()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var state = new DracoProductInformationState(draco, new DisplayPolicy(), new SoftwareStatusSource());

                var basic = state.QueryProductInformation(state.QuerySectionsNames()[0], CancellationToken.None);

                Assert.Equal("059W8J1", basic.Single(item => item.Key == "Product Code").Value);
                Assert.Equal("RM-1035", basic.Single(item => item.Key == "Type Designator").Value);
                Assert.Equal("V 10.01.11", basic.Single(item => item.Key == "Software Version").Value);
                Assert.Equal("356938035643809", basic.Single(item => item.Key == "IMEI 1").Value);
            });
        }

        [Fact]
        public void CrashFilesManagerSavesThePhonesXFilesUnderItsIdentityAndErasesThem()
        {
            var folder = Path.Combine(Path.GetTempPath(), "crashfiles-" + Guid.NewGuid().ToString("N"));
            WithDraco(new[] { "draco.xfiles = xfile1.bin, xfile2.bin" }, (draco, endpoint) =>
            {
                var preferences = PreferencesInFile.Create();
                preferences.GetApplicationPreferenceAccessor().Write("PhoneEssentials\\CrashTool", folder);
                var manager = new DracoPegasusCrashFilesManager(draco, preferences);

                string deviceFolder = manager.ReadAndDeleteCrashFiles(CancellationToken.None);

                Assert.Equal("RM-1035_059W8J1_V 10.01.11_356938035643809", deviceFolder);
                Assert.Equal(new[] { "xfile1.bin", "xfile2.bin" }, Directory.GetFiles(Path.Combine(folder, deviceFolder)).Select(Path.GetFileName).OrderBy(name => name));
                Assert.Equal(string.Empty, StandInPhone.Get("draco.xfiles"));
            });
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AudioInputTestRunsTheChosenLoopbackOnThePhoneAndStopsIt()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var model = new DracoAudioInputTestModel(endpoint, null);

                model.RunLoopbackHpMicToAv();
                Assert.Equal("HpMicToAv", StandInPhone.Get("draco.audioloopback"));

                model.StopLoopback();
                Assert.Equal("Off", StandInPhone.Get("draco.audioloopback"));
            });
        }

        [Fact]
        public void ToneGeneratorPlaysTheConfiguredToneOnTheChosenOutput()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var model = new DracoToneGeneratorModel(draco, null);

                model.RunToneGenerator(new ToneGeneratorConfiguration { Frequency = 1000, Volume = 5, Output = EnumToneGeneratorOutput.ToneGeneratorOutputHP });

                Assert.Equal("ToneToHpEar:1000Hz", StandInPhone.Get("draco.audioloopback"));
            });
        }

        [Fact]
        public void ToneGeneratorOnAPhoneThatStopsAnsweringStopsOnceAndWarnsOnce()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var view = new ToneGeneratorView();
                var presenter = new DracoToneGeneratorPresenter(view, new DracoToneGeneratorModel(draco, new ToneGeneratorMode()));
                presenter.Activate();
                StandInPhone.Set("device", string.Empty);

                presenter.OnStartTest();

                Assert.Equal(new[] { "Phone is not responding. Check the connection and try again." }, view.Warnings);
                presenter.Deactivate();
            });
        }

        [Fact]
        public void SelftestListsThePhonesSelfTestsAndTellsTheDetailedResultOfOne()
        {
            WithDraco(new[] { "draco.selftests = 3:ST_LCD_TEST:Passed, 5:ST_CAMERA_TEST:Failed" }, (draco, endpoint) =>
            {
                var model = new DracoSelftestModel(endpoint, new DataPackage(), null, PreferencesInFile.Create());

                var tests = model.ReadSelfTests();

                Assert.Equal(new[] { "3 ST_LCD_TEST", "5 ST_CAMERA_TEST" }, tests.Select(test => test.Id + " " + test.Name));
                Assert.Equal("Test failed., detailed: 01", model.ReadDetailedResult(5));
            });
        }

        [Fact]
        public void PegasusAudioInputTestRunsTheChosenLoopbackOnThePhone()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var model = new PegasusAudioInputTestModel(draco, null, null);

                model.RunLoopbackAVMicToHP();

                Assert.Equal("AvMicToHpEar", StandInPhone.Get("draco.audioloopback"));
            });
        }

        [Fact]
        public void PatternTestShowsThePatternOnlyWhileThePhoneIsInTestMode()
        {
            WithDraco(new[] { "draco.productmode = UUT" }, (draco, endpoint) =>
            {
                var reports = new Reports();
                var model = new DracoS40PatternTestModel(endpoint, new SelectedProduct(), reports);
                model.ProductAccessor.OnStateChanged(true);

                model.StartPatternTest(new Pattern(2, "All pixels WHITE"));
                Assert.Equal("White", StandInPhone.Get("draco.displaypattern"));
                Assert.Equal(ActionStatus.Succeeded, reports.Single().Status);

                StandInPhone.Set("draco.productmode", "Operational");
                model.StartPatternTest(new Pattern(0, "Chess test pattern"));
                Assert.Equal("White", StandInPhone.Get("draco.displaypattern"));
            });
        }

        [Fact]
        public void ProductDataVerifiesTheMcuSoftwareVersionAgainstTheReferenceOfTheVerifiersOwnVersion()
        {
            var folder = Path.Combine(Path.GetTempPath(), "vpl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var vpl = Path.Combine(folder, "variant.vpl");
            File.WriteAllText(vpl,
                "<VariantPackingList><FileList><File><Name>variant.dcp</Name><FileType>Dcp</FileType></File></FileList>" +
                "<VariantConfiguration><Variant><CareVerify><McuSwVersionVerifier Version=\"2\" /></CareVerify></Variant></VariantConfiguration>" +
                "</VariantPackingList>");
            File.WriteAllText(Path.Combine(folder, "variant.dcp"),
                "<Dcp><SettingsData>" +
                "<McuSwVersionVerifier Version=\"1\"><VersionString>V 09.00.01\n14-06-02\nRM-1035</VersionString></McuSwVersionVerifier>" +
                "<McuSwVersionVerifier Version=\"2\"><VersionString>V 10.01.11\n15-01-14\nRM-1035</VersionString></McuSwVersionVerifier>" +
                "</SettingsData></Dcp>");
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var productData = Nokia.Draco.ProductData.ProductData.CreateInstance(draco.GetConnection(), vpl);
                productData.Initialize();

                var result = productData.Verify("CareVerify").Single().Value;

                Assert.Equal("V 10.01.11\n15-01-14\nRM-1035", result.ReferenceData);
                Assert.True(result.Result);
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Seeds the simulated Pegasus phone and joins the Draco adaptation and the Draco device endpoint as the
        /// shell's RunInternal does.
        /// </summary>
        internal static void WithDraco(string[] keys, Action<Draco, IDeviceEndpoint<IDracoConnection>> test)
        {
            WithDraco(keys, (draco, endpoint, selectedConnection) => test(draco, endpoint));
        }

        internal static void WithDraco(string[] keys, Action<Draco, IDeviceEndpoint<IDracoConnection>, ISelectedConnection> test)
        {
            var phone = Path.GetTempFileName();
            File.WriteAllLines(phone, new[]
            {
                "device = Draco", "media = USB", "product.series = RM-1035", "product.name = Nokia 220",
                "product.code = 0421 0600", "draco.productcode = 059W8J1", "draco.imei = 356938035643809",
                "software.version = V 10.01.11\\n15-01-14\\nRM-1035",
            }.Concat(keys));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, phone);
            StandInPhone.Reset();
            try
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var dracoConnection = new DracoConnection(selectedConnection);
                dracoConnection.Initialize();
                var draco = new Draco(dracoConnection);
                draco.Initialize();
                var catalog = new FuseConnectivityToDeviceInterfaceInfoCatalogAdapter(fuseConnectivity);
                var endpoint = new DeviceEndpoint<IDracoConnection>(
                    new SelectedConnectionToPhysicalDeviceContextAdapter(selectedConnection, new[] { new DracoPhysicalDeviceImplementationFactory(catalog) }),
                    catalog,
                    new SelectedConnectionToDeviceEndpointEventsControlAdapter(selectedConnection),
                    new DracoFuseConnectionDeviceEndpointInternalFactory(),
                    // The shell's S40 ISI filter passes a phone that is no Castor composite device on to this one.
                    new PapiEndpointFilter());
                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();

                test(draco, endpoint, selectedConnection);

                selectedConnection.Connection = null;
                draco.Dispose();
                dracoConnection.Dispose();
                nccdConnectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(phone);
            }
        }

        internal sealed class Reports : List<ActionReport>, IActionReporting
        {
            public event EventHandler<ActionReportEventArgs> ReportSent
            {
                add { }
                remove { }
            }

            public void Send(ActionReport report)
            {
                lock (this)
                {
                    this.Add(report);
                }
            }
        }

        private sealed class SelectedProduct : ISelectedProduct
        {
            public event EventHandler<SelectedProductEventArgs> ProductTypeChanged
            {
                add { }
                remove { }
            }

            public string ProductType
            {
                get { return "RM-1035"; }
            }

            public string ProductName
            {
                get { return "Nokia 220"; }
            }

            public bool IsProductTypeForced
            {
                get { return false; }
            }
        }

        /// <summary>The tone generator's view, keeping the warnings it shows.</summary>
        private sealed class ToneGeneratorView : IDracoToneGeneratorView
        {
            public readonly List<string> Warnings = new List<string>();

            public string OutputModeSelectedItem { get { return "Earpiece"; } }

            public int VolumeValue { get { return 5; } }

            public int FrequencyValue { get { return 1000; } }

            public void ShowErrorDialog(string message) { this.Warnings.Add(message); }

            public void ShowWarningDialog(string message) { this.Warnings.Add(message); }

            public void SetStartButtonEnabled(bool enabled) { }

            public void SetStopButtonEnabled(bool enabled) { }

            public void SetVolumeValue(int value) { }

            public void SetFrequencyValue(int value) { }

            public void EnableControls(bool enabled) { }

            public void SetViewState(Nokia.CareSuite.PlugIns.DracoToneGenerator.ViewState viewState) { }

            public void SetViewState(Nokia.CareSuite.PlugIns.DracoToneGenerator.ViewState viewState, string warningMessage) { }

            public void AddOutputMode(string mode) { }

            public void SetOutputModeSelectedItem(string selectedItem) { }
        }

        /// <summary>The product mode of a phone in the tone generator's test mode.</summary>
        private sealed class ToneGeneratorMode : IPapiProductModeManager
        {
            public event EventHandler<PapiProductModeChangedEventArgs> ProductModeChanged
            {
                add { }
                remove { }
            }

            public PapiProductMode GetProductMode() { return PapiProductMode.ServiceToneGenerator; }

            public PapiProductMode InvalidateProductMode() { return PapiProductMode.ServiceToneGenerator; }

            public PapiProductMode SetProductMode(PapiProductMode mode) { throw new NotSupportedException(); }
        }

        internal sealed class DisplayPolicy : IDisplayPolicy
        {
            public bool CanProductInfoShowsWarningColumn()
            {
                return false;
            }
        }

        internal sealed class SoftwareStatusSource : IProductSoftwareStatus
        {
            public event EventHandler<SoftwareStatusChangedEventArgs> SoftwareStatusChanged
            {
                add { }
                remove { }
            }

            public SoftwareStatus SoftwareStatus
            {
                get { return SoftwareStatus.NotAvailable; }
            }
        }
    }
}
