/*
 * Turns the touchpad layout in the current data package's product configuration into a
 * TouchPadSettings, or null. ReadConfiguration loads the variant configuration from the package's
 * VPL path through the product's TA framework, then fetches the TouchpadConfiguration node. It
 * passes that node to ReadTouchpadLayoutSettings, which reads the resolution and shift strings,
 * parses them and checks the resolution against a 1920x1080 limit. A missing data package, COM
 * errors while reading nodes and an oversized resolution raise ErrorOccured; callers must handle a
 * null result.
 */
using System;
using System.Linq;
using System.Text;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Utils;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties;
using Nokia.CareSuite.DataPackages;
using Nokia.ProductApi.Framework;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.TouchPad
{
    /// <summary>
    /// Handles the reading of the touchpad configuration.
    /// </summary>
    internal class TouchPadConfigurationReader
    {
        private readonly IDataPackage dataPackage;

        /// <summary>
        /// The squared diagonal of 1920x1080, which is 3686400 + 1166400 = 4852800; comparing
        /// squares avoids taking a square root.
        /// </summary>
        private readonly double maxSquareDiagonal = (Math.Pow(1920, 2) + Math.Pow(1080, 2));

        /// <summary>
        /// Constructs a TouchPadConfigurationReader instance.
        /// </summary>
        /// <param name="papi">The PAPI interface.</param>
        /// <param name="dataPackage">The packet data.</param>
        public TouchPadConfigurationReader(IPapi papi, IDataPackage dataPackage)
        {
            this.Papi = papi;
            this.dataPackage = dataPackage;
        }

        #region Events

        /// <summary>
        /// Occurs when an error has occured.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #endregion

        /// <summary>
        /// Gets the PAPI interface.
        /// </summary>
        public IPapi Papi { get; private set; }

        /// <summary>
        /// Reads the touchpad configuration file and parses the data.
        /// </summary>
        /// <returns>
        /// If parsing succeds, returns a valid instance; otherwise, returns 'null'.
        /// </returns>
        public TouchPadSettings ReadConfiguration()
        {
            TaConfiguration touchpadConfiguration = null;
            // With no data package selected, the error is raised and null is returned before the
            // product is touched.
            if (this.dataPackage.CurrentDataPackage == null)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage), ErrorOccured);
                return null;
            }
            else
            {
                IProduct6 prod = (IProduct6)this.Papi.GetProduct();
                // The variant configuration is loaded first, and the package is then read back
                // from TaDataPackageAccess. The local dataPackage declared next hides the field
                // for the rest of this block, so the field is reached only through this.
                prod.TaFramework.TaDataPackageControl.LoadVariantConfiguration(this.dataPackage.CurrentDataPackage.VplPath);
                TaDataPackage dataPackage = prod.TaFramework.TaDataPackageAccess.CurrentDataPackage;

                try
                {
                    // A COMException while locating the node is reported and ends the read with
                    // null.
                    touchpadConfiguration = dataPackage.ProductConfiguration.GetNode(@"/ProductConfiguration/TouchpadConfiguration");
                }
                catch (COMException ex)
                {
                    Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, ex), ErrorOccured);
                    return null;
                }
            }

            return this.ReadTouchpadLayoutSettings(touchpadConfiguration);
        }

        /// <summary>
        /// Reads the touchpad resolution and shift from the layout settings of the touchpad configuration.
        /// </summary>
        /// <param name="touchpadConfiguration">The touchpad configuration node.</param>
        /// <returns>
        /// If the settings are valid, returns a valid instance; otherwise, returns 'null'.
        /// </returns>
        private TouchPadSettings ReadTouchpadLayoutSettings(TaConfiguration touchpadConfiguration)
        {
            TouchPadSettings touchpadSettings = null;
            string xresolution = null;
            string yresolution = null;
            string xshiftPixel = null;
            string yshiftPixel = null;

            try
            {
                // These paths are relative to the TouchpadConfiguration node. A missing child node
                // leaves its strings null, and a null configuration node ends up in the
                // NullReferenceException handler.
                var touchPadResolution = touchpadConfiguration.GetNode("LayoutSettings/Resolution");
                if (touchPadResolution != null)
                {
                    xresolution = touchPadResolution.GetString("XPixel");
                    yresolution = touchPadResolution.GetString("YPixel");
                }

                // Despite its name, this node supplies both the X and the Y shift.
                var touchPadYShift = touchpadConfiguration.GetNode("LayoutSettings/ShiftPixel");
                if (touchPadYShift != null)
                {
                    xshiftPixel = touchPadYShift.GetString("X");
                    yshiftPixel = touchPadYShift.GetString("Y");
                }
            }
            catch (COMException ex)
            {
                // Execution continues after the report. Any strings not yet read stay null, so
                // parsing below fails and null is returned.
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, ex), ErrorOccured);
            }
            catch (NullReferenceException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, ex), ErrorOccured);
            }
               
            int xresolutionValue = 0;
            int yresolutionValue = 0;
            // Both resolution values must parse. For example, 1920 and 1080 give exactly 4852800
            // and are accepted, while 1921 by 1080 exceeds the limit. Zero and negative values
            // still pass this check.
            if (!string.IsNullOrEmpty(xresolution) && int.TryParse(xresolution, out xresolutionValue) && !string.IsNullOrEmpty(yresolution) && int.TryParse(yresolution, out yresolutionValue))
            {
                int xshiftPixelValue;
                int yshiftPixelValue;

                // A missing or non-numeric shift value yields null without raising ErrorOccured.
                if (!string.IsNullOrEmpty(xshiftPixel) && int.TryParse(xshiftPixel, out xshiftPixelValue) && !string.IsNullOrEmpty(yshiftPixel) && int.TryParse(yshiftPixel, out yshiftPixelValue))
                {
                    var squareDiagonal = Math.Pow(xresolutionValue, 2) + Math.Pow(yresolutionValue, 2);
                    if (squareDiagonal > this.maxSquareDiagonal)
                    {
                        Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage), ErrorOccured);
                    }
                    else
                    {
                        touchpadSettings = new TouchPadSettings(xresolutionValue, yresolutionValue, xshiftPixelValue, yshiftPixelValue);
                    }
                }
            } 

            // Non-null only when all four values parsed and the squared diagonal is within the
            // limit.
            return touchpadSettings;
        }
    }
}
