using System.Collections.ObjectModel;

namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// Interface of sirrah xfiles class to be implemented by adaptations
    /// </summary>
    public interface ISirrahXFiles : IInitializable, IReleasable
    {
        /// <summary>
        /// Erase crash log (x_files)
        /// </summary>
        void EraseXFiles();

        /// <summary>
        /// Read collection of x_files files
        /// </summary>
        /// <param name="directory">Name of directory to read data from</param>
        /// <returns>Collection of x_file objects</returns>
        ReadOnlyCollection<XFile> ReadXFiles(string directory);
    }
}
