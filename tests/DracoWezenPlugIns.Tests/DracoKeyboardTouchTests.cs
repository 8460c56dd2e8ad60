using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DracoKeyboardTest;
using Nokia.CareSuite.PlugIns.DracoTouchDisplayTest;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Xunit;

namespace DracoWezenPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DracoKeyboardTouchTests
    {
        // The second row tells the comma key from the dot key.
        [Theory]
        [InlineData("draco.keys = 0031:1, E005:3", "1", KeyStates.Pressed, "SEND", KeyStates.PressedAndReleased)]
        [InlineData("draco.keys = 002C:3, 002E:1", ",", KeyStates.PressedAndReleased, ".", KeyStates.Pressed)]
        public void KeyboardTestListsThePhonesKeysWithTheirStates(string keys, string firstKey, KeyStates firstState, string secondKey, KeyStates secondState)
        {
            DracoPlugInsTests.WithDraco(new[] { "draco.productmode = UUT", keys }, (draco, endpoint) =>
            {
                var view = new KeyboardView();
                var model = new DracoKeyboardTestModel(endpoint, view);

                model.Activate();
                Until(() => view.Keys.Count == 2);

                Assert.Equal(firstState, view.Keys[firstKey]);
                Assert.Equal(secondState, view.Keys[secondKey]);
                Assert.False(view.OverviewWarningVisible);
                Stop(model);
            });
        }

        [Fact]
        public void KeyboardTestWarnsOutsideTestModeAndAddsAKeysLaterStateToItsRow()
        {
            DracoPlugInsTests.WithDraco(new[] { "draco.keys = 0031:1" }, (draco, endpoint) =>
            {
                var view = new KeyboardView();
                var model = new DracoKeyboardTestModel(endpoint, view);

                model.Activate();
                Until(() => view.Keys.Count == 1);
                StandInPhone.Set("draco.keys", "0031:2");
                Until(() => view.Keys["1"] == KeyStates.PressedAndReleased);

                Assert.True(view.OverviewWarningVisible);
                Stop(model);
            });
        }

        [Fact]
        public void TouchDisplayTestShowsThePhonesTouchesOnTheScreenOfItsProduct()
        {
            DracoPlugInsTests.WithDraco(new[] { "draco.touches = 10901:7132:0, 33408:31968:1, 55915:56804:1, 55915:56804:2" }, (draco, endpoint) =>
            {
                var view = new TouchView();
                var presenter = new DracoTouchDisplayTestPresenter(view, new DracoTouchDisplayTestModel(endpoint, new DataPackage(), new Product("RM-639")));

                presenter.Activate();
                Until(() => view.Touches.Count == 3);
                presenter.Deactivate();
                // The watcher stops on its thread and then releases the messaging, which the next phone must not share.
                Until(() => StandInPhone.Get("draco.touchtest") == "off");
                Thread.Sleep(200);

                Assert.Equal(new[] { new Point(20, 20), new Point(120, 160), new Point(220, 300) }, view.Touches);
                Assert.Equal(new Size(240, 320), view.Size);
                Assert.False(view.OverviewWarningVisible);
            });
        }

        [Fact]
        public void TouchDisplayTestWarnsForAPhoneWithoutTouchPad()
        {
            DracoPlugInsTests.WithDraco(new string[0], (draco, endpoint) =>
            {
                var view = new TouchView();
                var presenter = new DracoTouchDisplayTestPresenter(view, new DracoTouchDisplayTestModel(endpoint, new DataPackage(), new Product("RM-639")));

                presenter.Activate();
                Until(() => view.OverviewWarningVisible);
                presenter.Deactivate();

                Assert.False(view.TouchDisplayVisible);
                Assert.Equal(Nokia.CareSuite.PlugIns.DracoTouchDisplayTest.Properties.Resources.TouchpadTestFailedMessage, view.OverviewWarningText);
            });
        }

        private static void Stop(DracoKeyboardTestModel model)
        {
            model.Deactivate();
            // The watcher stops on its thread and then releases the messaging, which the next phone must not share.
            Until(() => !model.KeyboardWatcher.HasStarted && !model.KeyboardWatcher.StopRequested);
        }

        private static void Until(System.Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "Timed out.");
                Thread.Sleep(20);
            }
        }

        private sealed class KeyboardView : IDracoKeyboardTestView, IPressedKeysView
        {
            public readonly Dictionary<string, KeyStates> Keys = new Dictionary<string, KeyStates>();

            public KeyboardView()
            {
                this.PressedKeys = new KeyInfoCollection(this);
            }

            public bool OverviewWarningVisible { get; set; }

            public IKeyInfoCollection PressedKeys { get; private set; }

            public int Count
            {
                get { return this.Keys.Count; }
            }

            public void AdjustPressedKeys()
            {
            }

            public void ScrollToSelectedPressedKey()
            {
            }

            public void SelectPressedKey(KeyInfo keyInfo)
            {
            }

            public void Add(KeyInfo item)
            {
                this.Keys.Add(item.Name, item.States);
            }

            public void Clear()
            {
                this.Keys.Clear();
            }

            public void Update(KeyInfo keyInfo)
            {
                this.Keys[keyInfo.Name] = keyInfo.States;
            }
        }

        private sealed class TouchView : IDracoTouchDisplayTestView
        {
            public readonly List<Point> Touches = new List<Point>();

            public Size Size { get; private set; }

            public bool OverviewWarningVisible { get; set; }

            public string OverviewWarningText { get; set; }

            public bool TouchDisplayVisible { get; set; }

            public void SetTouchScreenSizeView(int width, int height)
            {
                this.Size = new Size(width, height);
            }

            public void WriteCoordinates(int x, int y)
            {
                this.Touches.Add(new Point(x, y));
            }

            public void ClearTouchDisplay()
            {
            }
        }

        private sealed class Product : ISelectedProduct
        {
            public Product(string productType)
            {
                this.ProductType = productType;
            }

            public event EventHandler<SelectedProductEventArgs> ProductTypeChanged
            {
                add { }
                remove { }
            }

            public string ProductType { get; private set; }

            public string ProductName
            {
                get { return null; }
            }

            public bool IsProductTypeForced
            {
                get { return false; }
            }
        }
    }
}
