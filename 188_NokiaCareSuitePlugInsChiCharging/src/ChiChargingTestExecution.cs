/*
 * Talks to the device for the charging test through two injected interfaces. IChiCharging switches
 * USB and wireless charging and reads battery status, while IChiNta2 carries raw ADC measurement
 * requests. Each measurement builds a fresh converter and re-initializes nta2 with it, then sends
 * a one-item block sequence holding an EmAdcRawMeasureRequest. It waits for the result and returns
 * the first ADC reading of the first response item. A send that is not Accepted, or a wait that
 * does not end in Success, throws InvalidOperationException; ChargingWorker catches it and reports
 * an error.
 */
using System;







using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Nokia.Chi.Adaptation;
using Nokia.Chi.Product;
using Nokia.Chi.Product.Charging;
using Nokia.Chi.Product.Nta2;
using Nokia.NtaBlockLibrary;
using BlockItem = Nokia.NtaBlockLibrary.BlockItem;

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Provides charging test spefic methods.
    /// </summary>
    public class ChiChargingTestExecution : IChiChargingTestExecution
    {
        /// <summary>
        /// Passed unchanged to SetChargingTargetVoltage each time USB charging is turned on.
        /// </summary>
        private const int UsbVoltageChargingLevel = 4250;

        private IChiCharging charging;
        private IChiNta2 nta2;

        /// <summary>
        /// initializes a new instance of the <see cref="ChiChargingTestExecution"/> class
        /// </summary>
        /// <param name="charging">IChiCharging to use charging related methods.</param>
        /// <param name="chiNta2">IChiNta2 to use NTA2 features.</param>
        [CLSCompliant(false)]
        public ChiChargingTestExecution(IChiCharging charging, IChiNta2 chiNta2)
        {
            // Both interfaces are required; a null argument throws ArgumentNullException naming
            // that parameter.
            if (charging == null)
            {
                throw new ArgumentNullException("charging");
            }
            if (chiNta2 == null)
            {
                throw new ArgumentNullException("chiNta2");
            }
            this.charging = charging;
            this.nta2 = chiNta2;
        }

        /// <summary>
        /// Reads device battery status.
        /// </summary>
        /// <returns>BatteryStatus details</returns>
        public BatteryStatus ReadBatteryStatus()
        {
            return charging.GetBatteryStatus();
        }

        /// <summary>
        /// Gets battery amp.
        /// Using NtaBlockLibrary method (EmAdcRawMeasureRequest) to read charging info from Nta2 feature.
        /// </summary>
        /// <param name="chargingMode">Charging mode</param>
        /// <returns>Battery amp in milliamp</returns>
        public int GetIBat(ChiChargingMode chargingMode)
        {
            // Only Charging maps to UsbCharging; every other ChiChargingMode value, ChargingOff
            // included, maps to NoChargingMode.
            return this.ReadIBat(chargingMode == ChiChargingMode.Charging ? EmChargeMode.UsbCharging : EmChargeMode.NoChargingMode);
        }

        /// <summary>
        /// Sets USB charging on or off
        /// </summary>
        /// <param name="chargingOn">if true then sets USB charging ON, else OFF</param>
        public void SetUsbCharging(bool chargingOn)
        {
            if (chargingOn)
            {
                // The target voltage is set before USB control is switched on; switching off does
                // not touch it.
                this.charging.SetChargingTargetVoltage(UsbVoltageChargingLevel);
                this.charging.UsbChargingControlOn();
            }
            else
            {
                this.charging.UsbChargingControlOff();
            }
        }

        /// <summary>
        /// Sets wireless charging on or off
        /// </summary>
        /// <param name="chargingOn">if true then sets wireless charging ON, else OFF</param>
        public void SetWirelessCharging(bool chargingOn)
        {
            if (chargingOn)
            {
                charging.WirelessChargingControlOn();
            }
            else
            {
                charging.WirelessChargingControlOff();
            }
        }

        /// <summary>
        /// Checks if charger is inserted.
        /// </summary>
        /// <returns>True, if charger is inserted, else False</returns>
        public bool CheckIfWirelessChargerConnected()
        {
            // A new converter is built and nta2 re-initialized on every call, so each request uses
            // the subblock and response converters from ChiNta2EMConversions.
            Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter converter = new Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter();

            converter.AddSubblockConverters(Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2EMConversions.INta2EMSubblockConverterConverters);
            converter.AddResponseConverters(Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2EMConversions.INta2EMResponseSubblocConverters);
            this.nta2.Initialize(converter);
            EmAdcRawMeasureRequest emAdcRawMeasureRequest = new EmAdcRawMeasureRequest();
            // Detection measures with charging mode off, 500 in the time field, and VCHAR averaged
            // over 10 samples.
            emAdcRawMeasureRequest.ChargeMode = EmChargeMode.NoChargingMode;
            emAdcRawMeasureRequest.Time = (ushort)500;
            emAdcRawMeasureRequest.AdcChannelReadings = EmAdcWirelessChargerDetect();
            BlockSequence blockSequenceRequestMessage = new BlockSequence();
            BlockItem blockItemRequestMessage = new BlockItem("request", emAdcRawMeasureRequest);
            blockSequenceRequestMessage.Items.Add(blockItemRequestMessage);
            // Both the send and the wait allow 5000 ms, and the failing status is put into the
            // exception message.
            Nokia.NtaBlockLibrary.BlockResponse responseStatus = nta2.SendSequenceRequest(blockSequenceRequestMessage, TimeSpan.FromMilliseconds(5000.0));
            if (responseStatus.Status != DeviceResponseStatuses.Accepted)
            {
                throw new InvalidOperationException("Invalid sending response: " + responseStatus.Status);
            }

            BlockResponse blockResponse = nta2.WaitForResults(TimeSpan.FromMilliseconds(5000.0));
            if (blockResponse.Status != DeviceResponseStatuses.Success)
            {
                throw new InvalidOperationException("Invalid waiting response: " + blockResponse.Status);
            }

            // The wait response is cast to a BlockSequence and its first item to a raw measure
            // response; one channel was requested, so only reading 0 is used.
            EmAdcRawMeasureResponse sbEm = (EmAdcRawMeasureResponse)((BlockSequence)blockResponse).Items[0].SubBlock;
            // Any non-zero raw value counts as a connected charger; exactly 0 means none.
            return (sbEm.AdcReadings[0].AdcResult != 0);
        }

        /// <summary>
        /// Read charge voltage from wireless charger
        /// </summary>
        /// <returns>Charger voltage in value</returns>
        public int ReadVChar()
        {
            // Same request path as detection, but in WirelessCharging mode with a single-sample
            // VCHAR reading.
            Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter converter = new Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter();

            converter.AddSubblockConverters(Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2EMConversions.INta2EMSubblockConverterConverters);
            converter.AddResponseConverters(Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2EMConversions.INta2EMResponseSubblocConverters);

            nta2.Initialize(converter);

            EmAdcRawMeasureRequest emAdcRawMeasureRequest = new EmAdcRawMeasureRequest();
            emAdcRawMeasureRequest.ChargeMode = EmChargeMode.WirelessCharging;
            emAdcRawMeasureRequest.Time = 500;
            emAdcRawMeasureRequest.AdcChannelReadings = EmAdcWirelessChargingVoltageReading();
            BlockSequence blockSequenceRequestMessage = new BlockSequence();
            BlockItem blockItemRequestMessage = new BlockItem("request", emAdcRawMeasureRequest);
            blockSequenceRequestMessage.Items.Add(blockItemRequestMessage);
            Nokia.NtaBlockLibrary.BlockResponse responseStatus = nta2.SendSequenceRequest(blockSequenceRequestMessage, TimeSpan.FromMilliseconds(5000.0));
            if (responseStatus.Status != DeviceResponseStatuses.Accepted)
            {
                throw new InvalidOperationException("Invalid sending response: " + responseStatus.Status);
            }

            BlockResponse blockResponse = nta2.WaitForResults(TimeSpan.FromMilliseconds(5000.0));
            if (blockResponse.Status != DeviceResponseStatuses.Success)
            {
                throw new InvalidOperationException("Invalid waiting response: " + blockResponse.Status);
            }
            EmAdcRawMeasureResponse sbEm = (EmAdcRawMeasureResponse)((BlockSequence)blockResponse).Items[0].SubBlock;

            // The raw value is returned unscaled; ChargingWorker compares it with its 6500 to 7500
            // range.
            return sbEm.AdcReadings[0].AdcResult;
        }

        /// <summary>
        /// IBAT channel with 10 averages, used by ReadIBat for current readings.
        /// </summary>
        private static List<EmAdcChannelReading> EmAdcChannelReadings()
        {
            List<EmAdcChannelReading> list = new List<EmAdcChannelReading>();

            EmAdcChannelReading emAdcChannelReading = new EmAdcChannelReading();
            emAdcChannelReading.ADCLogicalChannel = EmAdcLogicalChannel.IBAT;
            emAdcChannelReading.NumOfAverages = 10;
            list.Add(emAdcChannelReading);

            return list;
        }

        /// <summary>
        /// VCHAR with 10 averages, used for the one-off charger detection.
        /// </summary>
        private static List<EmAdcChannelReading> EmAdcWirelessChargerDetect()
        {
            List<EmAdcChannelReading> list = new List<EmAdcChannelReading>();

            EmAdcChannelReading emAdcChannelReading = new EmAdcChannelReading();
            emAdcChannelReading.ADCLogicalChannel = EmAdcLogicalChannel.VCHAR;
            emAdcChannelReading.NumOfAverages = 10;
            list.Add(emAdcChannelReading);

            return list;
        }

        /// <summary>
        /// VCHAR with 1 average, used for each repeated voltage poll in the wireless loop.
        /// </summary>
        private static List<EmAdcChannelReading> EmAdcWirelessChargingVoltageReading()
        {
            List<EmAdcChannelReading> list = new List<EmAdcChannelReading>();

            EmAdcChannelReading emAdcChannelReading = new EmAdcChannelReading();
            emAdcChannelReading.ADCLogicalChannel = EmAdcLogicalChannel.VCHAR;
            emAdcChannelReading.NumOfAverages = 1;
            list.Add(emAdcChannelReading);

            return list;
        }

        /// <summary>
        /// Sends one IBAT measurement in the given EM charge mode with 1000 in the time field,
        /// twice what the VCHAR requests use. It returns the first raw reading unchanged, and
        /// GetIBat is its only caller.
        /// </summary>
        private int ReadIBat(EmChargeMode chargingMode)
        {
            Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter converter = new Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter();
            converter.AddSubblockConverters(Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2EMConversions.INta2EMSubblockConverterConverters);
            converter.AddResponseConverters(Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2EMConversions.INta2EMResponseSubblocConverters);
            this.nta2.Initialize(converter);

            EmAdcRawMeasureRequest emAdcRawMeasureRequest = new EmAdcRawMeasureRequest();
            emAdcRawMeasureRequest.ChargeMode = chargingMode;
            emAdcRawMeasureRequest.Time = (ushort)1000;
            emAdcRawMeasureRequest.AdcChannelReadings = EmAdcChannelReadings();

            BlockSequence blockSequenceRequestMessage = new BlockSequence();
            BlockItem blockItemRequestMessage = new BlockItem("request", emAdcRawMeasureRequest);
            blockSequenceRequestMessage.Items.Add(blockItemRequestMessage);
            Nokia.NtaBlockLibrary.BlockResponse responseStatus = nta2.SendSequenceRequest(blockSequenceRequestMessage, TimeSpan.FromMilliseconds(5000));
            if (responseStatus.Status != DeviceResponseStatuses.Accepted)
            {
                throw new InvalidOperationException("Invalid sending response: " + responseStatus.Status);
            }

            BlockResponse waitResponse = nta2.WaitForResults(TimeSpan.FromMilliseconds(5000));
            if (waitResponse.Status != DeviceResponseStatuses.Success)
            {
                throw new InvalidOperationException("Invalid waiting response: " + waitResponse.Status);
            }

            EmAdcRawMeasureResponse response = (EmAdcRawMeasureResponse)((BlockSequence)waitResponse).Items[0].SubBlock;

            return response.AdcReadings[0].AdcResult;
        }
    }
}
