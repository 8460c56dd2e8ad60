namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.AudioVisual;
    using Nokia.ProductApi.Framework;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    /// <summary>
    /// Product accessor implementation intended to retrieve product information (Papi level).
    /// </summary>
    public sealed class ProductAccessor : IProductAccessor
    {
        /// <summary>
        /// The papi instance.
        /// </summary>
        private readonly IPapi papi;

        /// <summary>
        /// The product displays.
        /// </summary>
        private ICollection<ProductDisplayInfo> productDisplays;

        /// <summary>
        /// The display pattern collection.
        /// </summary>
        private ICollection<Pattern> displayPatterns;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductAccessor" /> class.
        /// </summary>
        /// <param name="papi">
        /// Concrete implemented product layer interface.
        /// </param>
        public ProductAccessor(IPapi papi)
        {
            this.papi = papi;
            // The accessor subscribes at construction and never unsubscribes, so it lives as long
            // as the papi keeps raising events.
            this.papi.StateChanged += this.HandlePapiStateChanged;
        }

        /// <summary>
        /// Occurs when product state changes.
        /// </summary>
        public event EventHandler<PapiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets display pattern collection.
        /// </summary>
        public static ICollection<Pattern> DefaultDisplayPatterns
        {
            get
            {
                // A new read-only list is built on every read, so callers cannot change the
                // defaults. The Ids are the values later passed to Show.
                var defaultDisplayPatterns = new List<Pattern>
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

                return defaultDisplayPatterns.AsReadOnly();            
            }
        }

        /// <summary>
        /// Gets product type.
        /// </summary>
        public string ProductType
        {
            get
            {
                // The detection information is cast to IProductDetectionInformation3; a product
                // that lacks that interface makes this throw InvalidCastException.
                return
                    ((IProductDetectionInformation3)
                        this.papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation).Type;
            }
        }

        /// <summary>
        /// Gets display pattern collection.
        /// </summary>
        public ICollection<Pattern> DisplayPatterns
        {
            get
            {
                // This value is cached lazily until Reset clears it.
                return this.displayPatterns ?? (this.displayPatterns = ReadDisplayPatterns());
            }
        }

        /// <summary>
        /// Gets the list of product displays.
        /// </summary>
        public ICollection<ProductDisplayInfo> Displays
        {
            get
            {
                return this.productDisplays ?? (this.productDisplays = ReadDisplayInformation());
            }
        }

        /// <summary>
        /// Read Display information.
        /// </summary>
        /// <returns>Display information.</returns>
        public static ICollection<ProductDisplayInfo> ReadDisplayInformation()
        {
            IList<ProductDisplayInfo> displays = new List<ProductDisplayInfo>();
            // One display, with Id 1, is always reported; display ids start at 1, which matches
            // the stop loop and the model's default id.
            displays.Add(new ProductDisplayInfo(1, 240, 400));
            return displays;
        }

        /// <summary>
        /// Re sets product information.
        /// </summary>
        public void Reset()
        {
            this.displayPatterns = null;
            this.productDisplays = null;
        }

        /// <summary>
        /// Starts the pattern test.
        /// </summary>
        /// <param name="pattern">The display pattern.</param>
        /// <param name="displayId">The display identifier.</param>
        public void StartPatternTest(Pattern pattern, int displayId)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            // Id 0 is allowed here; only negative ids are rejected.
            if (pattern.Id < 0)
            {
                throw new ArgumentException("Negative display test pattern id", "pattern");
            }

            // Display numbers start at 1, so zero and negative values are rejected.
            if (displayId <= 0)
            {
                throw new ArgumentException("Invalid display id. Should be positive value.", "displayId");
            }

            var papiProduct = (IProduct5)this.papi.GetProduct();
            var visualTests = (IVisualTests7)papiProduct.AudioVisual.VisualTests;
            var patternTest = ((IVisualTests6)visualTests).DisplayPatterns;
            var lightControl = (ILightControl2)visualTests.LightControl;
            var lightControlValues = lightControl.CreateLightControlValues();
            // The light values are cleared so that only the display backlight setting is sent.
            lightControlValues.Clear();
            lightControlValues.Add("DISPLAY", 10000);

            // COM failures are wrapped in PapiException so that the presenter shows them as
            // warnings instead of letting them crash the tab.
            try
            {
                lightControl.SetLights(lightControlValues);
            }
            catch (COMException error)
            {
                throw new PapiException(error.Message, error.ErrorCode, error);
            }

            var type = ReadServerType();

            // ReadServerType always returns Unknown, so in practice the type always comes from
            // whether SOS is supported.
            if (type == EnumDisplayPatternType.DisplayPatternTypeUnknown)
            {
                type = papiProduct.ProductInformation.ProductDetection.ProductDetectionInformation.IsSosSupported
                           ? EnumDisplayPatternType.DisplayPatternTypeSos
                           : EnumDisplayPatternType.DisplayPatternTypeNokia;
            }

            patternTest.TestType = type;

            // Any pattern still shown on any display is stopped before DisplayNumber is set to the
            // target, because the stop loop itself changes DisplayNumber.
            this.StopPatternTestOnAllDisplays(patternTest);

            patternTest.DisplayNumber = displayId;

            try
            {
                // Start must run before Show; both failures are wrapped the same way.
                patternTest.Start();
                patternTest.Show(pattern.Id);
            }
            catch (COMException error)
            {
                throw new PapiException(error.Message, error.ErrorCode, error);
            }
        }

        /// <summary>
        /// Reads the server type.
        /// </summary>
        /// <returns>The <see cref="EnumDisplayPatternType"/> pattern type.</returns>
        private static EnumDisplayPatternType ReadServerType()
        {
            return EnumDisplayPatternType.DisplayPatternTypeUnknown;
        }

        /// <summary>
        /// Reads the display patterns.
        /// </summary>
        /// <returns>The pattern.</returns>
        private static ICollection<Pattern> ReadDisplayPatterns()
        {
            return DefaultDisplayPatterns;
        }

        /// <summary>
        /// Handles the Papi State Changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The Papi event data.</param>
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnStateChanged(e);
        }

        /// <summary>
        ///  Call double-checked to call other subscribers about change.
        /// </summary>
        /// <param name="args">Class derived from EventArg containing data about changed property.</param>
        private void OnStateChanged(PapiStateChangedEventArgs args)
        {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<PapiStateChangedEventArgs> changed = this.StateChanged;
            if (changed != null)
            {
                changed(this, args);
            }
        }

        /// <summary>
        /// Stop pattern test on all displays.
        /// </summary>
        /// <param name="pattern">Pattern tests settings interface.</param>
        private void StopPatternTestOnAllDisplays(IDisplayPatterns pattern)
        {
            var displayCount = this.Displays.Count;

            // Display numbers run from 1 to the count, inclusive.
            for (var id = 1; id <= displayCount; id++)
            {
                pattern.DisplayNumber = id;

                // Stop throws for a display that shows no pattern, so the error is ignored for
                // each display and the loop goes on.
                try
                {
                    pattern.Stop();
                }
                catch (COMException)
                {
                    // Since we can't guarantee that all of the displays have patterns showing,
                    // this assumption will produce COMException for those displays without 
                    // pattern showing. To get around this, I am just catching this COMException
                    // and not doing anything.
                }
            }
        }

        /// <summary>
        /// Interface wrapper for reading configuration nodes from PAPI.
        /// </summary>
        /// <param name="xpath">XPath expression.</param>
        /// <returns>Nodes containing document's data.</returns>
        private delegate TaConfigurationNodes ReadNodes(string xpath);
    }
}
