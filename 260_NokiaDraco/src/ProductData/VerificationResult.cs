namespace Nokia.Draco.ProductData
{
    /// <summary>
    /// Result of a verification
    /// </summary>
    public class VerificationResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the actual data matches the reference data
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Gets or sets the data read from the device
        /// </summary>
        public string ActualData { get; set; }

        /// <summary>
        /// Gets or sets the reference data
        /// </summary>
        public string ReferenceData { get; set; }
    }
}
