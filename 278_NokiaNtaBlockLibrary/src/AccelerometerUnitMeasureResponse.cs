/*
 * Carries the X, Y and Z gravity readings of an accelerometer unit measurement as a response sub
 * block, with status and info handled by the ResponseSubBlock base. The three readings are plain
 * integers with no range checks, and their unit is not fixed here.
 */
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Represents an AcceleratorUnitMeasureResponse instrument sub block
    /// </summary>
    public sealed class AccelerometerUnitMeasureResponse : ResponseSubBlock
    {
        public AccelerometerUnitMeasureResponse()
        {
        }

        public AccelerometerUnitMeasureResponse(int status, int info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Passes status and info to the base, then sets each axis. With the parameterless
        /// constructor all three readings stay at zero.
        /// </summary>
        public AccelerometerUnitMeasureResponse(int status, int info, int gravityX, int gravityY, int gravityZ)
            : base(status, info)
        {
            GravityX = gravityX;
            GravityY = gravityY;
            GravityZ = gravityZ;
        }

        /// <summary>
        /// A fixed tag for this response kind, independent of the readings.
        /// </summary>
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AccelerometerUnitMeasureResponse; }
        }

        #region Locals
        private int gravityX;
        private int gravityY;
        private int gravityZ;
        #endregion

        #region AccelerometerUnitMeasureResponse Methods
        public int GravityX
        {
            get
            {
                return gravityX;
            }
            set
            {
                gravityX = value;
            }
        }

        public int GravityY
        {
            get
            {
                return gravityY;
            }
            set
            {
                gravityY = value;
            }
        }

        public int GravityZ
        {
            get
            {
                return gravityZ;
            }
            set
            {
                gravityZ = value;
            }
        }

        #endregion
    }
}
