/*
 * Reads the touchpad layout from the current data package and turns it into TouchPadSettings.
 * ReadConfiguration checks that a data package is selected, loads its variant configuration
 * through the product API and fetches the TouchpadConfiguration node. ReadTouchpadLayoutSettings
 * then reads the resolution and shift values from that node, parses them, and rejects resolutions
 * whose diagonal is longer than that of 1920x1080. Most failures raise ErrorOccured and return
 * null. Values that are absent or are not integers also give null, but with no event, so callers
 * must treat null as "no usable settings".
 */
using System;
using Nokia.ProductApi.Framework;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Reads current touchpad configuration.
    /// </summary>
    internal class TouchPadConfigurationReader
    {
        /// <summary>
        /// Squared diagonal of a 1920x1080 screen: 3686400 + 1166400 = 4852800. A resolution is
        /// accepted when X² + Y² does not exceed this value. So 1080x1920 passes because it is
        /// equal, while 2000x1200 gives 5440000 and is rejected.
        /// </summary>
        private readonly double maxSquareDiagonal = Math.Pow(1920, 2) + Math.Pow(1080, 2);

        private readonly IDataPackage dataPackage;

        public TouchPadConfigurationReader(IPapi papi, IDataPackage dataPackage)
        {
            Papi = papi;
            this.dataPackage = dataPackage;
        }

        #region Events

        /// <summary>
        /// Occurs when error occurs during retrieving configuration, etc.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #endregion

        public IPapi Papi { get; private set; }

        /// <summary>
        /// Reads configuration.
        /// </summary>
        /// <returns>
        /// Touch pad settings.
        /// </returns>
        public TouchPadSettings ReadConfiguration()
        {
            TaConfiguration touchpadConfiguration = null;

            // Without a selected data package there is no VPL path to load, so an error is raised
            // and null is returned before the product is touched.
            if (dataPackage.CurrentDataPackage == null)
            {
                ErrorEventArgs args = new ErrorEventArgs(Resources.TouchpadConfigurationNotFoundMessage, null);
                Utilities.TryHandleEvent(this, args, ErrorOccured);
                return null;
            }

            // The explicit cast throws InvalidCastException if the product does not implement
            // IProduct6, and that exception is not caught in this method.
            var product = (Nokia.ProductApi.Product.IProduct6)Papi.GetProduct();
            // The variant configuration is loaded from the selected package's VPL path before
            // TaDataPackageAccess.CurrentDataPackage is read on the next line.
            product.TaFramework.TaDataPackageControl.LoadVariantConfiguration(dataPackage.CurrentDataPackage.VplPath);
            var taDataPackage = product.TaFramework.TaDataPackageAccess.CurrentDataPackage;

            // Only the node lookup is guarded here. A COMException becomes an error event with the
            // exception attached.
            try
            {
                touchpadConfiguration = taDataPackage.ProductConfiguration.GetNode("/ProductConfiguration/TouchpadConfiguration");
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                ErrorEventArgs args = new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, e);
                Utilities.TryHandleEvent(this, args, ErrorOccured);
                return null;
            }

            return ReadTouchpadLayoutSettings(touchpadConfiguration);
        }

        /// <summary>
        /// Needs both LayoutSettings/Resolution (XPixel, YPixel) and LayoutSettings/ShiftPixel (X,
        /// Y). A missing node leaves its pair null, which later makes the method return null. A
        /// null touchpadConfiguration throws NullReferenceException on the first GetNode, and the
        /// second catch turns that into an error event.
        /// </summary>
        private TouchPadSettings ReadTouchpadLayoutSettings(TaConfiguration touchpadConfiguration)
        {
            string resolutionX = null;
            string resolutionY = null;
            string shiftPixelX = null;
            string shiftPixelY = null;

            try
            {
                TaConfiguration resolutionNode = touchpadConfiguration.GetNode("LayoutSettings/Resolution");
                if (resolutionNode != null)
                {
                    resolutionX = resolutionNode.GetString("XPixel");
                    resolutionY = resolutionNode.GetString("YPixel");
                }

                TaConfiguration shiftPixelNode = touchpadConfiguration.GetNode("LayoutSettings/ShiftPixel");
                if (shiftPixelNode != null)
                {
                    shiftPixelX = shiftPixelNode.GetString("X");
                    shiftPixelY = shiftPixelNode.GetString("Y");
                }

                int nResolutionX = 0;
                int nResolutionY = 0;
                int nShiftPixelX;
                int nShiftPixelY;
                // The && chain short-circuits: each TryParse runs only when its string is
                // non-empty and every earlier value has parsed, and all four must succeed. For
                // example, XPixel "480", YPixel "854", X "2" and Y "2" parse to 480, 854, 2 and 2.
                if (!String.IsNullOrEmpty(resolutionX) && Int32.TryParse(resolutionX, out nResolutionX) &&
                    !String.IsNullOrEmpty(resolutionY) && Int32.TryParse(resolutionY, out nResolutionY) &&
                    !String.IsNullOrEmpty(shiftPixelX) && Int32.TryParse(shiftPixelX, out nShiftPixelX) &&
                    !String.IsNullOrEmpty(shiftPixelY) && Int32.TryParse(shiftPixelY, out nShiftPixelY))
                {
                    // For 480x854 this is 230400 + 729316 = 959716, well under the limit.
                    var xyPowSum = Math.Pow(nResolutionX, 2) + Math.Pow(nResolutionY, 2);

                    if(xyPowSum > maxSquareDiagonal)
                    {
                        // An oversized resolution raises an error that carries no inner exception.
                        var args = new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage);
                        Utilities.TryHandleEvent(this, args, ErrorOccured);
                        return null;
                    }

                    return new TouchPadSettings(nResolutionX, nResolutionY, nShiftPixelX, nShiftPixelY);
                }

                // Reached when any value is missing or is not an integer. Unlike the other exits,
                // no ErrorOccured event is raised.
                return null;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                ErrorEventArgs args = new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, e);
                Utilities.TryHandleEvent(this, args, ErrorOccured);
                return null;
            }
            catch (NullReferenceException e)
            {
                ErrorEventArgs args = new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, e);
                Utilities.TryHandleEvent(this, args, ErrorOccured);
                return null;
            }
        }
    }
}
