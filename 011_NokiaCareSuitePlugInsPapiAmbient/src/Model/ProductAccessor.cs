/*
 * Reads and writes ambient light sensor calibration data on a connected product through the
 * product API and reads each sensor's limits from the product's data package configuration.
 * SensorType works out which of five sensor kinds the configuration describes, and every
 * ReadXxxSensorConfiguration call goes through GetSensorConfiguration, which refuses to read
 * unless that kind matches. The calibrate, write and read commands fetch the product object afresh
 * on each call and send or read value sets through its hardware test interface. The data package
 * is loaded lazily and cached in currentDataPackage until Reset clears it. COM failures from the
 * product API are mostly rethrown as InvalidOperationException with a resource message, so callers
 * only need to handle that one exception type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.HardwareTest;
using Framework = Nokia.ProductApi.Framework;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Class has to use many API specific classes")]
    internal sealed partial class ProductAccessor : IProductAccessor
    {
        /// <summary>
        /// Product API entry point; every command calls GetProduct on it again rather than keeping
        /// a product reference.
        /// </summary>
        private readonly IPapi papi;
        /// <summary>
        /// Supplies the path passed to LoadVariantConfiguration when the data package is first
        /// loaded.
        /// </summary>
        private readonly IDataPackage dataPackage;
        /// <summary>
        /// Cache behind CurrentDataPackage; null means the variant configuration has not been
        /// loaded yet, or that Reset has dropped it.
        /// </summary>
        private Framework.ITaDataPackage currentDataPackage;

        /// <summary>
        /// Both dependencies are required; a null argument throws before anything is stored or
        /// subscribed.
        /// </summary>
        public ProductAccessor(IPapi papi, IDataPackage dataPackage)
        {
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            this.papi = papi;
            this.dataPackage = dataPackage;
            // Subscribing here means product API state changes reach StateChanged for the life of
            // the papi object; nothing in this class unsubscribes.
            this.papi.StateChanged += OnPapiStateChanged;
        }

        /// <summary>
        /// Signature for a configuration read by XPath, so TryReadNode can wrap any such read in
        /// the same COMException handling.
        /// </summary>
        private delegate Framework.TaConfigurationNodes ReadNodes(string xpath);

        /// <summary>
        /// Raised from OnPapiStateChanged whenever the product API reports a state change.
        /// </summary>
        public event EventHandler<PapiStateChangedEventArgs> StateChanged;

        public string ProductType
        {
            // Not cached: each access asks the product API again, so the value follows whichever
            // product is currently connected.
            get { return this.papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.Type; }
        }

        public bool HasProductAmbientLightSensor
        {
            get
            {
                // Only the first LightControlConfiguration node is checked; any further nodes are
                // ignored.
                Framework.ITaConfigurationNodes lightControlConfiguration = ReadDataPackageNodes("/ProductConfiguration/LightControlConfiguration");

                if (lightControlConfiguration != null && lightControlConfiguration.Count > 0)
                {
                    bool result;

                    try
                    {
                        // A COM failure while reading the flag, such as a node without this
                        // parameter, counts as "no sensor" rather than an error.
                        result = lightControlConfiguration.Item(0).GetBoolean("AmbientLightSensor");
                    }
                    catch (COMException)
                    {
                        result = false;
                    }

                    return result;
                }
                
                // Reached when the node is missing or the read returns an empty node list.
                return false;
            }
        }

        public AmbientLightSensorType SensorType
        {
            get
            {
                // The sensor flag is checked first, so a product without a sensor gets a distinct
                // message from one whose sensor kind can't be found.
                if (!HasProductAmbientLightSensor)
                {
                    throw new InvalidOperationException(Resources.ALS_ProductWithoutSensor);
                }

                // A missing parent node is rejected before any child is probed, so the five checks
                // below only run against an existing configuration block.
                if (!IsNodeExists("/ProductConfiguration/AmbientLightSensorConfiguration"))
                {
                    throw new InvalidOperationException(Resources.ALS_CannotDetermineSensorType);
                }

                // Checks run in a fixed order and the first match wins; if a configuration held,
                // say, both Charlie and Poliwag child nodes, Charlie would be returned.
                if (IsNodeExists("/ProductConfiguration/AmbientLightSensorConfiguration/CharlieAmbientLightSensor"))
                {
                    return AmbientLightSensorType.Charlie;
                }
                
                if (IsNodeExists("/ProductConfiguration/AmbientLightSensorConfiguration/PoliwagAmbientLightSensor"))
                {
                    return AmbientLightSensorType.Poliwag;
                }

                if (IsNodeExists("/ProductConfiguration/AmbientLightSensorConfiguration/GreymonAmbientLightSensor"))
                {
                    return AmbientLightSensorType.Greymon;
                }

                if (IsNodeExists("/ProductConfiguration/AmbientLightSensorConfiguration/PupumonAmbientLightSensor"))
                {
                    return AmbientLightSensorType.Pupumon;
                }

                if (IsNodeExists("/ProductConfiguration/AmbientLightSensorConfiguration/DiproAmbientLightSensor"))
                {
                    return AmbientLightSensorType.Dipro;
                }
                
                // The configuration block exists but names none of the five known sensor kinds.
                throw new InvalidOperationException(Resources.ALS_CannotDetermineSensorType);
            }
        }

        /// <summary>
        /// Lazily loads the variant configuration from the data package path on first read and then
        /// returns the cached package until Reset sets it back to null.
        /// </summary>
        private Framework.ITaDataPackage CurrentDataPackage
        {
            get
            {
                // Loading happens only here, so the first access pays the cost of
                // LoadVariantConfiguration and later ones reuse the result.
                if (currentDataPackage == null)
                {
                    var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();

                    // The variant configuration must be loaded before CurrentDataPackage is read
                    // on the next lines; otherwise the package would not reflect this data package
                    // path.
                    product.TaFramework.TaDataPackageControl.LoadVariantConfiguration(dataPackage.CurrentDataPackage.VplPath); 

                    var framework = product.TaFramework;
                    // The cast to IProduct7 throws InvalidCastException if the product does not
                    // implement that interface; the same cast is repeated in every command below.
                    currentDataPackage = framework.TaDataPackageAccess.CurrentDataPackage;
                }

                return currentDataPackage;
            }

            set
            {
                currentDataPackage = value;
            }
        }

        /// <summary>
        /// Forces the next CurrentDataPackage access to reload the variant configuration, for
        /// example after the connected product or data package changes.
        /// </summary>
        public void Reset()
        {
            CurrentDataPackage = null;
        }

        public int ReadLuminance()
        {
            // Reads the full sensor value set and keeps only the luminance entry.
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct(); 
            var sensor = product.HardwareTest.AmbientLightSensor;

            var values = sensor.AmbientLightSensorCalibration.ReadSensorValues();
            // FindValue turns a missing value or a COM failure into InvalidOperationException, so
            // the caller never sees a raw COMException here.
            var luminanceValue = FindValue(values, EnumAmbientLightSensorValue.Luminance);

            return luminanceValue.Value;
        }

        // AMBIENT LIGHT SENSOR "GREYMON" COMMANDS:
        public void CalibrateGreymonSensor(int referenceValueChannel0, int referenceValueChannel1)
        {
            // Both channel reference values must lie in 0 to 32767, the largest signed 16-bit
            // value; a value outside this range throws before the product is contacted.
            if ((referenceValueChannel0 < 0) || (referenceValueChannel0 > 32767))
            {
                throw new ArgumentOutOfRangeException("referenceValueChannel0", Resources.ALS_ReferenceValueOutOfRange);
            }

            if ((referenceValueChannel1 < 0) || (referenceValueChannel1 > 32767))
            {
                throw new ArgumentOutOfRangeException("referenceValueChannel1", Resources.ALS_ReferenceValueOutOfRange);
            }
            
            // Both channels go into one value set and one Calibrate call, unlike
            // WriteGreymonSensorCoefficients, which sends a separate value set per channel.
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            sensorValues.AddValue(EnumAmbientLightSensorValue.ReferenceValueChannel0, referenceValueChannel0);
            sensorValues.AddValue(EnumAmbientLightSensorValue.ReferenceValueChannel1, referenceValueChannel1);
                      
            calibration.Calibrate(sensorValues);
        }

        public void WriteGreymonSensorCoefficients(double coefficientChannel0, double coefficientChannel1)
        {
            // Coefficients are limited to 0 to 2.55; 2.55 itself is accepted and 2.56 throws.
            if ((coefficientChannel0 < 0) || (coefficientChannel0 > 2.55))
            {
                throw new ArgumentOutOfRangeException("coefficientChannel0", Resources.ALS_CoefficientValueOutOfRange);
            }

            if ((coefficientChannel1 < 0) || (coefficientChannel1 > 2.55))
            {
                throw new ArgumentOutOfRangeException("coefficientChannel1", Resources.ALS_CoefficientValueOutOfRange);
            }

            // Coefficients are converted with 13 fractional bits before they are sent, and
            // ReadGreymonSensorParameters converts them back with the same 13.
            var coefficientQ13Channel0 = QNotation.ToQ(coefficientChannel0, 13);
            var coefficientQ13Channel1 = QNotation.ToQ(coefficientChannel1, 13);

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            // Two separate value sets are created so that each WriteSensorValues call below
            // carries a single channel's coefficient.
            var sensorValuesChannel0 = calibration.CreateSensorValues();
            var sensorValuesChannel1 = calibration.CreateSensorValues();
           
            sensorValuesChannel0.AddValue(EnumAmbientLightSensorValue.CalibrationCoefficientChannel0, coefficientQ13Channel0);
            sensorValuesChannel1.AddValue(EnumAmbientLightSensorValue.CalibrationCoefficientChannel1, coefficientQ13Channel1);

            // NOTE: Each channel coefficient is written with its own WriteSensorValues command.
            calibration.WriteSensorValues(sensorValuesChannel0);
            // Runs after the channel 0 write; if this call throws, channel 0 has already been
            // written and channel 1 keeps its old value.
            calibration.WriteSensorValues(sensorValuesChannel1);
        }

        /// <summary>
        /// Reads both coefficients and, unless told to skip a channel, that channel's reference
        /// value, all from one ReadSensorValues call.
        /// </summary>
        public GreymonSensorParameters ReadGreymonSensorParameters(bool skipChannel0, bool skipChannel1)
        {
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var values = calibration.ReadSensorValues();

            // Coefficients are looked up for both channels whatever the skip flags say, so a
            // missing coefficient always throws.
            var coefficientQ13Channel0 = FindValue(values, EnumAmbientLightSensorValue.CalibrationCoefficientChannel0).Value;
            var coefficientQ13Channel1 = FindValue(values, EnumAmbientLightSensorValue.CalibrationCoefficientChannel1).Value;

            var coefficientChannel0 = QNotation.FromQ(coefficientQ13Channel0, 13);
            var coefficientChannel1 = QNotation.FromQ(coefficientQ13Channel1, 13);

            var result = new GreymonSensorParameters();

            result.Coefficient[SensorChannel.Channel0] = coefficientChannel0;
            result.Coefficient[SensorChannel.Channel1] = coefficientChannel1;
            // A skipped channel reports an AD count of 0 without being looked up, so a channel the
            // sensor doesn't report cannot make FindValue throw; for example skipChannel1 = true
            // gives ADCount[Channel1] = 0.
            result.ADCount[SensorChannel.Channel0] = skipChannel0 ? 0 : FindValue(values, EnumAmbientLightSensorValue.ReferenceValueChannel0).Value;
            result.ADCount[SensorChannel.Channel1] = skipChannel1 ? 0 : FindValue(values, EnumAmbientLightSensorValue.ReferenceValueChannel1).Value;

            return result;
        }

        /// <summary>
        /// Builds the Greymon limits channel by channel from the data package, keyed by each
        /// Channel node's id.
        /// </summary>
        public GreymonSensorConfiguration ReadGreymonSensorConfiguration()
        {
            var result = new GreymonSensorConfiguration();
            // At least 2 Channel nodes are required; more are accepted and all of them are read by
            // the loop.
            var channels = GetSensorConfiguration(AmbientLightSensorType.Greymon, "/ProductConfiguration/AmbientLightSensorConfiguration/GreymonAmbientLightSensor/Channels/Channel", 2);
           
            // Each node fills the entries for the channel named by its own id, so node order
            // doesn't matter, and a repeated id overwrites the earlier node's values.
            for (var i = 0; i < channels.Count; i++)
            {
                var channel = channels.Item(i);
                var calibrationCoefficient = GetNode(channel, "CalibrationCoefficients");
                // The id is cast straight to SensorChannel with no range check.
                var sensorChannel = (SensorChannel)GetInt32(channel, "id");

                result.ReferenceValue[sensorChannel] = GetInt32(channel, "GreymonReferenceValue");
                result.DefaultCalibrationCoefficient[sensorChannel] = GetDouble(calibrationCoefficient, "Default");
                result.MinimumCalibrationCoefficient[sensorChannel] = GetDouble(calibrationCoefficient, "Minimum");
                result.MaximumCalibrationCoefficient[sensorChannel] = GetDouble(calibrationCoefficient, "Maximum");

                // GetBoolean wraps a COM failure as InvalidOperationException, which is what this
                // catch relies on to treat a missing parameter as false.
                try
                {
                    result.SkipChannelValue[sensorChannel] = GetBoolean(channel, "SkipChannelValue");
                }
                catch (InvalidOperationException)
                {
                    //// NOTE: Backwards compatibility with configurations that are not providing SkipChannelValue parameter.
                    result.SkipChannelValue[sensorChannel] = false;
                }
            }

            return result;
        }

        // AMBIENT LIGHT SENSOR "POLIWAG" COMMANDS:
        public void CalibratePoliwagSensor(double referenceValue)
        {
            // Same 0 to 32767 bound as the other sensors, but unlike the Charlie, Pupumon and
            // Dipro commands, the value is a double and is converted with 13 fractional bits
            // before sending.
            if ((referenceValue < 0) || (referenceValue > 32767))
            {
                throw new ArgumentOutOfRangeException("referenceValue", Resources.ALS_ReferenceValueOutOfRange);
            }

            var referenceValueQ13 = QNotation.ToQ(referenceValue, 13);

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            // Poliwag's reference value goes under ReferenceValue, whereas the Greymon, Pupumon
            // and Dipro commands use ReferenceValueChannel0.
            sensorValues.AddValue(EnumAmbientLightSensorValue.ReferenceValue, referenceValueQ13);

            calibration.Calibrate(sensorValues);
        }

        public void WritePoliwagSensorCoefficient(double coefficient)
        {
            if ((coefficient < 0) || (coefficient > 2.55))
            {
                throw new ArgumentOutOfRangeException("coefficient", Resources.ALS_CoefficientValueOutOfRange);
            }

            // NOTE: Sensor uses Q1.13 notation.
            var coefficientQ13 = QNotation.ToQ(coefficient, 13);

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            sensorValues.AddValue(EnumAmbientLightSensorValue.CalibrationCoefficientChannel0, coefficientQ13);

            calibration.WriteSensorValues(sensorValues);
        }

        /// <summary>
        /// One ReadSensorValues call supplies all three values; if any one is missing, FindValue
        /// throws and nothing is returned.
        /// </summary>
        public PoliwagSensorParameters ReadPoliwagSensorParameters()
        {
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var values = calibration.ReadSensorValues();
            var coefficientQ13 = FindValue(values, EnumAmbientLightSensorValue.CalibrationCoefficientChannel0).Value;
            // The start level is stored with 13 fractional bits, matching how
            // CalibratePoliwagSensor sends the reference value, while the AD count below is used
            // as read.
            var startLevelQ13 = FindValue(values, EnumAmbientLightSensorValue.ReferenceValue).Value;
            var adc = FindValue(values, EnumAmbientLightSensorValue.AdCount).Value;
            
            // NOTE: Sensor uses Q1.13 notation.
            var coefficient = QNotation.FromQ(coefficientQ13, 13);
            var startLevel = QNotation.FromQ(startLevelQ13, 13);

            return new PoliwagSensorParameters()
            {
                Coefficient = coefficient,
                StartLevel = startLevel,
                ADCount = adc
            };
        }

        /// <summary>
        /// Poliwag has a single configuration node; GetSensorConfiguration throws if the product's
        /// sensor is not Poliwag or the node is absent.
        /// </summary>
        public PoliwagSensorConfiguration ReadPoliwagSensorConfiguration()
        {
            // A minimum count of 1 makes Item(0) on the next line valid.
            var sensorConfiguration = GetSensorConfiguration(AmbientLightSensorType.Poliwag, "/ProductConfiguration/AmbientLightSensorConfiguration/PoliwagAmbientLightSensor", 1);
            var configuration = sensorConfiguration.Item(0);
            var calibrationCoefficient = GetNode(configuration, "CalibrationCoefficients");

            return new PoliwagSensorConfiguration()
            {
                ReferenceValue = GetDouble(configuration, "PoliwagReferenceValue"),
                DefaultCalibrationCoefficient = GetDouble(calibrationCoefficient, "Default"),
                MinimumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Minimum"),
                MaximumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Maximum")
            };
        }

        // AMBIENT LIGHT SENSOR "CHARLIE" COMMANDS:
        public int CalibrateCharlieResistor()
        {
            // Charlie's pull-up resistor has its own calibration interface, separate from
            // AmbientLightSensorCalibration used for the sensor itself.
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.PullupResistorCalibration;

            // Returns whatever integer the product's resistor calibration reports; nothing here
            // checks it against the range WriteCharlieResistorCorrection enforces.
            return calibration.Calibrate();
        }

        public void WriteCharlieResistorCorrection(int correction)
        {
            // Accepted corrections are 1 to 255; 0 is rejected as well as anything above 255.
            if ((correction < 1) || (correction > 255))
            {
                throw new ArgumentOutOfRangeException("correction", Resources.ALS_CorrectionValueOutOfRange);
            }

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.PullupResistorCalibration;

            calibration.WriteResistorCorrection(correction);
        }

        /// <summary>
        /// Also used by ReadCharlieSensorParameters, which merges the correction with the sensor
        /// values.
        /// </summary>
        public int ReadCharlieResistorCorrection()
        {
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.PullupResistorCalibration;

            return calibration.ReadResistorCorrection();
        }

        public void CalibrateCharlieSensor(int referenceValue)
        {
            if ((referenceValue < 0) || (referenceValue > 32767))
            {
                throw new ArgumentOutOfRangeException("referenceValue", Resources.ALS_ReferenceValueOutOfRange);
            }

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            sensorValues.AddValue(EnumAmbientLightSensorValue.ReferenceValue, referenceValue);

            calibration.Calibrate(sensorValues);
        }

        public void WriteCharlieSensorCoefficient(double coefficient)
        {
            if ((coefficient < 0) || (coefficient > 2.55))
            {
                throw new ArgumentOutOfRangeException("coefficient", Resources.ALS_CoefficientValueOutOfRange);
            }

            var coefficientQ13 = QNotation.ToQ(coefficient, 13);

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            sensorValues.AddValue(EnumAmbientLightSensorValue.CalibrationCoefficientChannel0, coefficientQ13);
            
            calibration.WriteSensorValues(sensorValues);
        }

        /// <summary>
        /// Combines one sensor value read with a separate resistor correction read, so two product
        /// API round trips make up one result.
        /// </summary>
        public CharlieSensorParameters ReadCharlieSensorParameters()
        {
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var values = calibration.ReadSensorValues();

            var coefficientQ13 = FindValue(values, EnumAmbientLightSensorValue.CalibrationCoefficientChannel0).Value;
            // Unlike Poliwag's start level, this value is used as read, with no fixed-point
            // conversion, matching CalibrateCharlieSensor, which sends its reference value
            // unconverted.
            var startLevel = FindValue(values, EnumAmbientLightSensorValue.ReferenceValue).Value;
            var iPhoto = FindValue(values, EnumAmbientLightSensorValue.AdCount).Value;
            
            var coefficient = QNotation.FromQ(coefficientQ13, 13);
            // Runs after the sensor values were read; a failure here discards the values already
            // read.
            var correction = ReadCharlieResistorCorrection();

            return new CharlieSensorParameters()
            {
                Coefficient = coefficient,
                StartLevel = startLevel,
                IPhoto = iPhoto,
                Correction = correction
            };
        }

        /// <summary>
        /// Reads Charlie's calibration coefficient limits plus its pull-up resistor coefficient
        /// limits from one configuration node.
        /// </summary>
        public CharlieSensorConfiguration ReadCharlieSensorConfiguration()
        {
            var sensorConfiguration = GetSensorConfiguration(AmbientLightSensorType.Charlie, "/ProductConfiguration/AmbientLightSensorConfiguration/CharlieAmbientLightSensor", 1);
            var configuration = sensorConfiguration.Item(0);
            var calibrationCoefficient = GetNode(configuration, "CalibrationCoefficients");
            // A missing PullUpResistorCoefficients child throws InvalidOperationException, so the
            // whole configuration read fails, not just the resistor limits.
            var pullUpResistorCoefficient = GetNode(configuration, "PullUpResistorCoefficients");

            return new CharlieSensorConfiguration()
            {
                ReferenceValue = GetInt32(configuration, "CharlieReferenceValue"),
                DefaultCalibrationCoefficient = GetDouble(calibrationCoefficient, "Default"),
                MinimumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Minimum"),
                MaximumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Maximum"),
                MinimumPullUpResistorCoefficient = GetDouble(pullUpResistorCoefficient, "Minimum"),
                MaximumPullUpResistorCoefficient = GetDouble(pullUpResistorCoefficient, "Maximum")
            };
        }

        // AMBIENT LIGHT SENSOR "PUPUMON" COMMANDS:
        public void CalibratePupumonSensor(int referenceValue)
        {
            // Reference value must be 0 to 32767 and is sent as an integer without fixed-point
            // conversion.
            if ((referenceValue < 0) || (referenceValue > 32767))
            {
                throw new ArgumentOutOfRangeException("referenceValue", Resources.ALS_ReferenceValueOutOfRange);
            }

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            // Pupumon uses the channel 0 reference value key even though it has a single value.
            sensorValues.AddValue(EnumAmbientLightSensorValue.ReferenceValueChannel0, referenceValue);

            calibration.Calibrate(sensorValues);
        }

        /// <summary>
        /// The coefficient is written under the channel 0 key after conversion with 13 fractional
        /// bits, the same form ReadPupumonSensorParameters converts back from.
        /// </summary>
        public void WritePupumonSensorCoefficient(double coefficient)
        {
            if ((coefficient < 0) || (coefficient > 2.55))
            {
                throw new ArgumentOutOfRangeException("coefficient", Resources.ALS_CoefficientValueOutOfRange);
            }

            int coefficientQ13 = QNotation.ToQ(coefficient, 13);

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            sensorValues.AddValue(EnumAmbientLightSensorValue.CalibrationCoefficientChannel0, coefficientQ13);

            calibration.WriteSensorValues(sensorValues);
        }

        /// <summary>
        /// Only the coefficient is read back; a missing coefficient value throws
        /// InvalidOperationException through FindValue.
        /// </summary>
        public PupumonSensorParameters ReadPupumonSensorParameters()
        {
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var values = calibration.ReadSensorValues();
            var coefficientQ13 = FindValue(values, EnumAmbientLightSensorValue.CalibrationCoefficientChannel0).Value;

            // NOTE: Sensor uses Q1.13 notation.
            var coefficient = QNotation.FromQ(coefficientQ13, 13);

            return new PupumonSensorParameters()
            {
                Coefficient = coefficient
            };
        }

        /// <summary>
        /// Requires the product's sensor kind to be Pupumon and at least one configuration node, of
        /// which only the first is used.
        /// </summary>
        public PupumonSensorConfiguration ReadPupumonSensorConfiguration()
        {
            var sensorConfiguration = GetSensorConfiguration(AmbientLightSensorType.Pupumon, "/ProductConfiguration/AmbientLightSensorConfiguration/PupumonAmbientLightSensor", 1);
            var configuration = sensorConfiguration.Item(0);
            var calibrationCoefficient = GetNode(configuration, "CalibrationCoefficients");

            return new PupumonSensorConfiguration()
            {
                ReferenceValue = GetInt32(configuration, "ReferenceValue"),
                DefaultCalibrationCoefficient = GetDouble(calibrationCoefficient, "Default"),
                MinimumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Minimum"),
                MaximumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Maximum")
            };
        }

        // AMBIENT LIGHT SENSOR "DIPRO" COMMANDS:
        public void CalibrateDiproSensor(int referenceValue)
        {
            // Same 0 to 32767 bound and integer handling as CalibratePupumonSensor.
            if ((referenceValue < 0) || (referenceValue > 32767))
            {
                throw new ArgumentOutOfRangeException("referenceValue", Resources.ALS_ReferenceValueOutOfRange);
            }

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            // Dipro also sends its reference value under the channel 0 key.
            sensorValues.AddValue(EnumAmbientLightSensorValue.ReferenceValueChannel0, referenceValue);

            calibration.Calibrate(sensorValues);
        }

        public void WriteDiproSensorCoefficient(double coefficient)
        {
            if ((coefficient < 0) || (coefficient > 2.55))
            {
                throw new ArgumentOutOfRangeException("coefficient", Resources.ALS_CoefficientValueOutOfRange);
            }
            
            int coefficientQ13 = QNotation.ToQ(coefficient, 13);

            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var sensorValues = calibration.CreateSensorValues();

            sensorValues.AddValue(EnumAmbientLightSensorValue.CalibrationCoefficientChannel0, coefficientQ13);

            calibration.WriteSensorValues(sensorValues);
        }

        /// <summary>
        /// Only the channel 0 coefficient is read and converted back from 13 fractional bits.
        /// </summary>
        public DiproSensorParameters ReadDiproSensorParameters()
        {
            var product = (Nokia.ProductApi.Product.IProduct7)papi.GetProduct();
            var calibration = product.HardwareTest.AmbientLightSensor.AmbientLightSensorCalibration;
            var values = calibration.ReadSensorValues();
            var coefficientQ13 = FindValue(values, EnumAmbientLightSensorValue.CalibrationCoefficientChannel0).Value;

            // NOTE: Sensor uses Q1.13 notation.
            var coefficient = QNotation.FromQ(coefficientQ13, 13);

            return new DiproSensorParameters()
            {
                Coefficient = coefficient
            };
        }

        /// <summary>
        /// Requires the product's sensor kind to be Dipro; the first configuration node supplies
        /// the reference value and coefficient limits.
        /// </summary>
        public DiproSensorConfiguration ReadDiproSensorConfiguration()
        {
            var sensorConfiguration = GetSensorConfiguration(AmbientLightSensorType.Dipro, "/ProductConfiguration/AmbientLightSensorConfiguration/DiproAmbientLightSensor", 1);
            var configuration = sensorConfiguration.Item(0);
            var calibrationCoefficient = GetNode(configuration, "CalibrationCoefficients");

            return new DiproSensorConfiguration()
            {
                ReferenceValue = GetInt32(configuration, "ReferenceValue"),
                DefaultCalibrationCoefficient = GetDouble(calibrationCoefficient, "Default"),
                MinimumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Minimum"),
                MaximumCalibrationCoefficient = GetDouble(calibrationCoefficient, "Maximum")
            };
        }

        /// <summary>
        /// Reads an integer parameter via GetLong and turns a COM failure, such as an absent
        /// parameter, into InvalidOperationException naming that parameter.
        /// </summary>
        private static int GetInt32(Framework.ITaConfiguration node, string parameter)
        {
            try
            {
                return node.GetLong(parameter);
            }
            catch (COMException)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.ALS_CannotReadNodeValue, parameter));
            }
        }

        /// <summary>
        /// Wraps COM failures as InvalidOperationException; ReadGreymonSensorConfiguration catches
        /// that exception type to default SkipChannelValue to false.
        /// </summary>
        private static bool GetBoolean(Framework.ITaConfiguration node, string parameter)
        {
            try
            {
                return node.GetBoolean(parameter);
            }
            catch (COMException)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.ALS_CannotReadNodeValue, parameter));
            }
        }

        /// <summary>
        /// Child node lookup with the same COM-to-InvalidOperationException conversion, so a
        /// missing child reports the child's name.
        /// </summary>
        private static Framework.TaConfiguration GetNode(Framework.ITaConfiguration parentNode, string childNode)
        {
            try
            {
                return parentNode.GetNode(childNode);
            }
            catch (COMException)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.ALS_CannotReadNodeValue, childNode));
            }
        }

        /// <summary>
        /// Reads a floating point parameter; failures surface as InvalidOperationException carrying
        /// the parameter name.
        /// </summary>
        private static double GetDouble(Framework.ITaConfiguration node, string parameter)
        {
            try
            {
                return node.GetDouble(parameter);
            }
            catch (COMException)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.ALS_CannotReadNodeValue, parameter));
            }
        }

        /// <summary>
        /// Runs any ReadNodes operation and reports COM failure as false with nodes set to null
        /// instead of throwing; other exception types pass through.
        /// </summary>
        private static bool TryReadNode(ReadNodes readOperation, string xpath, out Framework.TaConfigurationNodes nodes)
        {
            try
            {
                nodes = readOperation(xpath);

                return true;
            }
            catch (COMException)
            {
                nodes = null;

                return false;
            }
        }

        /// <summary>
        /// Looks up one entry in a value set read from the sensor and turns a COM failure into
        /// InvalidOperationException, keeping the COM exception as the inner exception.
        /// </summary>
        private static AmbientLightSensorValue FindValue(AmbientLightSensorValues sensorValues, EnumAmbientLightSensorValue valueType)
        {
            try
            {
                return sensorValues.FindValue(valueType);
            }
            catch (COMException ex)
            {
                // The HRESULT is formatted as uppercase hexadecimal and compared with one fixed
                // code; only that code gets the resource message about reading from the sensor,
                // and every other code keeps the COM message.
                var newException = new InvalidOperationException(ex.ErrorCode.ToString("X", CultureInfo.InvariantCulture) == "840F120C"
                        ? Resources.ALS_CannotReadValueFromSensor
                        : ex.Message, ex);

                throw newException;
            }
        }

        /// <summary>
        /// Relays the product API's state change to this class's own StateChanged event through the
        /// shared utility, using this accessor as the sender.
        /// </summary>
        private void OnPapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            Utilities.TryHandleEvent(this, e, StateChanged);
        }

        /// <summary>
        /// Central guard for every ReadXxxSensorConfiguration method: the product's detected sensor
        /// kind must match, and the path must yield at least nodeCount nodes.
        /// </summary>
        private Framework.ITaConfigurationNodes GetSensorConfiguration(AmbientLightSensorType sensorType, string sensorConfigurationPath, int nodeCount)
        {
            // Reading SensorType can itself throw, for a product with no sensor or an unknown
            // kind, before the comparison is made.
            if (SensorType != sensorType)
            {
                throw new InvalidOperationException(Resources.ALS_InvalidSensorType);
            }

            var sensorConfiguration = ReadDataPackageNodes(sensorConfigurationPath);

            // A null result and too few nodes get the same message; for example the Greymon path
            // with one Channel node fails the 2-node minimum.
            if ((sensorConfiguration == null) || (sensorConfiguration.Count < nodeCount))
            {
                throw new InvalidOperationException(Resources.ALS_CannotDetermineSensorConfiguration);
            }

            return sensorConfiguration;
        }

        /// <summary>
        /// Treats a null result and an empty node list both as "absent", which is how SensorType
        /// probes each sensor kind's node.
        /// </summary>
        private bool IsNodeExists(string nodePath)
        {
            var node = ReadDataPackageNodes(nodePath);

            return (node != null) && (node.Count > 0);
        }
    }
}
