/*
 * Carries one gyroscope calibration result as text: a sample offset, its standard deviation and a
 * ZRLvsTemp coefficient for each of the X, Y and Z axes, plus sample count, temperature and
 * temperature delta; the view's SetResults accepts a filled instance.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration
{
    public class GyroscopeCalibrationData
    {
        #region Public Properties
        /// <summary>
        /// Every value is stored as a string, so nothing here parses, checks units or checks
        /// ranges, and each property stays null until a caller sets it.
        /// </summary>
        public String OffsetSampleStdDevX        {
            get;
            set;
        }

        public String OffsetSampleStdDevY        {
            get;
            set;
        }

        public String OffsetSampleStdDevZ        {
            get;
            set;
        }

        public String OffsetSampleX        {
            get;
            set;
        }

        public String OffsetSampleY        {
            get;
            set;
        }

        public String OffsetSampleZ        {
            get;
            set;
        }

        public String SampleCount        {
            get;
            set;
        }

        public String Temperature        {
            get;
            set;
        } 

        /// <summary>
        /// Kept apart from Temperature; this class never derives one from the other.
        /// </summary>
        public String TemperatureDelta        {
            get;
            set;
        }

        public String ZRLvsTempCoefficientX        {
            get;
            set;
        }

        public String ZRLvsTempCoefficientY        {
            get;
            set;
        }

        public String ZRLvsTempCoefficientZ        {
            get;
            set;
        }
        #endregion
    }
}
