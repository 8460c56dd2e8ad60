/*
 * Chooses touchpad layout settings for the connected product. The reported product type is first
 * looked up in the built-in table. On a miss, the variant configuration from the current data
 * package is loaded into the product API framework, and its touchpad node is parsed into settings.
 * Caught failures raise ErrorOccured and yield null, while a configuration lacking one of the four
 * layout values yields null without an event.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties;
using Nokia.ProductApi.Framework;
using Nokia.CareSuite.DataPackages;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    internal class TouchpadConfigurationReader
    {
        private readonly IDataPackage _dataPackage;
        private readonly Dictionary<String, TouchpadSettings> touchpadParametersForS40;
        /// <summary>
        /// Squared diagonal of a 1920 by 1080 screen, 3686400 + 1166400 = 4852800, used as an upper
        /// bound on configured resolutions without taking square roots.
        /// </summary>
        private readonly double maxSquareDiagonal = (Math.Pow(1920, 2) + Math.Pow(1080, 2));

        public TouchpadConfigurationReader(IPapi papi, IDataPackage dataPackage)
        {
            Papi = papi;
            _dataPackage = dataPackage;
            touchpadParametersForS40 = S40TouchpadSettingsFactory.CreateSettings();
        }

        public event EventHandler<ErrorEventArgs> ErrorOccured;

        public IPapi Papi
        {
            get;
            private set;
        }

        public TouchpadSettings CreateSettings()
        {
            var product = Papi.GetProduct();

            // Refreshes the product information before reading ProductType so the lookup uses
            // current data.
            product.ProductInformation.Rpc0.Refresh();
            var productType = product.ProductInformation.Rpc0.ProductType;

            if (touchpadParametersForS40.ContainsKey(productType))
            {
                return touchpadParametersForS40[productType];
            }

            // read from data package 
            TaConfiguration touchpadConfiguration = null;
            // With no data package selected there is nothing to read, so the error is reported and
            // null returned before touching the product framework.
            if (null == _dataPackage.CurrentDataPackage)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationNotFoundMessage), ErrorOccured);
                return null;
            }

            // The explicit cast throws InvalidCastException if the product does not implement
            // IProduct6; that exception is not caught here.
            var p = (IProduct6)Papi.GetProduct();
            // The variant configuration is loaded from the package's path before
            // CurrentDataPackage is read, so the node lookup below sees the loaded variant.
            p.TaFramework.TaDataPackageControl.LoadVariantConfiguration(_dataPackage.CurrentDataPackage.VplPath);
            TaDataPackage currentDataPackage = p.TaFramework.TaDataPackageAccess.CurrentDataPackage;
            try
            {
                touchpadConfiguration = currentDataPackage.ProductConfiguration.GetNode(@"/ProductConfiguration/TouchpadConfiguration");
            }
            catch(System.Runtime.InteropServices.COMException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, ex), ErrorOccured);
                return null;
            }

            // If GetNode returned null, the callee's first GetNode call throws
            // NullReferenceException, which it reports as a read failure.
            return ReadTouchpadLayoutSettings(touchpadConfiguration);
        }

        private TouchpadSettings ReadTouchpadLayoutSettings(ITaConfiguration touchpadConfiguration)
        {
            String resolutionX = null;
            String resolutionY = null;
            String shiftX = null;
            String shiftY = null;
            try
            {
                var resolution = touchpadConfiguration.GetNode(@"LayoutSettings/Resolution");
                if (resolution != null)
                {
                    resolutionX = resolution.GetString("XPixel");
                    resolutionY = resolution.GetString("YPixel");
                }

                var shiftPixel = touchpadConfiguration.GetNode(@"LayoutSettings/ShiftPixel");
                if (shiftPixel != null)
                {
                    shiftX = shiftPixel.GetString("X");
                    shiftY = shiftPixel.GetString("Y");
                }

                int x = 0, y = 0, sx, sy;
                TouchpadSettings settingsProxy = null;
                // The && chain stops at the first missing or non-numeric value, so settings are
                // built only when all four strings parse. Otherwise null is returned without
                // raising ErrorOccured. sx and sy are definitely assigned inside the block because
                // the whole condition held.
                if (!String.IsNullOrEmpty(resolutionX) && Int32.TryParse(resolutionX, out x) &&
                    !String.IsNullOrEmpty(resolutionY) && Int32.TryParse(resolutionY, out y) &&
                    !String.IsNullOrEmpty(shiftX) && Int32.TryParse(shiftX, out sx) &&
                    !String.IsNullOrEmpty(shiftY) && Int32.TryParse(shiftY, out sy))
                {
                    var squareDiagonal = Math.Pow(x, 2) + Math.Pow(y, 2);
                    // Example: 2000 by 1200 gives 4000000 + 1440000 = 5440000, above 4852800, so
                    // it is rejected with an error; 1920 by 1080 equals the bound and passes
                    // because the test is strictly greater.
                    if (squareDiagonal > maxSquareDiagonal)
                    {
                        Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage), ErrorOccured);
                        return null;
                    }
                    
                    // Unlike the table entries, data-package settings use the four-argument
                    // constructor with resolution and shift values.
                    settingsProxy = new TouchpadSettings(x, y, sx, sy);
                }

                return settingsProxy;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, ex), ErrorOccured);
                return null;
            }
            catch (System.NullReferenceException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Resources.TouchpadConfigurationReadFailedMessage, ex), ErrorOccured);
                return null;
            }
        }
    }
}
