/*
 * Opens readers and writers on one preference file in UTF-8. The writer truncates the file instead
 * of appending, and each call returns a new stream that the caller disposes.
 */
namespace Nokia.CareSuite.Preferences.FileSystem
{
    using System.IO;
    using System.Text;

    internal sealed class StreamHelper : IStreamHelper
    {
        public StreamHelper(string fileName)
        {
            this.FileName = fileName;
        }

        public string FileName { get; private set; }

        TextReader IStreamHelper.GetTextReader()
        {
            return new StreamReader(this.FileName, Encoding.UTF8);
        }

        TextWriter IStreamHelper.GetTextWriter()
        {
            return new StreamWriter(this.FileName, false, Encoding.UTF8);
        }
    }
}
