/*
 * Checks bytes against the Digest of a package or a package file: the bytes are hashed with the
 * digest's method (SHA256, SHA1 or MD5) and Validate compares the hash with the hex value.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Security
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;

    internal sealed class DigestValidator : IBitValidator, IDisposable
    {
        private readonly HashAlgorithm algorithm;
        private readonly string expectedDigest;
        private readonly string subject;

        public DigestValidator(string method, string expectedDigest, string subject)
        {
            this.algorithm = CreateHashAlgorithm(method, subject);
            this.expectedDigest = expectedDigest == null ? string.Empty : expectedDigest.Trim();
            this.subject = subject;
        }

        public void Add(byte[] bytes, int offset, int count)
        {
            this.algorithm.TransformBlock(bytes, offset, count, null, 0);
        }

        public void Validate()
        {
            this.algorithm.TransformFinalBlock(new byte[0], 0, 0);
            var hex = new StringBuilder();
            foreach (byte b in this.algorithm.Hash)
            {
                hex.Append(b.ToString("x2"));
            }

            if (!string.Equals(hex.ToString(), this.expectedDigest, StringComparison.OrdinalIgnoreCase))
            {
                throw new ApplicationConfigurationException("Digest verification failed: " + this.subject, ApplicationConfigurationExceptionReason.DigestVerificationFailed);
            }
        }

        public void Dispose()
        {
            this.algorithm.Dispose();
        }

        private static HashAlgorithm CreateHashAlgorithm(string method, string subject)
        {
            switch ((method ?? string.Empty).Replace("-", string.Empty).ToUpperInvariant())
            {
                case "SHA256":
                    return SHA256.Create();
                case "SHA1":
                    return SHA1.Create();
                case "MD5":
                    return MD5.Create();
                default:
                    throw new ApplicationConfigurationException("Unsupported digest method '" + method + "': " + subject, ApplicationConfigurationExceptionReason.ApplicationConfigurationUnsupported);
            }
        }
    }
}
