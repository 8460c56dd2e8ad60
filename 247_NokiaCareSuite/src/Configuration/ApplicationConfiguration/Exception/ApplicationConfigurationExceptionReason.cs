namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception
{
    /// <summary>
    /// Lists the reason a <see cref="ApplicationConfigurationException"/> exception was raised.
    /// </summary>
    public enum ApplicationConfigurationExceptionReason
    {
        /// <summary>
        /// The reason for the <see cref="ApplicationConfigurationException"/> exception was not provided.
        /// </summary>
        Unspecified,

        /// <summary>
        /// An exception is raised if validation of the data integrity
        /// signatures failed.
        /// </summary>
        SignatureVerificationFailed,

        /// <summary>
        /// An exception is raised if one of the XML attributes documents failed
        /// to be successfully validated against the appropriate XML schema.
        /// </summary>
        SchemaValidationFailed,

        /// <summary>
        /// An exception is raised if the referenced validation of
        /// digest has failed for a package or a parent package.
        /// </summary>
        DigestVerificationFailed,

        /// <summary>
        /// An exception is raised if a data integrity signature is missing from the
        /// application configuration when digest validation is enabled.
        /// </summary>
        SignatureMissing,

        /// <summary>
        /// An exception is raised if the application configuration file
        /// is not valid. For example it does not contain a valid package descriptor.
        /// </summary>
        ApplicationConfigurationInvalid,

        /// <summary>
        /// An exception is raised if the application configuration is
        /// deemed unsupported by the Application Configuration API. For example
        /// if a version conflict has been detected and automatic version policy is
        /// enforced.
        /// </summary>
        ApplicationConfigurationUnsupported,

        /// <summary>
        /// An exception is raised if a referenced application configuration can,
        /// or has not, been located. For example an external reference to the
        /// application configuration that the Application Configuration API could
        /// not access.
        /// </summary>
        ApplicationConfigurationMissing,

        /// <summary>
        /// An exception is raised if the application configuration file cannot
        /// be accessed or read for an unknown reasons. This can typically happen
        /// if the application configuration is located on a remote share that is
        /// unavaialble or if the network connection to the remote share has been
        /// closed.
        /// </summary>
        ApplicationConfigurationAccessFailed,

        // The members below are the ones the callers across the tree raise when a package, or a
        // file of the expected type in it, is missing.

        /// <summary>
        /// An exception is raised if the application configuration file was not found.
        /// </summary>
        ApplicationConfigurationFileNotFound,

        /// <summary>
        /// An exception is raised if a configuration was not found.
        /// </summary>
        ConfigurationNotFound,

        /// <summary>
        /// An exception is raised if a file was not found.
        /// </summary>
        FileNotFoundException,

        /// <summary>
        /// An exception is raised if a file of the expected type is not in the package.
        /// </summary>
        File_Not_In_Package,

        /// <summary>
        /// An exception is raised if a file of a package was not found.
        /// </summary>
        PackageFileNotFound,

        /// <summary>
        /// An exception is raised if a package was not delivered with the application.
        /// </summary>
        PackageNotDelivered
    }
}
