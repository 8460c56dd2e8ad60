namespace Nokia.Braretix.Product.Camera
{
    /// <summary>
    /// Result structure used for Camere test
    /// </summary>
    public struct CameraResult
    {
        /// <summary>
        /// Overall test status
        /// </summary>
        public int TestResultStatus;

        /// <summary>
        /// Camera id
        /// </summary>
        public int CameraId;

        /// <summary>
        /// Total number of pixel for camera
        /// </summary>
        public int TotalPixels;

        /// <summary>
        /// Vignetting value
        /// </summary>
        public int Vignetting;

        /// <summary>
        /// Exposure time
        /// </summary>
        public int ExposureTime;

        /// <summary>
        /// Analog gain
        /// </summary>
        public int AnalogGain;

        /// <summary>
        /// Lower average brightness value 
        /// </summary>
        public int AverageBrightnessLow;

        /// <summary>
        /// Higher average brightness value
        /// </summary>
        public int AverageBrightnessHigh;

        /// <summary>
        /// Minor couplet centre value
        /// </summary>
        public int MinorCoupletCentre;

        /// <summary>
        /// MInor couplet border
        /// </summary>
        public int MinorCoupletBorder;

        /// <summary>
        /// Major couplet centre
        /// </summary>
        public int MajorCoupletCentre;
        
        /// <summary>
        /// Major couplet border
        /// </summary>
        public int MajorCoupletBorder;
        
        /// <summary>
        /// Green Red Dead Pixel count
        /// </summary>
        public int GreenRedDeadPixels;
        
        /// <summary>
        /// GreenBlue Dead Pixels
        /// </summary>
        public int GreenBlueDeadPixels;
        
        /// <summary>
        /// Red dead pixel
        /// </summary>
        public int RedDeadPixels;
        
        /// <summary>
        /// Blue dead pixel
        /// </summary>
        public int BlueDeadPixels;
        
        /// <summary>
        /// Green red weak pixel
        /// </summary>
        public int GreenRedWeakPixels;
        
        /// <summary>
        /// Green blue weak pixel
        /// </summary>
        public int GreenBlueWeakPixels;
        
        /// <summary>
        /// Red weak pixel
        /// </summary>
        public int RedWeakPixels;
        
        /// <summary>
        /// Blue weak
        /// </summary>
        public int BlueWeakPixels;
        
        /// <summary>
        /// Digital Gain
        /// </summary>
        public int DigitalGain;
        
        /// <summary>
        /// ND filter brightness lower value
        /// </summary>
        public int NdFilterBrightnessLow;
        
        /// <summary>
        /// ND filter brightness higher value
        /// </summary>
        public int NdFilterBrightnessHigh;
        
        /// <summary>
        /// Shutter brightness lower
        /// </summary>
        public int ShutterBrightnessLow;
        
        /// <summary>
        /// Shutter brightnesshigher
        /// </summary>
        public int ShutterBrightnessHigh;

        /// <summary>
        /// infinity vignetting
        /// </summary>
        public int InfinityVignetting;
        
        /// <summary>
        /// Lower value of infinity brightness
        /// </summary>
        public int InfinityBrightnessLow;
        
        /// <summary>
        /// Higher value of infinity brightness 
        /// </summary>
        public int InfinityBrightnessHigh;
        
        /// <summary>
        /// Macro vignettin
        /// </summary>
        public int MacroVignetting;
        
        /// <summary>
        /// lower macro brightness value
        /// </summary>
        public int MacroBrightnessLow;
        
        /// <summary>
        /// Higher value of macro brightness
        /// </summary>
        public int MacroBrightnessHigh;
        
        /// <summary>
        /// Iris Apperture value
        /// </summary>
        public int[] IrisAperture;
        
        /// <summary>
        /// Lower blemish count 
        /// </summary>
        public int BlemishCountLow;
        
        /// <summary>
        /// Higher blemish count
        /// </summary>
        public int BlemishCountHigh;
        
        /// <summary>
        /// Lower Threshold 
        /// </summary>
        public int TresholdLow;
        
        /// <summary>
        /// Higher threshold 
        /// </summary>
        public int TresholdHigh;
        
        /// <summary>
        /// Hot Pixel exposure time 
        /// </summary>
        public int HotPixelExposureTime;
        
        /// <summary>
        /// Hot Pixel analog gain 
        /// </summary>
        public int HotPixelAnalogGain;
        
        /// <summary>
        /// Hot pixel dead pixel count
        /// </summary>
        public int HotPixelDeadPixels;
        
        /// <summary>
        /// Hot pixel weak pixel count
        /// </summary>
        public int HotPixelWeakPixels;
        
        /// <summary>
        /// Lower value of Hot pixel average brightness 
        /// </summary>
        public int HotPixelAveraBrightnessLow;
        
        /// <summary>
        /// Higher value of Hot pixel average brightness 
        /// </summary>
        public int HotPixelAverageBrightnessHigh;
        
        /// <summary>
        /// Hot pixel minor couplet centre 
        /// </summary>
        public int HotPixelMinorCoupletCentre;
        
        /// <summary>
        /// Hot pixel minor couplet border 
        /// </summary>
        public int HotPixelMinorCoupletBorder;
        
        /// <summary>
        /// Hot Pixel major couplet centre 
        /// </summary>
        public int HotPixelMajorCoupletCentre;
        
        /// <summary>
        /// Hot Pixel major couplet border 
        /// </summary>
        public int HotPixelMajorCoupletBorder;
    }

    /// <summary>
    /// Camera result for auto focus test
    /// </summary>
    public struct CameraResultAF
    {
        /// <summary>
        /// Test ok or not
        /// </summary>
        public byte Status;
        
        /// <summary>
        /// Result of auto focus
        /// </summary>
        public short AFResult;
    }

    /// <summary>
    /// Camera result for main sensor test 
    /// </summary>
    public struct CameraResultMainSensor
    {
        /// <summary>
        /// Test ok or not
        /// </summary>
        public byte Status;
        
        /// <summary>
        /// Relative Illumination
        /// </summary>
        public short RelativeIllumination;
        
        /// <summary>
        /// Average brightness of corner
        /// </summary>
        public short AverageBrightnessCorner;
       
        /// <summary>
        /// Average brightness of center
        /// </summary>
        public short AverageBrightnessCenter;
        
        /// <summary>
        /// blemish count
        /// </summary>
        public short BlemishCnt;
        
        /// <summary>
        /// primary minor defect count
        /// </summary>
        public short PrimaryMinorDefectCnt;
        
        /// <summary>
        /// Secondary minor defect count 
        /// </summary>
        public short SecondaryMinorDefectCnt;
        
        /// <summary>
        /// primary major defect count
        /// </summary>
        public short PrimaryMajorDefectCnt;
        
        /// <summary>
        /// secondary major defect count
        /// </summary>
        public short SecondaryMajorDefectCnt;
        
        /// <summary>
        /// primary minor couplet count
        /// </summary>
        public short PrimaryMinorCoupletCnt;
        
        /// <summary>
        /// secondaru minor couplet count
        /// </summary>
        public short SecondaryMinorCoupletCnt;
        
        /// <summary>
        /// primary major couplet count 
        /// </summary>
        public short PrimaryMajorCoupletCnt;
        
        /// <summary>
        /// secondary major couplet count
        /// </summary>
        public short SecondaryMajorCoupletCnt;
    }

    /// <summary>
    /// Camera result for second sensor test
    /// </summary>
    public struct CameraResultSecondSensor
    {
        /// <summary>
        /// Test ok or not
        /// </summary>
        public byte Status;
        
        /// <summary>
        /// Relative Illumination
        /// </summary>
        public short RelativeIllumination;
        
        /// <summary>
        /// Average brightness of corner
        /// </summary>
        public short AverageBrightnessCorner;
        
        /// <summary>
        /// Average brightness of center
        /// </summary>
        public short AverageBrightnessCenter;
    }
}
