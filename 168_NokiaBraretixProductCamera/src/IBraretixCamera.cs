using Nokia.Braretix;
namespace Nokia.Braretix.Product.Camera
{
    /// <summary>
    /// camera sensor config
    /// </summary>
	public enum SensorConfig : int
	{
		/// <summary>
		/// defective pixel test
		/// </summary>
		DefectivePixelTest=1,

		/// <summary>
		/// couplet test
		/// </summary>
		CoupletTest=2,
        
		/// <summary>
		/// brightness test
		/// </summary>
		BrightnessTest=4,
		
		/// <summary>
		/// vignetting test
		/// </summary>
		VignettingTest=8,

		/// <summary>
		/// shutter test
		/// </summary>
		ShutterTest=16,

		/// <summary>
		/// nd filter test
		/// </summary>
		NdFilterTest=32,
		
		/// <summary>
		/// Af brightness test
		/// </summary>
		AfBrightnessTest=64,

		/// <summary>
		/// iris test
		/// </summary>
		IrisTest=128,

		/// <summary>
		/// blemish test
		/// </summary>
		BlemishTest=256,

		/// <summary>
		/// hot pixel test
		/// </summary>
		HotPixelTest=512
	};

    /// <summary>
    /// interface for the camera functions
    /// </summary>
	public interface IBraretixCamera:IInitializable,IReleasable
	{
        /// <summary>
        /// abstraction for the configuration timeout
        /// </summary>
		long ConfigureTimeout
		{
			// The plain long has no unit in its type, and this interface does not fix one. Callers
			// and implementations must agree on the unit, for example milliseconds or seconds.
			get;
			// The setter is part of the contract, so every implementation must accept writes to
			// this timeout, not just expose a fixed value.
			set;
		}

        /// <summary>
        /// abstraction for the command response timeout
        /// </summary>
        System.TimeSpan ResponseTimeout
        {
            // Unlike ConfigureTimeout, this value is a TimeSpan, so it carries its own unit. Do
            // not convert one timeout into the other by copying the raw number.
            get;
            // This timeout is writable through the interface, so callers may change it between
            // commands. An implementation should read the current value when it waits rather than
            // keep a copy.
            set;
        }

        /// <summary>
        /// commands the camera subsystem to take a picture
        /// </summary>
        /// <param name="cameraId">ID of the camera to be used</param>
        /// <param name="flash">Use the flash while taking the picture?</param>
        /// <param name="filePath">Path for saving the file on the ME</param>
        /// <param name="fileName">File name for the image on the ME</param>
        /// <returns>0 if successful</returns>
        long SnapPicture(int cameraId,bool flash,string filePath,string fileName);

        /// <summary>
        /// Picture fetch for transferring a picture from the ME to the PC
        /// </summary>
        /// <param name="filePath">Path at the PC</param>
        /// <param name="fileName">File name at the PC</param>
        /// <returns>0 if successful</returns>
        long FetchPicture(string filePath,string fileName);
        /// <summary>
        /// This function is used to read back and copy to PC client camera test
        /// results stored at the file system of ME in file "hwtestresults.ini" 
        /// under "/systemdata/Nokia/FlashData/camhw/" directory. 
        /// </summary>
        /// <param name="cameraId">camera id</param>
        /// <returns>CameraResult struct</returns>
        CameraResult ReadTestResult(int cameraId);
        /// <summary>
        /// This function is used to enable the camera test.
        /// for manual test
        /// </summary>
        /// <param name="cameraId">camera id</param>
        /// <param name="cameraConfig">camera configuration</param>
        /// <returns>0 if successful</returns>
        int RunTest(int cameraId, int cameraConfig);
        /// <summary>
        /// This function is used to flash the flashlight during camera flashlight test
        /// </summary>
        /// <returns>0 if successful</returns>
        int FlashlightFlash();
        /// <summary>
        /// This function is used to shutdown (power off) the camera module/device after 
        /// camera testing.
        /// </summary>
        /// <returns>0 if successful</returns>
        int CameraShutdown();
        /// <summary>
        /// This function is used to switch on/off the flashlight.
        /// </summary>
        /// <returns>0 if successful</returns>
        int CameraTorchSwitch(bool torchOn);

        /// <summary>
        /// This function is used to enable the camera test.
        /// </summary>
        /// <returns>0 if successful</returns>
        int CameraTestReq(byte commandID);


        /// <summary>
        /// This function is used to get the camera testing result of main sensor.
        /// </summary>
        /// <returns>CameraResultMainSensor struct</returns>
        CameraResultMainSensor CameraTestGetResultMain();

        /// <summary>
        /// This function is used to get the camera testing result of second sensor.
        /// </summary>
        /// <returns>CameraResultSecondSensor struct</returns>
        CameraResultSecondSensor CameraTestGetResultSecond();

        /// <summary>
        /// This function is used to get the camera testing result of auto focus.
        /// </summary>
        /// <returns>CameraResultAF struct</returns>
        CameraResultAF CameraTestGetResultAF();
		

	}
}
