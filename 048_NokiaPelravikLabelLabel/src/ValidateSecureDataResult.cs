namespace Nokia.Pelravik.Label.Label
{
    /// <summary>
    /// Defines results of a secure data validation (<see cref="IPelravikLabel.ValidateSecureData"/> call).
    /// </summary>
    public class ValidateSecureDataResult
    {
        private byte[] localValidationCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateSecureDataResult"/> class.
        /// </summary>
        public ValidateSecureDataResult()
        {
            ValidationResult = false;
            localValidationCode = new byte[0];
        }

        /// <summary>
        /// Gets a value indicating whether the validation was success or not.
        /// </summary>
        public bool ValidationResult { get; internal set; }

        /// <summary>
        /// Retrieves a copy of the validation code.
        /// </summary>
        /// <returns>A validation code.</returns>
        public byte[] ValidationCode()
        {
            return (byte[]) localValidationCode.Clone();
        }

        /// <summary>
        /// Sets the validation code.
        /// </summary>
        /// <param name="validationCode">The validation code.</param>
        internal void SetInternalValidationCode(byte[] validationCode)
        {
            localValidationCode = validationCode;
        }
    }
}
