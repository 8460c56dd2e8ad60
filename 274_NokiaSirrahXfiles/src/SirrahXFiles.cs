/*
 * Stand-in for the crash log (x_files) reader of the Sirrah libraries, which reads and erases the
 * crash files of the phone through its Tardis/TAL layers over the ISI connectivity. The simulated
 * phone keeps no crash files: a read gives none and an erase has nothing to remove.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.Sirrah.Connectivity.Isi;

namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// Reads and erases the crash log files of a Sirrah phone.
    /// </summary>
    public class SirrahXFiles : ISirrahXFiles
    {
        private readonly ISirrahIsiConnectivity sirrahIsiConnectivity;

        private SirrahXFiles(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            this.sirrahIsiConnectivity = sirrahIsiConnectivity;
        }

        /// <summary>
        /// Creates and returns a new instance of this class.
        /// </summary>
        /// <param name="sirrahIsiConnectivity">Sirrah ISI connectivity object</param>
        public static ISirrahXFiles CreateInstance(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            if (sirrahIsiConnectivity == null)
            {
                throw new ArgumentNullException("sirrahIsiConnectivity");
            }

            return new SirrahXFiles(sirrahIsiConnectivity);
        }

        public void Initialize()
        {
        }

        public void Release()
        {
        }

        public void EraseXFiles()
        {
        }

        public ReadOnlyCollection<XFile> ReadXFiles(string directory)
        {
            return new ReadOnlyCollection<XFile>(new XFile[0]);
        }
    }
}
