/*
 * Stand-in for the crash file reads of the Product API (PAPI) of the Papi phones: the phone's
 * mobile crash files and X-files. The phone file names them (papi.crashfiles, papi.xfiles: file
 * names separated by ';'); a read saves each named file, empty, in the given folder, and an erase
 * clears the key. Only the members that the code calls.
 */
namespace Nokia.ProductApi.ProductInformation
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;

    public interface MobileCrashFile
    {
        string Name { get; }

        string FullName { get; }
    }

    public interface XFileObject
    {
        string Name { get; }

        string FullName { get; }
    }

    public interface IMobileCrash
    {
        IEnumerable ReadMobileCrashFiles(string savePath);

        void EraseMobileCrashFiles();
    }

    public interface MobileCrash : IMobileCrash
    {
    }

    public interface IXFile
    {
        IEnumerable ReadXFiles(string savePath);

        void EraseXFiles();
    }

    public interface XFile : IXFile
    {
    }

    internal sealed class SavedFile : MobileCrashFile, XFileObject
    {
        public string Name { get; set; }

        public string FullName { get; set; }
    }

    internal sealed partial class ProductInformationClass : MobileCrash, XFile
    {
        public MobileCrash MobileCrash
        {
            get { return this; }
        }

        public XFile XFile
        {
            get { return this; }
        }

        public IEnumerable ReadMobileCrashFiles(string savePath)
        {
            return this.SaveFiles("papi.crashfiles", savePath);
        }

        public void EraseMobileCrashFiles()
        {
            this.phone.Write("papi.crashfiles", string.Empty);
        }

        public IEnumerable ReadXFiles(string savePath)
        {
            return this.SaveFiles("papi.xfiles", savePath);
        }

        public void EraseXFiles()
        {
            this.phone.Write("papi.xfiles", string.Empty);
        }

        private SavedFile[] SaveFiles(string key, string savePath)
        {
            var names = (this.phone.Read(key) ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            return names.Select(name =>
            {
                var file = new SavedFile { Name = name.Trim(), FullName = Path.Combine(savePath, name.Trim()) };
                File.WriteAllBytes(file.FullName, new byte[0]);
                return file;
            }).ToArray();
        }
    }
}
