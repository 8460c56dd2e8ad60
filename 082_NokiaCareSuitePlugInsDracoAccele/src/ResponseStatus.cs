namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    internal enum ResponseStatus
    {
        /// <summary>
        /// Response_success
        /// </summary>
        Ok = 0x00,
        /// <summary>
        /// Response_fail
        /// </summary>
        Fail = 0x01,
        /// <summary>
        /// Response_not_supported
        /// </summary>
        NoSupport = 0x02,
        /// <summary>
        /// Error with i2c bus itself
        /// </summary>
        I2CFail = 0x03,
        /// <summary>
        /// Can't resolve command since device is reserved by OEM App
        /// </summary>
        AlreadyInUse = 0x04
    }
}
