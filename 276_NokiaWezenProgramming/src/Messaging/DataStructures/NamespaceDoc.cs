/*
 * The messaging data structures namespace of the programming library; SBL imports it, but none of
 * its types is used by the files that came with the library.
 */
namespace Nokia.Wezen.Programming.Messaging.DataStructures
{
    /// <summary>
    /// This class is included to customize the HTML help documentation. The
    /// documentation tool will read the comments associated with this class as
    /// if they were associated with the namespace.
    /// </summary>
    class NamespaceDoc
    {
    }
}
