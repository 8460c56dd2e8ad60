/*
 * Holds the phone test interface for one calibration session and records that phone's connection
 * ID once, when the object is built. Release drops the held interface reference, while
 * ConnectionId keeps the value it captured.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
        /// <summary>
        /// Communication facility that supports automatic sensor calibration.
        /// </summary>
        internal partial class AmbientLightSensorCalibration
        {            
            private IChiTest targetChiTest;

            public AmbientLightSensorCalibration(IChiTest targetPhoneChi)
            {
                if (targetPhoneChi == null)
                {
                    throw new ArgumentNullException("targetPhoneChi");
                }

                this.targetChiTest = targetPhoneChi;
                // The ID is read only here and stored, so later changes to the phone's connection
                // do not change this property.
                ConnectionId = targetChiTest.GetConnection().GetConnectionId();
            }

            public string ConnectionId
            {
                get;
                private set;
            }

            public void Release()
            {
                targetChiTest = null;
            }
        }
}
