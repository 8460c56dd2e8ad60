/*
 * Stands between the model and the phone for display tests. From the selected product type it
 * decides whether the device is on the old list, returns the matching pattern set, and starts or
 * stops patterns through raw ISI messages or through the DisplayTest service. OnStateChanged runs
 * on every endpoint change and when the model activates. It releases any previous session, opens
 * the one that fits the product when the endpoint is ready, and then raises StateChanged.
 * IsOldProduct caches the old-product flag that StartPatternTest and StopPatternTest read, so it
 * must run after a product change before a test is started.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Draco.Quasar.DeviceTests.DisplayTests;
    using Nokia.Fuse.Messages;
    using Nokia.Draco;
    using System.Globalization;

    using IDracoConnection = Nokia.Draco.Connectivity.IDracoConnection;

    internal sealed class ProductAccessor : IProductAccessor
    {
        /// <summary>
        /// Cache for Displays. Null means not yet read, and Reset sets it back to null.
        /// </summary>
        private ICollection<ProductDisplayInfo> productDisplays;

        private IDeviceEndpoint<IDracoConnection> draco;
        private ISelectedProduct selectedProduct;

        /// <summary>
        /// At most one of these two sessions is open at a time, because OnStateChanged releases
        /// both and then creates only the one that fits the product.
        /// </summary>
        private IDracoIsiMessaging dracoMessaging;
        private IDisplayTest displayTest;
        /// <summary>
        /// The last result of IsOldProduct. Start and Stop rely on it instead of checking the
        /// product again.
        /// </summary>
        private bool oldDevices;

        public ProductAccessor(IDeviceEndpoint<IDracoConnection> draco, ISelectedProduct selectedProduct)
        {
            this.draco = draco;
            // Subscribed for the lifetime of the accessor, so session setup follows every endpoint
            // change regardless of the model's own subscription.
            this.draco.Changed += this.HandleDracoStateChanged;

            this.selectedProduct = selectedProduct;
        }

        public event EventHandler<ProductStateEventArgs> StateChanged;

        public static ICollection<Pattern> DefaultDisplayPatterns
        {
            get
            {
                // A new read-only list is built on every access. These Ids are converted to
                // DisplayTestPattern values in StartPatternTest.
                var displayPatterns = new List<Pattern>
                                      {
                                          new Pattern(0, "Chess test pattern"),
                                          new Pattern(1, "Test Pattern for Contrast adjust"),
                                          new Pattern(2, "All pixels WHITE"),
                                          new Pattern(3, "All pixels BLACK"),
                                          new Pattern(4, "Contrast test pattern")
                                      };

                return displayPatterns.AsReadOnly();
            }
        }

        public static ICollection<Pattern> OldDisplayPatterns
        {
            get
            {
                // These Ids are sent as the pattern byte of the old panel message, so they differ
                // from the default set. For example, Id 3 is the chess pattern here but all black
                // in the default set.
                var displayPatterns = new List<Pattern>
                                      {
                                          new Pattern(8, "All pixels on"),
                                          new Pattern(7, "All pixels off"),
                                          new Pattern(3, "Chess test pattern"),
                                          new Pattern(4, "Inverse chess test pattern"),
                                          new Pattern(6, "Contrast test pattern"),
                                          new Pattern(10, "All pixels RED"),
                                          new Pattern(11, "All pixels GREEN"),
                                          new Pattern(12, "All pixels BLUE"),
                                          new Pattern(15, "Test Pattern for Contrast adjust")
                                      };

                return displayPatterns.AsReadOnly();
            }
        }

        public string ProductType
        {
            get
            {
                return this.selectedProduct.ProductType;
            }
        }

        public ICollection<ProductDisplayInfo> Displays
        {
            get
            {
                // Read once on first access and cached until Reset.
                return this.productDisplays
                       ?? (this.productDisplays = ReadDisplayInformation());
            }
        }

        public static ICollection<ProductDisplayInfo> ReadDisplayInformation()
        {
            IList<ProductDisplayInfo> displayConfigurations = new List<ProductDisplayInfo>();
            // Always a single display with Id 1 and dimensions 240 by 400, whatever device is
            // connected.
            displayConfigurations.Add(new ProductDisplayInfo(1, 240, 400));

            return displayConfigurations;          
        }

        public void Reset()
        {
            this.productDisplays = null;
        }

        public ICollection<Pattern> ReadDisplayPatterns()
        {
            if (this.IsOldProduct())
            {
                return OldDisplayPatterns;
            }

            return DefaultDisplayPatterns;
        }

        public bool IsOldProduct()
        {
            // A null or empty product type never counts as old. Each call rewrites the cached
            // flag, so switching to an unlisted product sets it back to false.
            if (!string.IsNullOrEmpty(this.selectedProduct.ProductType) &&
                OldS40DevicesList.Devices.Any(
                    s => s.Equals(selectedProduct.ProductType, StringComparison.OrdinalIgnoreCase)))
            {
                this.oldDevices = true;
            }
            else
            {
                this.oldDevices = false;
            }

            return this.oldDevices;
        }

        public void StartPatternTest(Pattern pattern, int displayId)
        {
            // Uses the flag from the last IsOldProduct call rather than checking the product
            // again.
            if (this.oldDevices)
            {
                this.StartOldPatternTest(pattern.Id, displayId);
            }
            else
            {
                DisplayTestPattern displayPattern;
                // The Id is written as an invariant decimal string and parsed back as a
                // DisplayTestPattern, giving the member with the same numeric value. Chess is used
                // only when parsing fails. displayId is not used on this path, which always
                // targets the main display.
                if (
                    !Enum.TryParse(
                        pattern.Id.ToString(CultureInfo.InvariantCulture),
                        out displayPattern))
                {
                    displayPattern = DisplayTestPattern.Chess;
                }

                this.StartNewPatternTest(displayPattern);
            }
        }

        public void StopPatternTest(int displayId)
        {
            // The old path needs an open messaging session. Without one, control falls to the
            // DisplayTest branch, and if neither session exists nothing is sent. A failure of the
            // old stop is rethrown as DisplayTestException carrying only the original message.
            if (this.oldDevices && this.dracoMessaging != null)
            {
                try
                {
                    PanelDisplayTest(this.dracoMessaging, PanelAction.Stop, displayId);
                }
                catch (Exception exception)
                {
                    throw new DisplayTestException(exception.Message);
                }
            }
            else if (this.displayTest != null)
            {
                this.displayTest.StopDisplayTest();
            }
        }

        public void OnStateChanged(bool ready)
        {
            // Existing sessions are released and cleared before anything new is created, so a
            // not-ready change leaves both fields null.
            if (this.dracoMessaging != null)
            {
                this.dracoMessaging.Release();
                this.dracoMessaging = null;
            }

            if (this.displayTest != null)
            {
                this.displayTest.Release();
                this.displayTest = null;
            }

            if (ready)
            {
                // IsOldProduct refreshes the cached flag here, so the session type and later Start
                // and Stop calls agree. If Initialize throws, the new field stays set and
                // StateChanged is not raised.
                if (this.IsOldProduct())
                {
                    this.dracoMessaging = DracoIsiMessaging.CreateInstance(this.draco.GetEndpoint());
                    this.dracoMessaging.Initialize();
                }
                else
                {
                    IDracoConnection draconnection = this.draco.GetEndpoint();
                    this.displayTest = DisplayTest.CreateInstance(draconnection);
                    this.displayTest.Initialize();
                }
            }

            if (this.StateChanged != null)
            {
                // Raised after the sessions are rebuilt, so handlers that start a test find the
                // right session in place.
                this.StateChanged(this, new ProductStateEventArgs(ready));
            }
        }

        /// <summary>
        /// Sends one panel request and waits up to five seconds for the reply. The payload is the
        /// action, the display Id and three zero bytes. DisplaySet then adds five more bytes with
        /// the pattern in the fourth; other actions add a single zero byte. So Stop and Start send
        /// six data bytes and DisplaySet sends ten. In the default unchecked context the byte casts
        /// keep only the low eight bits of displayId and displayPattern.
        /// </summary>
        private static void PanelDisplayTest(
            IDracoIsiMessaging dracoMessaging,
            PanelAction action,
            int displayId,
            int displayPattern = 0)
        {
            var isiMessage = new IsiMessage();
            isiMessage.Resource = 0x0E;
            isiMessage.MessageId = 0x8A;

            var data  = new List<byte>
                      {
                          (byte)action,
                          (byte)displayId,
                          0x00,
                          0x00,
                          0x00
                      };

            // Example: DisplaySet on display 1 with pattern 6 gives the action byte, then 1, 0, 0,
            // 0, 1, 0, 4, 6 and 0x64.
            if (action == PanelAction.DisplaySet)
            {
                data.Add(0x01); 
                data.Add(0x00);
                data.Add(0x04);
                data.Add((byte)displayPattern);
                data.Add(0x64);
            }
            else
            {
                data.Add(0x00);
            }

            isiMessage.IsiData = data.ToArray();

            var response =
                dracoMessaging.SendAndReceive(isiMessage, TimeSpan.FromSeconds(5));

            // The reply is accepted only when its message Id is 0x8B and its first data byte is
            // zero. Anything else throws InvalidResponseException, whose message shows that byte
            // and both messages as hex bytes joined by commas.
            if (response[IsiMessage.MessageIdIndex] != 0x8B
                || response[IsiMessage.MessageIdIndex] == 0x8B
                && response[IsiMessage.FirstDataByteIndex] != 0x00)
            {
                throw new InvalidResponseException(
                                        string.Format(
                                            CultureInfo.InvariantCulture,
                                            "Invalid response from device, device responded: {0}" +
                                            "{1}Request: {2}{3}Response: {4}",
                                            response[IsiMessage.FirstDataByteIndex].ToString(CultureInfo.InvariantCulture),
                                            Environment.NewLine,
                                            BitConverter.ToString(isiMessage.Contents).Replace("-", ","),
                                            Environment.NewLine,
                                            BitConverter.ToString(response.Contents).Replace("-", ",")));
            }                
        }

        private void StartNewPatternTest(DisplayTestPattern displayPattern)
        {
            // Without an open DisplayTest session this returns without doing anything. A running
            // test is stopped first so the new pattern replaces it.
            if (this.displayTest != null)
            {
                this.displayTest.StopDisplayTest();
                this.displayTest.StartDisplayTest(displayPattern, DisplayType.Main);
            }
        }

        private void StartOldPatternTest(int displayPattern, int displayId)
        {
            try
            {
                // Stop, start and set are sent in that order. A bad response to the opening stop
                // is tolerated, but any other exception from it aborts the sequence.
                try
                {
                    PanelDisplayTest(this.dracoMessaging, PanelAction.Stop, displayId);
                }
                catch (InvalidResponseException)
                {
                    // continue, prev. patterns that were not ended correctly getting the devices
                    // in a bit divergent state of sort. 
                    // What we however want to do is to send stop and start, but also ignore if
                    // a bad response is received.
                }

                PanelDisplayTest(this.dracoMessaging, PanelAction.Start, displayId);
                PanelDisplayTest(
                     this.dracoMessaging, PanelAction.DisplaySet, displayId, displayPattern);
            }
            catch (Exception exception)
            {
                // Every failure, including a missing messaging session, is rethrown as
                // DisplayTestException with only the original message, which the presenter shows
                // as a warning.
                throw new DisplayTestException(exception.Message);
            }
        }

        private void HandleDracoStateChanged(
            object sender,
            DeviceEndpointEventArgs<IDracoConnection> e)
        {
            // Forwards endpoint readiness so sessions are rebuilt on every connect and disconnect.
            this.OnStateChanged(e.IsEndpointReady);
        }
    }
}
