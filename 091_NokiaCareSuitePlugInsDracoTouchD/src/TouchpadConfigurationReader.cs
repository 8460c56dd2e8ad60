/*
 * Builds the touchpad settings for the selected product. A product type found in the table from
 * S40TouchpadSettingsFactory returns that preset entry. Otherwise the VPL file of the current data
 * package is parsed, and its first TouchpadConfiguration element is read into shift-based
 * settings. Failures are reported through ErrorOccured via Utilities.TryHandleEvent and give null,
 * so callers must handle a null result.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.VariantPackage;

    /// <summary>
    /// Reader of the touchpad parameters from the VPL file.
    /// </summary>
    internal class TouchpadConfigurationReader
    {
        private readonly IDataPackage dataPackage;
        private readonly ISelectedProduct selectedProduct;
        /// <summary>
        /// Keyed by product type and filled once in the constructor, so every CreateSettings call
        /// on this reader looks up the same table.
        /// </summary>
        private readonly Dictionary<string, TouchpadSettings> touchpadParametersForS40;
        /// <summary>
        /// Squared length of a 1920 x 1080 diagonal (3,686,400 + 1,166,400 = 4,852,800); a
        /// configured resolution whose squared diagonal exceeds this value is rejected.
        /// </summary>
        private readonly double maxSquareDiagonal = Math.Pow(1920, 2) + Math.Pow(1080, 2);

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadConfigurationReader" /> class.
        /// </summary>
        /// <param name="draco">The Draco.</param>
        /// <param name="dataPackage">The data package.</param>
        /// <param name="selectedProduct">The selected product.</param>
        public TouchpadConfigurationReader(IDeviceEndpoint<IDracoConnection> draco, IDataPackage dataPackage, ISelectedProduct selectedProduct)
        {
            this.Draco = draco;
            this.dataPackage = dataPackage;
            this.selectedProduct = selectedProduct;
            this.touchpadParametersForS40 = S40TouchpadSettingsFactory.CreateSettings();
        }

        /// <summary>
        /// Occurs when an error occurred.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Gets the Draco.
        /// </summary>
        /// <value>The Draco connection.</value>
        public IDeviceEndpoint<IDracoConnection> Draco { get; private set; }

        /// <summary>
        /// Tries to get the the touchpad parameters.
        /// </summary>
        /// <returns>The touchpad settings.</returns>
        public TouchpadSettings CreateSettings()
        {
            string productType = this.selectedProduct.ProductType;
            // A null or empty product type skips the table and goes to the VPL file. A matching
            // entry is returned as the instance held in the table, so changing its settable bounds
            // or flags affects later calls that return it.
            if (!string.IsNullOrEmpty(productType) && this.touchpadParametersForS40.ContainsKey(productType))
            {
                return this.touchpadParametersForS40[productType];
            }

            // Without a current data package there is no VPL path, so the error is raised with no
            // exception attached.
            if (this.dataPackage.CurrentDataPackage == null)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadConfigurationNotFoundMessage, null), this.ErrorOccured);
                return null;
            }

            // Parsing sits outside the try block, so an exception thrown by ParseVpl reaches the
            // caller instead of being reported through ErrorOccured.
            VplParser vplParser = VplParser.ParseVpl(this.dataPackage.CurrentDataPackage.VplPath);

            try
            {
                // Only the first matching element is used. If the element is missing, or the
                // result is not a List<object>, the method returns null without any error event. A
                // first item that is not an XElement fails the cast and is reported by the catch
                // below.
                var query = vplParser.Query("/ProductConfiguration/TouchpadConfiguration", false, true) as List<object>;
                if (query != null && query.Count > 0)
                {
                    return this.ReadTouchpadLayoutSettings((XElement)query[0]);
                }
            }
            catch (Exception ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadConfigurationReadFailedMessage, ex), this.ErrorOccured);
            }

            return null;
        }

        /// <summary>
        /// Reads the touchpad layout settings.
        /// </summary>
        /// <param name="touchpadConfiguration">The touchpad configuration.</param>
        /// <returns>The parameters.</returns>
        private TouchpadSettings ReadTouchpadLayoutSettings(XElement touchpadConfiguration)
        {
            // Each value stays null when its element is absent, which the parse check below treats
            // as a failure. The operating system defaults to empty, which selects the non-SOS
            // server.
            string horizontalResolutionValue = null;
            string verticalResolutionValue = null;
            string horizontalShiftValue = null;
            string verticalShiftValue = null;
            string operatingSystemValue = string.Empty;

            try
            {
                // A null element skips every step and returns null without an error event.
                if (touchpadConfiguration != null)
                {
                    // Descendants searches at any depth and takes the first match in document
                    // order.
                    XElement operatingSystem = touchpadConfiguration.Descendants("OperatingSystem").FirstOrDefault();
                    if (operatingSystem != null)
                    {
                        operatingSystemValue = operatingSystem.Value;
                    }

                    var resolution = touchpadConfiguration.Descendants("Resolution").FirstOrDefault();
                    if (resolution != null)
                    {
                        // The explicit string cast of an XElement gives null for a missing child
                        // element instead of throwing.
                        horizontalResolutionValue = (string)resolution.Element("XPixel");
                        verticalResolutionValue = (string)resolution.Element("YPixel");
                    }

                    var shiftPixel = touchpadConfiguration.Descendants("ShiftPixel").FirstOrDefault();
                    if (shiftPixel != null)
                    {
                        horizontalShiftValue = (string)shiftPixel.Element("X");
                        verticalShiftValue = (string)shiftPixel.Element("Y");
                    }

                    int horizontalResolution;
                    int verticalResolution;
                    int horizontalShift;
                    int verticalShift;
                    TouchpadSettings settings = null;

                    // All four values must be present and parse as integers. Otherwise settings
                    // stays null and null is returned with no error event, unlike the oversize
                    // case. For example, XPixel 240, YPixel 320, X 2 and Y 2 give a squared
                    // diagonal of 57,600 + 102,400 = 160,000, which is within the limit.
                    if (!string.IsNullOrEmpty(horizontalResolutionValue) && int.TryParse(horizontalResolutionValue, out horizontalResolution) &&
                        !string.IsNullOrEmpty(verticalResolutionValue) && int.TryParse(verticalResolutionValue, out verticalResolution) &&
                        !string.IsNullOrEmpty(horizontalShiftValue) && int.TryParse(horizontalShiftValue, out horizontalShift) &&
                        !string.IsNullOrEmpty(verticalShiftValue) && int.TryParse(verticalShiftValue, out verticalShift))
                    {
                        // Squared values are compared so no square root is needed; for example
                        // 1080 x 1920 gives exactly the limit and passes, while 1081 x 1920
                        // is rejected.
                        double squareDiagonal = Math.Pow(horizontalResolution, 2) + Math.Pow(verticalResolution, 2);
                        if (squareDiagonal > this.maxSquareDiagonal)
                        {
                            Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadConfigurationReadFailedMessage), this.ErrorOccured);
                            return null;
                        }

                        // The comparison ignores case, so "SOS" and "sos" also choose the SOS
                        // server resource.
                        bool sosServer = !string.IsNullOrEmpty(operatingSystemValue) && string.Equals(operatingSystemValue, "Sos", StringComparison.InvariantCultureIgnoreCase);
                        // This constructor sets the bounds to 0 through each resolution and
                        // selects the UseShift coordinate calculation.
                        settings = new TouchpadSettings(horizontalResolution, verticalResolution, horizontalShift, verticalShift, sosServer);
                    }

                    return settings;
                }
            }
            catch (Exception ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadConfigurationReadFailedMessage, ex), this.ErrorOccured);
            }

            return null;
        }
    }
}
