/*
 * Bundles a list of measured colour samples with the process kind, the measurement time and the
 * camera, spectrometer and tester identifiers, and is passed whole to DisplayWriteCalibrationData.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Braretix.Product.UserInterface
{
    public enum CalibMeasurementProcess
    {
        ForLinearisation = 0x1,
        WithLinearisation = 0x2
    }


    public struct ColorCalibrationData
    {
        public CalibMeasurementProcess CalibrationMeasurementProcess;
        public DateTime MeasurementDate;
        public string CameraId;
        public string SpectometerId;
        public string TesterId;
        public List<CalibrationDataMeasured> CalibrationDatas;
    }
}
