/*
 * Says how ApplicationConfiguration validates the packages it reads: whether the digest of each
 * package content and of each file must match, and whether a package without a digest is refused.
 * Without SetProperties a digest present is verified and none is required.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration
{
    /// <summary>
    /// Properties that configure how the application configuration is read.
    /// </summary>
    public sealed class ApplicationConfigurationProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigurationProperties"/> class.
        /// </summary>
        /// <param name="verifyDigests">if set to <c>true</c> the digests of the package content and of its files are verified.</param>
        /// <param name="requireDigests">if set to <c>true</c> a package without a content digest is refused.</param>
        public ApplicationConfigurationProperties(bool verifyDigests, bool requireDigests)
        {
            this.VerifyDigests = verifyDigests;
            this.RequireDigests = requireDigests;
        }

        /// <summary>
        /// Gets a value indicating whether the digests of the package content and of its files are verified.
        /// </summary>
        public bool VerifyDigests { get; private set; }

        /// <summary>
        /// Gets a value indicating whether a package without a content digest is refused.
        /// </summary>
        public bool RequireDigests { get; private set; }
    }
}
