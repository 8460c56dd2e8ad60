/*
 * Reads the touchpad layout of the current product variant from its TA data package and turns it
 * into TouchpadSettings. ReadConfiguration loads the variant configuration, fetches the
 * TouchpadConfiguration node and hands it to ReadTouchpadLayoutSettings. That method reads the
 * resolution and pixel shift strings, parses them, and checks the resolution against a 1920x1080
 * limit. Failures are reported through ErrorOccured rather than thrown, and the caller then gets
 * null.
 */
using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.ProductApi.Framework;
using Error = Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools.ErrorEventArgs;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad
{
    internal class TouchpadConfigurationReader
    {
        private readonly IDataPackage dataPackage;
        /// <summary>
        /// Squared length of a 1920x1080 diagonal, 4852800; comparing squared values avoids a
        /// square root.
        /// </summary>
        private readonly double maxSquareDiagonal = Math.Pow(1920, 2) + Math.Pow(1080, 2);

        public TouchpadConfigurationReader(IPapi papi, IDataPackage dataPackage)
        {
            Papi = papi;
            this.dataPackage = dataPackage;
        }

        /// <summary>
        /// Raised for each detected failure, so one read can raise it more than once; nothing is
        /// raised when no handler is attached.
        /// </summary>
        public event EventHandler<Error> ErrorOccured;

        public IPapi Papi { get; private set; }

        public TouchpadSettings ReadConfiguration()
        {
            var touchpadConfiguration = default(TaConfiguration);
            // Without a current data package the configuration keeps its default value and is
            // still passed to ReadTouchpadLayoutSettings.
            if (dataPackage.CurrentDataPackage == null)
            {
                Utilities.TryHandleEvent(this, new Error(Resources.TouchpadConfigurationReadFailedMessage, null), ErrorOccured);
            }
            else
            {
                var product = (Nokia.ProductApi.Product.IProduct6)Papi.GetProduct();
                // Loads the variant configuration from the data package's VPL path first, so the
                // TA data package fetched next reflects it.
                product.TaFramework.TaDataPackageControl.LoadVariantConfiguration(dataPackage.CurrentDataPackage.VplPath);
                var taDataPackage = product.TaFramework.TaDataPackageAccess.CurrentDataPackage;

                try
                {
                    touchpadConfiguration = taDataPackage.ProductConfiguration.GetNode("/ProductConfiguration/TouchpadConfiguration");
                }
                catch (COMException coex)
                {
                    Utilities.TryHandleEvent(this, new Error(Resources.TouchpadConfigurationReadFailedMessage, coex), ErrorOccured);
                }
            }

            return ReadTouchpadLayoutSettings(touchpadConfiguration);
        }

        private TouchpadSettings ReadTouchpadLayoutSettings(ITaConfiguration touchpadConfiguration)
        {
            // Stays null unless all four values parse as integers and the resolution is within the
            // limit.
            TouchpadSettings touchpadSettings = null;

            var resolutionX = default(string);
            var resolutionY = default(string);
            var shiftPixelX = default(string);
            var shiftPixelY = default(string);

            try
            {
                // A missing node leaves its strings null, and the parse check below then yields
                // null without raising an error.
                var resolution = touchpadConfiguration.GetNode("LayoutSettings/Resolution");
                if (resolution != null)
                {
                    resolutionX = resolution.GetString("XPixel");
                    resolutionY = resolution.GetString("YPixel");
                }

                var shiftPixel = touchpadConfiguration.GetNode("LayoutSettings/ShiftPixel");
                if (shiftPixel != null)
                {
                    shiftPixelX = shiftPixel.GetString("X");
                    shiftPixelY = shiftPixel.GetString("Y");
                }
            }
            catch (COMException coex)
            {
                Utilities.TryHandleEvent(this, new Error(Resources.TouchpadConfigurationReadFailedMessage, coex), ErrorOccured);
            }
            catch (NullReferenceException nrex)
            {
                Utilities.TryHandleEvent(this, new Error(Resources.TouchpadConfigurationReadFailedMessage, nrex), ErrorOccured);
            }
            
            var xPixel = 0;
            var yPixel = 0;
            var shiftX = 0;
            var shiftY = 0;

            // Example: XPixel "480", YPixel "800", X "0" and Y "-5" all parse; a value such as
            // "48a" fails TryParse and leaves the result null silently.
            if (!string.IsNullOrEmpty(resolutionX) && int.TryParse(resolutionX, out xPixel)
                && !string.IsNullOrEmpty(resolutionY) && int.TryParse(resolutionY, out yPixel)
                && !string.IsNullOrEmpty(shiftPixelX) && int.TryParse(shiftPixelX, out shiftX)
                && !string.IsNullOrEmpty(shiftPixelY) && int.TryParse(shiftPixelY, out shiftY))
            {
                // 480x800 gives 230400 + 640000 = 870400, well under the 4852800 limit.
                double diagonal = Math.Pow(xPixel, 2) + Math.Pow(yPixel, 2);
                // The limit is inclusive, so 1920x1080 itself is accepted; 1280x720 gives 2156800
                // and is accepted too.
                if (diagonal > maxSquareDiagonal)
                {
                    // 2560x1440 gives 8627200, above the limit, so this error carries no exception
                    // and no settings are built.
                    Utilities.TryHandleEvent(this, new Error(Resources.TouchpadConfigurationReadFailedMessage), ErrorOccured);
                }
                else
                {
                    // Shift values are not range-checked, so negative shifts are passed on as
                    // parsed.
                    touchpadSettings = new TouchpadSettings(xPixel, yPixel, shiftX, shiftY);
                }
            }

            return touchpadSettings;
        }
    }
}
