/*
 * Chi copy of the Braretix user interface library's ColorCalibrationData.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// Values start at 1; 0 is not a member, so a default-initialised field holds no named process.
    /// </summary>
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
        /// <summary>
        /// One entry per colour shown; the list is a reference, so a default struct holds null
        /// here.
        /// </summary>
        public List<CalibrationDataMeasured> CalibrationDatas;
    }
}
