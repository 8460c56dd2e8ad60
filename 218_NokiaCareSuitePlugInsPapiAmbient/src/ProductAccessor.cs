using System;
using System.Linq;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.HardwareTest;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
    /// <summary>
    /// Reaches the ambient light sensor of the connected product through the Product API; whether the
    /// product has one comes from the product configuration of its data package.
    /// </summary>
    internal sealed class ProductAccessor : IProductAccessor
    {
        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private bool? hasSensor;

        public ProductAccessor(IPapi papi, IDataPackage dataPackage)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.papi.StateChanged += (sender, e) => OnStateChanged(e);
        }

        public event EventHandler<PapiStateChangedEventArgs> StateChanged;

        public string ProductType
        {
            get { return papi.IsReady ? ((IProductDetectionInformation3)papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation).Type : null; }
        }

        /// <summary>
        /// Whether the data package's light control configuration names an ambient light sensor; read once until Reset.
        /// </summary>
        public bool HasProductAmbientLightSensor
        {
            get
            {
                if (hasSensor == null)
                {
                    try
                    {
                        var framework = papi.GetProduct().TaFramework;
                        framework.TaDataPackageControl.LoadVariantConfiguration(dataPackage.CurrentDataPackage.VplPath);
                        var nodes = framework.TaDataPackageAccess.CurrentDataPackage.ProductConfiguration.GetNodes("/ProductConfiguration/LightControlConfiguration");
                        hasSensor = nodes.Count > 0 && nodes.Item(0).GetBoolean("AmbientLightSensor");
                    }
                    catch (COMException)
                    {
                        hasSensor = false;
                    }
                }

                return hasSensor.Value;
            }
        }

        private IAmbientLightSensor Sensor
        {
            get
            {
                if (!papi.IsReady)
                {
                    throw new InvalidOperationException(Properties.Resources.Als_ProductNotConnected);
                }

                return papi.GetProduct().HardwareTest.AmbientLightSensor;
            }
        }

        public AmbientLightSensorMode ReadAmbientLightSensorMode()
        {
            return (AmbientLightSensorMode)Sensor.Mode;
        }

        public void WriteAmbientLightSensorMode(AmbientLightSensorMode mode)
        {
            Sensor.Mode = (int)mode;
        }

        public int ReadLuminance()
        {
            var values = Sensor.AmbientLightSensorCalibration.ReadSensorValues();
            return values.Cast<IAmbientLightSensorValue>().First(value => value.Type == EnumAmbientLightSensorValue.Luminance).Value;
        }

        public void Reset()
        {
            hasSensor = null;
        }

        private void OnStateChanged(PapiStateChangedEventArgs e)
        {
            var handler = StateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
