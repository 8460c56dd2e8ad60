/*
 * One crash log file (x_file) read from a Sirrah phone and saved to the local file system.
 */
namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// A crash log file read from the phone.
    /// </summary>
    public class XFile
    {
        /// <summary>
        /// Initializes a new instance of the XFile class.
        /// </summary>
        /// <param name="name">Name of the file on the phone.</param>
        /// <param name="path">Path of the saved copy.</param>
        public XFile(string name, string path)
        {
            this.Name = name;
            this.Path = path;
        }

        /// <summary>
        /// Gets the name of the file on the phone.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the path of the saved copy.
        /// </summary>
        public string Path { get; private set; }
    }
}
