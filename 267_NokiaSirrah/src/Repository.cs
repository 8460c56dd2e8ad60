/*
 * The repository layer of the Sirrah libraries that the refurbish code imports; nothing of it is
 * used.
 */
namespace Nokia.Sirrah.Repository.Common
{
    #region NamespaceDoc
    /// <summary>
    /// Namespace for the Sirrah repository
    /// </summary>
    class NamespaceDoc
    {
    }
    #endregion
}
