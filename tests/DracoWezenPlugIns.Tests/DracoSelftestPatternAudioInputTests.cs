using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest;
using Nokia.CareSuite.PlugIns.DracoS40PatternTest;
using Nokia.CareSuite.PlugIns.DracoSelftest;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;
using static DracoWezenPlugIns.Tests.DracoPlugInsTests;

namespace DracoWezenPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DracoSelftestPatternAudioInputTests
    {
        [Fact]
        public void SelftestRunsTheChosenTestsOnThePhoneAndReportsTheRunFailedWhenOneFails()
        {
            WithDraco(new[] { "draco.productmode = LocalPP", "draco.selftests = 3:ST_LCD_TEST:Passed, 5:ST_CAMERA_TEST:Failed, 7:ST_SIM_TEST:Passed" }, (draco, endpoint) =>
            {
                var reports = new Reports();
                var model = new DracoSelftestModel(endpoint, new DataPackage(), reports, PreferencesInFile.Create());
                var tests = model.ReadSelfTests();
                tests[0].ShouldExecuteNow = tests[1].ShouldExecuteNow = true;
                using (var ready = new ManualResetEvent(false))
                {
                    model.TestStatusChanged += (sender, e) => { if (e.IsReady) ready.Set(); };

                    model.RunTests(tests);

                    Assert.True(ready.WaitOne(TimeSpan.FromSeconds(20)));
                }

                Assert.Equal(new[] { "Passed", "Test failed.", string.Empty }, tests.Select(test => test.Result));
                Assert.Equal("Failed", reports.Single().Text);
            });
        }

        [Fact]
        public void SelftestTakesThePhoneAsReadyOnlyInLocalMode()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var model = new DracoSelftestModel(endpoint, new DataPackage(), null, PreferencesInFile.Create());
                Assert.False(model.IsProductInLocalMode());

                StandInPhone.Set("draco.productmode", "LocalPP");
                Assert.True(model.IsProductInLocalMode());
            });
        }

        [Fact]
        public void PatternTestOfAnOlderPhoneShowsThePatternThroughItsDisplayPanel()
        {
            WithDraco(new[] { "draco.productmode = UUT" }, (draco, endpoint) =>
            {
                var reports = new Reports();
                var model = new DracoS40PatternTestModel(endpoint, new OlderProduct(), reports);
                model.ProductAccessor.OnStateChanged(true);

                model.StartPatternTest(new Pattern(10, "All pixels RED"));

                Assert.Equal("10", StandInPhone.Get("draco.displaypattern"));
                Assert.Equal(ActionStatus.Succeeded, reports.Single().Status);
            });
        }

        [Fact]
        public void PatternTestOfAnOlderPhoneIsAvailableInTestModeOnly()
        {
            WithDraco(new[] { "draco.productmode = LocalPP" }, (draco, endpoint) =>
            {
                var model = new DracoS40PatternTestModel(endpoint, new OlderProduct(), new Reports());
                var states = new List<AvailabilityState>();
                model.TestingAvailabilityChanged += (sender, e) => states.Add(e.AvailabilityState);

                model.Activate();
                StandInPhone.Set("draco.productmode", "UUT");
                model.ProductAccessor.OnStateChanged(true);
                model.Deactivate();

                Assert.Equal(new List<AvailabilityState> { AvailabilityState.Test, AvailabilityState.Ok }, states);
            });
        }

        [Fact]
        public void PatternTestStartsNoPatternUntilOneIsChosen()
        {
            WithDraco(new[] { "draco.productmode = UUT" }, (draco, endpoint) =>
            {
                var reports = new Reports();
                using (var form = new System.Windows.Forms.Form())
                using (var view = new DracoS40PatternTestView(endpoint, new OlderProduct(), reports))
                {
                    form.Controls.Add(view);
                    form.Show();
                    ((IActivatable)view).Activate();

                    Assert.NotEmpty(((System.Windows.Forms.ListBox)view.Controls.Find("patternTestControl", true).Single()).Items);
                    Assert.Null(StandInPhone.Get("draco.displaypattern"));
                    Assert.Empty(reports);
                    ((IActivatable)view).Deactivate();
                }
            });
        }

        [Fact]
        public void PatternListDrawsItemsThatHaveNoDisplayMember()
        {
            using (var form = new System.Windows.Forms.Form())
            using (var list = new FlickerFreeListBox())
            using (var bitmap = new System.Drawing.Bitmap(300, 147))
            {
                form.Controls.Add(list);
                form.Show();
                list.Items.Add("All pixels RED");

                list.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 300, 147));
            }
        }

        [Fact]
        public void AudioInputTestAsksForTestModeUntilThePhoneIsInIt()
        {
            WithDraco(new string[0], (draco, endpoint) =>
            {
                var view = new AudioInputView();
                var model = new DracoAudioInputTestModel(endpoint, view);

                model.Activate();
                Assert.True(view.WarningVisible);
                Assert.Contains("not in ENGINEERING MODE", view.WarningText);

                model.Deactivate();
                StandInPhone.Set("draco.productmode", "UUT");
                model.Activate();
                Assert.False(view.WarningVisible);
            });
        }

        [Fact]
        public void AudioInputTestStartedOnAPhoneThatStopsAnsweringShowsTheFailure()
        {
            WithDraco(new[] { "draco.productmode = UUT" }, (draco, endpoint) =>
            {
                var view = new AudioInputView();
                var model = new DracoAudioInputTestModel(endpoint, view);
                model.Activate();
                StandInPhone.Set("device", string.Empty);

                model.OnStartButtonClicked();

                Assert.True(view.WarningVisible);
                Assert.Equal("Phone is not responding. Check the connection and try again.", view.WarningText);
            });
        }

        /// <summary>An RM-639, one of the products whose display the pattern test drives through its panel.</summary>
        private sealed class OlderProduct : ISelectedProduct
        {
            public event EventHandler<SelectedProductEventArgs> ProductTypeChanged
            {
                add { }
                remove { }
            }

            public string ProductType
            {
                get { return "RM-639"; }
            }

            public string ProductName
            {
                get { return "Draco RM-639"; }
            }

            public bool IsProductTypeForced
            {
                get { return false; }
            }
        }

        private sealed class AudioInputView : IDracoAudioInputTestView
        {
            public bool WarningVisible { get; private set; }

            public string WarningText { get; private set; }

            public void SetWarningVisible(bool visible)
            {
                this.WarningVisible = visible;
            }

            public void SetWarningText(string text)
            {
                this.WarningText = text;
            }

            public MicrophoneLoopback SelectedMicrophone()
            {
                return MicrophoneLoopback.PhoneInAvOut;
            }

            public void SetPlugInName(string name)
            {
            }

            public void SetOverviewText(string text)
            {
            }

            public void SetHeaderText(string text)
            {
            }

            public void SetInfoText(string text)
            {
            }

            public void EnableControls(bool enabled)
            {
            }

            public void EnableStartButton(bool enabled)
            {
            }

            public void EnableStopButton(bool enabled)
            {
            }
        }
    }
}
