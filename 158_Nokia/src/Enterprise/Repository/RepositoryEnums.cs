/*
 * The small value types of the enterprise repository SDK: how a server is signed in to, whether a
 * file of a variant package is optional, how two versions compare and which software versions and
 * files a variant query includes.
 */
namespace Nokia.Enterprise
{
    /// <summary>
    /// The result of comparing two versions (see <see cref="VersionComparator"/>).
    /// </summary>
    public enum VersionComparisonResult
    {
        /// <summary>
        /// Both versions are the same.
        /// </summary>
        BothAreSame,

        /// <summary>
        /// The first version is newer than the second.
        /// </summary>
        FirstIsNewer,

        /// <summary>
        /// The first version is older than the second.
        /// </summary>
        FirstIsOlder,
    }
}

namespace Nokia.Enterprise.Utilities
{
}

namespace Nokia.Enterprise.Repository
{
    /// <summary>
    /// The authentication method of a repository server.
    /// </summary>
    public enum AuthenticationMethod
    {
        /// <summary>
        /// No authentication.
        /// </summary>
        None = 0,

        /// <summary>
        /// Web single sign-on.
        /// </summary>
        WebSso = 1,

        /// <summary>
        /// NOL access.
        /// </summary>
        Nol = 2,

        /// <summary>
        /// Basic HTTP authentication.
        /// </summary>
        BasicHttpAuthentication = 3,
    }

    /// <summary>
    /// Whether a file of a variant package is optional.
    /// </summary>
    public enum OptionalStatus
    {
        /// <summary>
        /// Not known (no packing list says).
        /// </summary>
        Unknown,

        /// <summary>
        /// The file is needed.
        /// </summary>
        Mandatory,

        /// <summary>
        /// The file may be left out.
        /// </summary>
        Optional
    }
}

namespace Nokia.Enterprise.Repository.Firmware
{
    /// <summary>
    /// The software versions a variant query includes.
    /// </summary>
    public enum SoftwareVersionIncludeOption
    {
        /// <summary>
        /// Only the latest software version.
        /// </summary>
        LatestSoftwareVersion,

        /// <summary>
        /// All software versions.
        /// </summary>
        AllSoftwareVersions
    }

    /// <summary>
    /// The files a variant query includes.
    /// </summary>
    public enum FileIncludeOption
    {
        /// <summary>
        /// No files.
        /// </summary>
        None,

        /// <summary>
        /// The variant packing list (VPL) only.
        /// </summary>
        VplOnly,

        /// <summary>
        /// All files.
        /// </summary>
        AllFiles
    }
}
