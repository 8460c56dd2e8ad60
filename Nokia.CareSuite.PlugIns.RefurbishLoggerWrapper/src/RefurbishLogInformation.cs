/*
 * What one refurbish (or product code change) writes into the refurbish log: the identity of the
 * product, the firmware it got, and whether it succeeded with the error text when not.
 */
namespace Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper
{
    /// <summary>
    /// Information of one refurbish log entry.
    /// </summary>
    public class RefurbishLogInformation
    {
        /// <summary>Gets or sets the IMEI of the product.</summary>
        public string Imei { get; set; }

        /// <summary>Gets or sets the MEID of the product.</summary>
        public string Meid { get; set; }

        /// <summary>Gets or sets the ESN of the product.</summary>
        public string Esn { get; set; }

        /// <summary>Gets or sets the product serial number.</summary>
        public string Psn { get; set; }

        /// <summary>Gets or sets the type designator of the product.</summary>
        public string TypeDesignator { get; set; }

        /// <summary>Gets or sets the model name of the product.</summary>
        public string ModelName { get; set; }

        /// <summary>Gets or sets the firmware version written to the product.</summary>
        public string FirmwareVersion { get; set; }

        /// <summary>Gets or sets a value indicating whether the refurbish succeeded.</summary>
        public bool RefurbishSucceed { get; set; }

        /// <summary>Gets or sets the error text of a failed refurbish.</summary>
        public string RefurbishErrorText { get; set; }
    }
}
