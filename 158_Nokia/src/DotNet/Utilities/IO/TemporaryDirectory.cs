/*
 * Manages a directory under the system temp path whose lifetime can be tied to a using block. For
 * a random name, names from Path.GetRandomFileName are tried until one does not exist; that
 * directory is created and is deleted with all its contents on dispose. A given name is created or
 * reused and survives dispose. The DirectoryInfo property throws ObjectDisposedException once the
 * directory is gone, whether it was removed by Delete, by Dispose or from outside.
 */
namespace Nokia.DotNet.Utilities.IO {
    using global::System.IO;
    using global::System;

    /// <summary>
    /// Wraps a temporary directory path.
    /// </summary>
    /// <remarks>
    /// <para>Create a temporary random named directory in a system's temp directory,
    /// e.g. C:\Users\User\AppData\Local\Temp\yorsoff5.p2h, that is automatically
    /// deleted when disposed.</para>
    /// <para>An optional directory name can be given instead of a random one. Such a
    /// directory is reused if it already exists and is kept when disposed.
    /// <see cref="Path.GetRandomFileName"/></para>
    /// </remarks>
    /// <example>
    /// <code><![CDATA[
    /// using(var tmp = new TemporaryDirectory()) {
    ///     //Do something with the temporary directory
    ///     Console.WriteLine(tmp.DirectoryInfo.FullName);
    /// } // Temporary directory has now been deleted.
    /// ]]></code>
    /// </example>
	/// <example>
    /// <code><![CDATA[
	///  TemporaryDirectory tempDownloadDirectory = new TemporaryDirectory("Downloads");
    /// ]]></code>
    /// </example>
    public class TemporaryDirectory : IDisposable {
        private DirectoryInfo directoryInfo;
        /// <summary>
        /// True for random names and false for a given name; Dispose checks only this flag.
        /// </summary>
        private bool deleteWhenDisposing;

        /// <summary>
        /// Get the temporary directory.
        /// </summary>
        /// <exception cref="ObjectDisposedException">when directory has been deleted.</exception>
        public DirectoryInfo DirectoryInfo {
            get {
                // Checks the disk on every access, so a directory removed by another process also
                // makes this throw.
                if (directoryInfo == null || !Directory.Exists(directoryInfo.FullName)) {
                    throw new ObjectDisposedException("Cannot access a non-existent directory.");
                }
                return directoryInfo;
            }
        }

        /// <summary>
        /// Create a temporary random named directory in a default temp path by calling
        /// <see cref="Path.GetTempPath"/> 
        /// </summary>
        public TemporaryDirectory() {
            deleteWhenDisposing = true;
            Create();
        }

        /// <summary>
        /// With false, no directory exists until Create is called, and DirectoryInfo throws until
        /// then.
        /// </summary>
        public TemporaryDirectory(bool create) {
            deleteWhenDisposing = true;
            if (create) {
                Create();
            }
        }
        // to keep the temp directory around.
        public TemporaryDirectory(string prefix) {
            // A named directory is kept when disposed, so a later instance given the same name
            // reuses it with its contents.
            deleteWhenDisposing = false;
            Create(prefix);
        }

        /// <summary>
        /// Create a temporary random named directory in a default temp path by calling
        /// <see cref="Path.GetTempPath"/> 
        /// </summary>
        public DirectoryInfo Create() {
            return Create("");
        }

        /// <summary>
        /// Create a temporary directory with the given name, or with a random name
        /// when none is given. <see cref="Path.GetRandomFileName"/>
        /// </summary>
        public DirectoryInfo Create(string prefix) {
            // Removes any directory this instance holds first, so calling Create again replaces it
            // rather than leaving it behind. This also deletes a named directory, contents
            // included.
            Delete();
            deleteWhenDisposing = string.IsNullOrEmpty(prefix);
            var tempPath = Path.GetTempPath();
            string path;
            do {
                // A null or empty prefix picks a fresh random name on each pass, and the loop
                // repeats while that name already exists. With a given name, the loop body runs
                // once.
                path = Path.Combine(tempPath, (string.IsNullOrEmpty(prefix)) ? Path.GetRandomFileName() : prefix);

                if (!Directory.Exists(path)) {
                    directoryInfo = Directory.CreateDirectory(path);
                    return directoryInfo;
                }
            } while (string.IsNullOrEmpty(prefix));
            // Reached only for a given name that already exists: the existing directory and its
            // contents are reused as they are instead of being created.
            directoryInfo = new DirectoryInfo(path);
            return directoryInfo;
        }

        /// <summary>
        /// Delete the temporary directory including all of it's contents.
        /// </summary>
        public void Delete() {
            if (directoryInfo != null && Directory.Exists(directoryInfo.FullName)) {
                directoryInfo.Delete(true);
                // Cleared only when the directory existed. If the directory was already gone, the
                // stale DirectoryInfo stays, and the property keeps throwing because it checks the
                // disk.
                directoryInfo = null;
            }
        }

        protected virtual void Dispose(bool disposing) {
            // Only instances made with a random name delete on dispose; a named directory is left
            // on disk.
            if (deleteWhenDisposing) {
                Delete();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
