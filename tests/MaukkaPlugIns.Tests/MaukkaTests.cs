using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.MaukkaAudioInputTest;
using Nokia.CareSuite.PlugIns.MaukkaCameraTest;
using Nokia.CareSuite.PlugIns.MaukkaLightTest;
using Nokia.CareSuite.PlugIns.MaukkaMemoryCardTest;
using Nokia.CareSuite.PlugIns.MaukkaSimTest;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace MaukkaPlugIns.Tests
{
    public class MaukkaTests
    {
        [Fact]
        public void LightTestSwitchesTheTorchlightOfTheSirrahPhone()
        {
            WithSirrahPhone(new string[0], sirrahAt =>
            {
                var model = new MaukkaLightTestModel(sirrahAt, new MaukkaLightTestView(sirrahAt));

                Assert.Equal(Nokia.CareSuite.PlugIns.MaukkaLightTest.MaukkaTestStatus.Ok, model.SetLightState(10, 1));
                Assert.Equal("1", StandInPhone.Get("maukka.light.10"));
            });
        }

        [Fact]
        public void MemoryCardTestFindsTheCardAndPassesTheFunctionalTest()
        {
            WithSirrahPhone(new[] { "maukka.memorycard = present" }, sirrahAt =>
            {
                var view = new RecordingMemoryCardView();
                var model = new MaukkaMemoryCardTestModel(sirrahAt, view);

                model.OnRunTest();

                Assert.Equal("Detected", view.CardPresence);
                Assert.Equal("Passed", view.FunctionalTest);
            });
        }

        [Fact]
        public void SimTestFindsTheSimCardsOfTheSirrahPhone()
        {
            WithSirrahPhone(new[] { "maukka.sim = 2" }, sirrahAt =>
            {
                var model = new MaukkaSimTestModel(sirrahAt, new MaukkaSimTestView(sirrahAt));

                Assert.Equal(MaukkaSimStatus.Sim2Found, model.ReadSimStatus());
            });
        }

        [Fact]
        public void CameraTestShowsTheIlluminationsRelativeToTheReference()
        {
            WithSirrahPhone(new[] { "maukka.camera = 40,60,80,100,200" }, sirrahAt =>
            {
                var model = new MaukkaCameraTestModel(sirrahAt, new MaukkaCameraTestView(sirrahAt));

                Assert.Equal(
                    new[] { "E1 40 20%", "E2 60 30%", "E3 80 40%", "E4 100 50%", "C 200 100%" },
                    model.ReadIlluminations().Select(row => string.Join(" ", row.Select(value => value.Trim()))));
            });
        }

        [Fact]
        public void AudioInputTestLoopsTheHeadsetToTheEarpieceWithTheEarphoneIn()
        {
            WithSirrahPhone(new[] { "maukka.earphone = 1" }, sirrahAt =>
            {
                var model = new MaukkaAudioInputTestModel(sirrahAt, new MaukkaAudioInputTestView(sirrahAt));

                Assert.Equal(MaukkaEarphoneStatus.EarphoneIn, model.ReadEarphoneStatus());
                Assert.Equal(Nokia.CareSuite.PlugIns.MaukkaAudioInputTest.MaukkaTestStatus.Ok, model.SetLoopback(MaukkaAudioLoop.HeadsetInEarOut));
                Assert.Equal("2", StandInPhone.Get("maukka.audioloop"));
            });
        }

        [Fact]
        public void AudioInputTestTurnsTheLoopbackOffAndWarnsWithoutAHeadset()
        {
            WithSirrahPhone(new[] { "maukka.earphone = 0", "maukka.audioloop = 2" }, sirrahAt =>
            {
                using (var form = new Form())
                using (var view = new MaukkaAudioInputTestView(sirrahAt))
                {
                    form.Controls.Add(view);
                    form.Show();
                    view.Activate();

                    ((RadioButton)view.Controls.Find("radioButton2", true).Single()).Checked = true;

                    Assert.Equal("0", StandInPhone.Get("maukka.audioloop"));
                    var overview = (PlugInOverview)view.Controls.Find("plugInOverview1", true).Single();
                    Assert.True(overview.WarningVisible);
                    Assert.Equal("Headset not connected.", overview.NoteText);
                    view.Deactivate();
                }
            });
        }

        /// <summary>
        /// Runs the action with a simulated Sirrah phone on its AT endpoint, selected as the shell
        /// joins it, and the Sirrah AT adaptation on it.
        /// </summary>
        private static void WithSirrahPhone(string[] keys, Action<SirrahAt> action)
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "device = Sirrah", "media = USB", "port = USB1&2", "product.name = Nokia 130", "product.code = 0421 069A" }.Concat(keys));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                using (var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter()))
                {
                    maukkaConnectivity.Initialize();
                    var selectedConnection = new SelectedConnection();
                    using (var sirrahAt = new SirrahAt(selectedConnection, new DataPackage()))
                    {
                        sirrahAt.Initialize();
                        selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();
                        action(sirrahAt);
                        selectedConnection.Connection = null;
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        private sealed class RecordingMemoryCardView : IMaukkaMemoryCardTestView
        {
            public string CardPresence { get; private set; }

            public string FunctionalTest { get; private set; }

            public void SetCardPresence(string text, Color color) { this.CardPresence = text; }

            public void SetFunctionalTest(string text, Color color) { this.FunctionalTest = text; }

            public void SetPlugInName(string name) { }

            public void SetOverviewText(string text) { }

            public void SetHeaderText(string text) { }

            public void SetWarningVisible(bool visible) { }

            public void SetWarningText(string text) { }

            public void EnableControls(bool enabled) { }
        }
    }
}
