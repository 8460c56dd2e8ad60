using System.IO;

namespace Nokia.CareSuite.Preferences.FileSystem
{
    /// <summary>
    /// IStreamHelper interface which is internal and is used 
    /// inside the Preferences component and is used to read and
    /// write to files.
    /// </summary>
    internal interface IStreamHelper
    {
        /// <summary>
        /// Property contains the fileName of opened file 
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Method to get the TextReader object which can be used to
        /// read the contents of the file.
        /// </summary>
        /// <returns>TextReader object</returns>
        TextReader GetTextReader();

        /// <summary>
        /// Method to get the TextWriter object that can be used to
        /// writer the file contents.
        /// </summary>
        /// <returns>TextWriter object</returns>
        TextWriter GetTextWriter();
    }
}
